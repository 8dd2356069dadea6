/*
 * Starts the Windows Forms application and can open a .mpl file named on the command line. The
 * arguments are joined back together with single spaces, so an unquoted path with spaces still
 * works. The joined path is split into a directory and a file name for Form1; without a matching
 * argument, both stay null.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TelvaRia
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(params string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string file_and_path = null, act_file = null, act_path = null;
            try
            {
                if (args.Length > 0)
                {
                    // Only the last argument is checked, case-insensitively, and ".mpl" may appear
                    // anywhere in it.
                    if (args[args.Length - 1].ToLower().Contains(".mpl"))
                    {

                        // For example, args {"C:\My", "map.mpl"} become "C:\My map.mpl".
                        for (int i = 0; i < args.Length; ++i)
                        {
                            if (i > 0)
                                file_and_path += " ";
                            file_and_path += args[i];
                        }
                        // A trailing backslash is appended so that act_path + act_file forms the
                        // full path again.
                        act_path = Path.GetDirectoryName(file_and_path) + "\\";
                        act_file = Path.GetFileName(file_and_path);
                    }
                }
            }
            catch(Exception e)
            {
                // After the stack trace is shown, the form still opens with whatever values were
                // set before the failure.
                MessageBox.Show(e.StackTrace);
            }
            Form1 form1 = new Form1(act_path, act_file);
            Application.Run(form1);
        }
    }
}
