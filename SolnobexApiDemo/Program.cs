using System;
using System.Windows.Forms;

namespace SolnobexApiDemo
{
    static class Program
    {
        /// <summary>
        /// 開啟範例視窗
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
