/*
 * Starts the WinForms application as a single instance by means of a named mutex. It adds handlers
 * for unhandled exceptions on the UI thread and on other threads, and appends the program's dlls
 * folder to PATH. Then it runs Form_Main. A second launch shows a message and brings the existing
 * process's main window to the front instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using UtilityTool;

namespace TestWinform
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            string AppSign = "TestWinform";
            // The using block spans Application.Run, so the mutex stays held for the whole session
            // and is released on exit.
            using (Mutex mutex = new Mutex(true, AppSign, out bool createdNew))
            {
                if (!createdNew)
                {
                    ActivateExistingInstance();
                    return;
                }

                // 注册未捕获的异常
                Application.ThreadException += Application_ThreadException;
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

                //依赖的dll放到程序目录下的dlls目录中
                string dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dlls");
                // The change affects only this process's PATH. It has to happen before any native
                // library in that folder is first loaded, because DllImport resolves on the first
                // call.
                Environment.SetEnvironmentVariable("PATH", Environment.GetEnvironmentVariable("PATH") + ";" + dllPath);


                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Application.Run(new Form_Main());
            }
        }
        // 激活已存在的实例
        private static void ActivateExistingInstance()
        {
            Process currentProcess = Process.GetCurrentProcess();
            // Processes are matched by name only, and the first one with a different Id is the one
            // brought forward.
            foreach (Process process in Process.GetProcessesByName(currentProcess.ProcessName))
            {
                if (process.Id != currentProcess.Id)
                {
                    MessageBox.Show($"调试助手只能启动一个示例！");
                    // 将已存在的实例窗口设置为前台窗口
                    NativeMethods.SetForegroundWindow(process.MainWindowHandle);
                    break;
                }
            }
        }
        // 处理UI线程上的未捕获的异常
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // With this handler attached, WinForms swallows the exception and the application
            // keeps running after the box is closed.
            MessageBox.Show("UI 线程上发生未捕获异常: " + e.Exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // 处理非UI线程上的未捕获的异常
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception, and in that case nothing is shown or
            // logged.
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                MessageBox.Show("非 UI 线程上发生未捕获异常: " + ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The message, a marker line and the stack trace are written as three separate log
                // entries under the "DeviceConfig" name.
                LogToolsEx.Info2File("DeviceConfig", $"{ex.Message}");
                LogToolsEx.Info2File("DeviceConfig", $"Stack Trace:");
                LogToolsEx.Info2File("DeviceConfig", $"{ex.StackTrace}");
            }
        }
    }
}
