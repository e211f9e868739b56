/*
 * Starts the Windows Forms message loop on an STA thread, showing FormFenneVio.
 */
using System;
using System.Windows.Forms;

namespace FenneVio
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.Run(new FormFenneVio());
        }
    }
}
