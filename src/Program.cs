/*
 * Starts the Windows Forms app on an STA thread with Form1 as its main window.
 */
using System;
using System.Windows.Forms;

namespace Demo_CSharp
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
