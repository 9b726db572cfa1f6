/*
 * Runs the main window on a single-threaded apartment thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace TextInformation
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
