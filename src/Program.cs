using System;
using System.Windows.Forms;

namespace 心智图1._0
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：带一个地图文件参数时直接打开它。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Mono ends the program on an exception in an event handler; .NET Framework shows this dialog and goes on.
            Application.ThreadException += (s, e) => new ThreadExceptionDialog(e.Exception).ShowDialog();
            Application.Run(args.Length > 0 ? new MindMap_Main(args[0]) : new MindMap_Main());
        }
    }
}
