#!/usr/bin/env python3
# Stand-in for the controller (the programmable device) on its Ethernet link. It is not a
# controller: it runs no program. It answers each request the way the program expects
# (version, model, program pages, end, memory reads), keeps the pages it receives in a
# program-memory image and answers memory reads from a 64 KB RAM image.
#
#   controller.py PORT [--version A.B.C] [--mem ADDR=HEXBYTES ...] [--dump FILE]
#
# PORT 0 takes a free port; the first line printed names it.
# --mem sets start values in RAM, e.g. --mem 0x0500=3412 puts 34 at 0x0500 and 12 at 0x0501.
# --dump writes the program-memory image as Intel HEX each time a download ends.
import argparse, socket, threading

parser = argparse.ArgumentParser()
parser.add_argument("port", type=int)
parser.add_argument("--version", default="0.0.8")
parser.add_argument("--mem", action="append", default=[])
parser.add_argument("--dump")
opt = parser.parse_args()

ram = bytearray(0x10000)
for m in opt.mem:
    adr, data = m.split("=")
    adr = int(adr, 0)
    ram[adr:adr + len(bytes.fromhex(data))] = bytes.fromhex(data)
flash = {}  # page address -> 256 bytes
lock = threading.Lock()


def dump():
    with open(opt.dump, "w") as f:
        segment = None
        for adr in sorted(flash):
            if adr >> 16 != segment:
                segment = adr >> 16
                rec = bytes([2, 0, 0, 2, segment << 4, 0])
                f.write(":%s%02X\n" % (rec.hex().upper(), -sum(rec) & 0xFF))
            for i in range(0, 256, 16):
                a = (adr + i) & 0xFFFF
                rec = bytes([16, a >> 8, a & 0xFF, 0]) + flash[adr][i:i + 16]
                f.write(":%s%02X\n" % (rec.hex().upper(), -sum(rec) & 0xFF))
        f.write(":00000001FF\n")


def answer(frame):
    """The reply to one whole request frame (05 ... 04)."""
    body = frame[1:]
    if body[:3] == b"WF\x04":
        x = 0
        for b in frame[:264]:
            x ^= b
        if x != frame[264]:
            return b"C"  # checksum error
        cpos, adr, data, pas = frame[4], frame[5] << 8 | frame[6], frame[7:263], frame[263]
        with lock:
            flash[cpos << 16 | adr] = bytes(data)
        return bytes([((((pas * 0x22) ^ x) << 3) ^ x) & 0xFF])
    if body == b"EX\x04":
        if opt.dump:
            with lock:
                dump()
        return b"W"
    if body == b"VER\x04":
        return bytes([5, 0x56] + [int(v) for v in opt.version.split(".")] + [4])
    if len(body) == 4 and body[3] == 4 and body[2] in (1, 2, 4):
        adr, n = body[0] | body[1] << 8, body[2]
        return bytes([5, n, body[0], body[1]]) + bytes(ram[adr:adr + n]) + b"\x04"
    return b"W"  # the model frame


def frame_length(buf):
    """Length of the whole frame at the start of buf, or 0 while it is incomplete."""
    if buf[1:4] == b"WF\x04":
        return 265 if len(buf) >= 265 else 0
    if buf[1:4] == b"EX\x04":
        return 4
    if buf[1:5] == b"VER\x04" or (len(buf) >= 5 and buf[4] == 4 and buf[3] in (1, 2, 4)):
        return 5
    end = buf.find(b"\x04", 1)
    return end + 1 if end > 0 else 0


def serve(conn):
    buf = b""
    with conn:
        while True:
            data = conn.recv(4096)
            if not data:
                return
            buf += data
            while buf:
                if buf[0] != 5:
                    buf = buf[1:]
                    continue
                n = frame_length(buf)
                if not n:
                    break
                conn.sendall(answer(buf[:n]))
                buf = buf[n:]


server = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
server.bind(("127.0.0.1", opt.port))
server.listen(8)
print("controller stand-in listening on 127.0.0.1:%d" % server.getsockname()[1], flush=True)
while True:
    c, _ = server.accept()
    c.setsockopt(socket.IPPROTO_TCP, socket.TCP_NODELAY, 1)
    threading.Thread(target=serve, args=(c,), daemon=True).start()
