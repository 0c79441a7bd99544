/*
 * Starts the Windows Forms app with frmGraph as its main window.
 */
using System;
using System.Windows.Forms;

namespace MES_Wind
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmGraph());
        }
    }
}
