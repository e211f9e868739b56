using System;
using System.Windows.Forms;
using Holders;

namespace FenneVio
{
    public static class Program
    {
        [STAThread]
        public static void Start()
        {
            HarborHolder.Head(new FormFenneVio());
        }
    }
}
