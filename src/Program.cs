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
            Application.Run(args.Length > 0 ? new MindMap_Main(args[0]) : new MindMap_Main());
        }
    }
}
