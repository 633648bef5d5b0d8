/*
 * Switches DevExpress captions to Chinese, then runs a bare main window titled XdCxRhDW.
 */
using System;
using System.Windows.Forms;

namespace XdCxRhDW
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main()
        {
            ChsLocalizer.UseChs();
            Application.Run(new Form { Text = "XdCxRhDW" });
        }
    }
}
