using System;
using System.IO;

namespace com.solnobex.tool
{
    /// <summary>
    /// A log file, folder\name_id.log: each line is appended with a time stamp such as
    /// 2000/01/02 13:45:06.789. Write failures are swallowed so that logging can never change
    /// what the caller does.
    /// </summary>
    public class FileWriter
    {
        readonly string _path;

        public FileWriter(string folder, string name, string id)
        {
            // The folder is written with Windows separators; elsewhere they become the local one.
            folder = folder.Replace('\\', Path.DirectorySeparatorChar);
            _path = Path.Combine(folder, name + "_" + id + ".log");
            try
            {
                Directory.CreateDirectory(folder);
            }
            catch (Exception)
            {
            }
        }

        public void WriteLine(string text)
        {
            string line = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "  " + text + "\r\n";
            lock (this)
            {
                try
                {
                    File.AppendAllText(_path, line);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
