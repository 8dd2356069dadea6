/* Stand-in for the Windows shell function SHChangeNotify (shell32.dll), which does not exist on
 * Linux. The program calls it once at start to tell the shell that file associations changed;
 * there is no Windows shell here to tell, so the call only returns. Built as libshell32.so beside
 * TelvaRia.exe, where Mono finds it for [DllImport("shell32.dll")]. */
void SHChangeNotify(unsigned int wEventId, unsigned int uFlags, void *dwItem1, void *dwItem2)
{
}
