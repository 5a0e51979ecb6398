using System;
using System.Windows.Forms;

namespace Excel_DataParser
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Batch arguments go to the Form1 constructor, which exits the process before Run
            // shows the window.
            Application.Run(new Form1(args));
        }
    }
}
