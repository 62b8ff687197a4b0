using System;
using System.Windows.Forms;
using ModbusTest;

namespace ModBusTest
{
    static class Program
    {
        /// <summary>
        /// Shows frmTest1 and runs the "ModBus" window; closing that window ends the program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new frmTest1().Show();
            Application.Run(new FormCom());
        }
    }
}
