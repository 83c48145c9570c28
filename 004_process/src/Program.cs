using System;
using System.IO;

using System.Diagnostics;
using System.Security.Principal;
using System.Windows.Forms;



namespace process
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            WindowsIdentity current = WindowsIdentity.GetCurrent();
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(current);

            string strFileName = System.AppDomain.CurrentDomain.BaseDirectory.ToString().TrimEnd() + @"log.txt";

            StreamWriter sw = new StreamWriter(strFileName, true);

            string strs = System.AppDomain.CurrentDomain.BaseDirectory.ToString().TrimEnd();

            sw.WriteLine(strs);

            string strA;
            if (windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                //线程阻塞程序前台，需要使用异步
                strA = @"C:\WINDOWS\Microsoft.NET\Framework\v4.0.30319\RegAsm NorneTra.dll /register   ";
                sw.WriteLine(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "-"+  strA);

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.UseShellExecute = true;
                startInfo.FileName = "cmd";
                startInfo.Arguments = "/c  " + strA + "  ";

                Process p = new Process();
                p.StartInfo = startInfo;

                p.Start();

                strA = @"C:\WINDOWS\Microsoft.NET\Framework\v4.0.30319\RegAsm  NorneTra.dll /tlb:ObdeFen.tlb  pause";
                sw.WriteLine(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "-" + strA);
                startInfo.UseShellExecute = true;
                startInfo.FileName = "cmd";
                startInfo.Arguments = "/c  " + strA + "  ";

                p.StartInfo = startInfo;

                p.Start();

            }
            else
            {
                
                strA = @"C:\WINDOWS\Microsoft.NET\Framework\v4.0.30319\RegAsm NorneTra.dll /register   ";
                sw.WriteLine(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "-" + strA);

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.UseShellExecute = true;
                startInfo.FileName = "cmd";
                startInfo.Arguments = "/c " + strA + "  ";
                startInfo.Verb = "runas";
                Process p = new Process();
                p.StartInfo = startInfo;
                p.Start();

                strA = @"C:\WINDOWS\Microsoft.NET\Framework\v4.0.30319\RegAsm  NorneTra.dll /tlb:NorneTra.tlb  pause";
                sw.WriteLine(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "-" + strA);
                startInfo.UseShellExecute = true;
                startInfo.FileName = "cmd";
                startInfo.Arguments = "/c " + strA + "  ";
                startInfo.Verb = "runas";
                p.StartInfo = startInfo;
                p.Start();
             }
            sw.Close();
        }
    }
}
