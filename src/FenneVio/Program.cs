using System;
using System.Windows.Forms;
using Holders;

namespace FenneVio
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            HarborHolder.Head(new FormFenneVio());
        }
    }
}
