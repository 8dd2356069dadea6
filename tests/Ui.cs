using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TelvaRia;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program as a user does: one UI thread for every window, the main window made as
/// Program.Main makes it, menu items clicked, keys pressed, and each message box or dialog that
/// opens answered and recorded.
/// </summary>
public static class Ui
{
    static Control invoker;
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>Texts of the message boxes answered so far.</summary>
    public static readonly List<string> Messages = new List<string>();
    /// <summary>What the next message boxes are answered with.</summary>
    public static DialogResult Reply = DialogResult.OK;
    /// <summary>Answers a dialog other than a message box; false leaves it open.</summary>
    public static Func<Form, bool> Dialog = f => false;

    public static string Dir { get { return Application.StartupPath; } }

    /// <summary>Runs the action on the UI thread while open dialogs are answered.</summary>
    public static void Run(Action action)
    {
        if (invoker == null)
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread t = new Thread(() =>
            {
                invoker = new Control();
                invoker.CreateControl();
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
                answer.Tick += (s, e) => AnswerDialogs();
                answer.Start();
                ready.Set();
                Application.Run();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            ready.WaitOne();
        }
        Exception error = null;
        invoker.Invoke(new Action(() =>
        {
            try { action(); }
            catch (Exception e) { error = e; }
            // No window is left behind for the next test, shown or hidden: the main windows,
            // then the dialogs they leave.
            foreach (Form f in new List<Form>(Forms()))
                if (f is Form1) Close((Form1)f);
            foreach (Form f in new List<Form>(Forms()))
                f.Dispose();
        }));
        if (error != null) throw new Exception(error.Message, error);
    }

    static void AnswerDialogs()
    {
        foreach (Form form in new List<Form>(Forms()))
        {
            if (form.GetType().Name == "MessageBoxForm")
            {
                Messages.Add(((string)Field(form, "msgbox_text")).Trim());
                form.DialogResult = Reply;
                form.Close();
            }
            else if (form.Modal && Dialog(form)) { }
        }
    }

    static IEnumerable<Form> Forms()
    {
        foreach (Form f in Application.OpenForms) yield return f;
    }

    /// <summary>Pumps the message loop for a while, so timers, sockets and threads can answer.</summary>
    public static void Wait(int ms, Func<bool> until = null)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (DateTime.Now < end && (until == null || !until()))
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    /// <summary>The main window as Program.Main creates it, shown.</summary>
    public static Form1 Start(string dir = null, string file = null)
    {
        Form1 main = new Form1(dir, file);
        main.Show();
        Wait(300);
        return main;
    }

    public static void Close(Form1 main)
    {
        Data_Table table = (Data_Table)Field(main, "DT");
        if (table.IsMonitor) Click(table, "Menu_Monitor");
        if (main.IsMonitor) Click(main, "Monitoring_Btn");
        // Replies still on their way finish the last monitoring round.
        Wait(1500, () => ((List<int>)Field(main, "MT_Tx")).Count == 0);
        main.IsChanged = 0;
        main.Close();
        main.Dispose();
    }

    /// <summary>A clean folder state: no settings file, no recent list.</summary>
    public static void Clean()
    {
        foreach (string f in new[] { "TELVARIA.INI", "recentopen.dll", "Mnemonic.txt" })
            File.Delete(Path.Combine(Dir, f));
        Messages.Clear();
        Reply = DialogResult.OK;
        Dialog = f => false;
    }

    public static object Field(object o, string name)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, All);
            if (f != null) return f.GetValue(o);
        }
        throw new MissingFieldException(o.GetType().Name, name);
    }

    public static void SetField(object o, string name, object value)
    {
        o.GetType().GetField(name, All).SetValue(o, value);
    }

    public static object Call(object o, string name, params object[] args)
    {
        return o.GetType().GetMethod(name, All).Invoke(o, args);
    }

    /// <summary>Clicks a menu item or toolbar button of the window by its field name.</summary>
    public static void Click(object form, string item)
    {
        ((ToolStripItem)Field(form, item)).PerformClick();
    }

    /// <summary>Presses a key, with its modifiers, in the ladder grid.</summary>
    public static void Key(Form1 main, Keys keys)
    {
        Message msg = Message.Create(main.Handle, 0x100, IntPtr.Zero, IntPtr.Zero);
        object[] args = { msg, keys };
        typeof(Form1).GetMethod("ProcessCmdKey", All).Invoke(main, args);
    }

    /// <summary>Places an element with its key at a cell and names it through the input box.</summary>
    public static void Place(Form1 main, int y, int x, Keys key, string name)
    {
        main.Click_Cell_y = y;
        main.Click_Cell_x = x;
        Key(main, key);
        if (name != null) Name(main, y, x, name);
    }

    /// <summary>Types a name into the input box of a cell and presses OK.</summary>
    public static void Name(Form1 main, int y, int x, string name)
    {
        Type(main, y, x, Keys.Return, name);
    }

    /// <summary>Opens the input box at a cell with its key (Enter, Ctrl+Enter or '['), types
    /// the text and presses OK.</summary>
    public static void Type(Form1 main, int y, int x, Keys key, string text)
    {
        main.Click_Cell_y = y;
        main.Click_Cell_x = x;
        Key(main, key);
        Form box = (Form)Field(main, "inputBox");
        ((Control)Field(box, "InputTb")).Text = text;
        ((Button)Field(box, "metroButton1")).PerformClick();
    }

    /// <summary>Answers a file dialog by typing the path and pressing Open or Save.</summary>
    public static Func<Form, bool> FileDialog(string path)
    {
        return form =>
        {
            object dialog = Field(form, "owner");
            if (!(dialog is FileDialog)) return false;
            ((Control)Field(dialog, "fileNameComboBox")).Text = path;
            ((Button)Field(dialog, "openSaveButton")).PerformClick();
            return true;
        };
    }

    /// <summary>Presses the button with this caption in a window.</summary>
    public static bool Press(Control window, string caption)
    {
        foreach (Control c in window.Controls)
        {
            if (c is Button && c.Text == caption) { ((Button)c).PerformClick(); return true; }
            if (Press(c, caption)) return true;
        }
        return false;
    }

    /// <summary>The settings file beside the exe, decrypted, as "key value" records.</summary>
    public static string Settings(Form1 main)
    {
        return main.Decrypt(File.ReadAllLines(Path.Combine(Dir, "TELVARIA.INI"))[0]).Replace("$$/", "\n");
    }

    /// <summary>Chooses the device in the device dialog and presses OK.</summary>
    public static void Device(Form1 main, string device)
    {
        Click(main, "iOToolStripMenuItem");
        sDevice dialog = Open<sDevice>();
        ComboBox list = (ComboBox)Field(dialog, device.StartsWith("MPA") ? "MpaDeviceCb" : "MpsDeviceCb");
        if (device.StartsWith("MPA")) ((TabControl)Field(dialog, "DeviceTab")).SelectedIndex = 1;
        else ((TabControl)Field(dialog, "DeviceTab")).SelectedIndex = 0;
        list.SelectedItem = device;
        ((Button)Field(dialog, "OkBtn")).PerformClick();
    }

    /// <summary>The window of the given type that the program opened last and shows.</summary>
    public static T Open<T>() where T : Form
    {
        T open = null;
        foreach (Form f in Forms()) if (f is T && f.Visible) open = (T)f;
        return open;
    }
}
