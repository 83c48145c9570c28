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

            string strFileName = System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd() + @"log.txt";

            StreamWriter sw = new StreamWriter(strFileName, true);

            string folder = System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd();

            sw.WriteLine(folder);

            string command;
            if (windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                //线程阻塞程序前台，需要使用异步
                command = @"C:\WINDOWS\Microsoft.NET\Framework\v4.0.30319\RegAsm NorneTra.dll /register   ";
                sw.WriteLine(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "-"+  command);

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.UseShellExecute = true;
                startInfo.FileName = "cmd";
                startInfo.Arguments = "/c  " + command + "  ";

                Process p = new Process();
                p.StartInfo = startInfo;

                p.Start();

                command = @"C:\WINDOWS\Microsoft.NET\Framework\v4.0.30319\RegAsm  NorneTra.dll /tlb:ObdeFen.tlb  pause";
                sw.WriteLine(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "-" + command);
                startInfo.UseShellExecute = true;
                startInfo.FileName = "cmd";
                startInfo.Arguments = "/c  " + command + "  ";

                p.StartInfo = startInfo;

                p.Start();

            }
            else
            {
                
                command = @"C:\WINDOWS\Microsoft.NET\Framework\v4.0.30319\RegAsm NorneTra.dll /register   ";
                sw.WriteLine(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "-" + command);

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.UseShellExecute = true;
                startInfo.FileName = "cmd";
                startInfo.Arguments = "/c " + command + "  ";
                startInfo.Verb = "runas";
                Process p = new Process();
                p.StartInfo = startInfo;
                p.Start();

                command = @"C:\WINDOWS\Microsoft.NET\Framework\v4.0.30319\RegAsm  NorneTra.dll /tlb:NorneTra.tlb  pause";
                sw.WriteLine(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "-" + command);
                startInfo.UseShellExecute = true;
                startInfo.FileName = "cmd";
                startInfo.Arguments = "/c " + command + "  ";
                startInfo.Verb = "runas";
                p.StartInfo = startInfo;
                p.Start();
             }
            sw.Close();
        }
    }
}
