/*
 * Starts the point-of-sale main form and allows only one running copy per process name.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Startup
{
    static class Program
    {
        private static Mutex instanceMutex;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            bool isFirstInstance;
            Application.EnableVisualStyles();

            Application.SetCompatibleTextRenderingDefault(false);

            // The mutex is named after the process, so a second copy finds it held by the first
            // copy and WaitOne(0) returns false at once. The static field keeps the mutex
            // referenced while Main runs.
            instanceMutex = new Mutex(true, System.Diagnostics.Process.GetCurrentProcess().ProcessName);
            isFirstInstance = instanceMutex.WaitOne(0, false);
            // if 启动过了不启动第2窗体
            if (isFirstInstance != true)
            {
                MessageBox.Show("请勿重复启动", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return; //退出
            }
            else
            {
                Application.Run(new PointOfSale.MainForm());  //加入你要启动的Form
            }
        }
    }
}
