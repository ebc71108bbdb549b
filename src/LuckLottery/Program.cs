/*
 * Starts the Windows Forms message loop with the Lottery raffle form as the main window, using
 * visual styles and GDI+ text rendering.
 */
using System;
using System.Windows.Forms;

namespace LuckLottery
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Lottery());
        }
    }
}
