/*
 * Starts the Windows Forms message loop with visual styles enabled and runs the Sudoku form as its
 * main window.
 */
using System;
using System.Windows.Forms;

namespace _130
{
    static class Program
    {
        /// <summary>
        /// Hlavní vstupní bod aplikace.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Sudoku());
        }
    }
}
