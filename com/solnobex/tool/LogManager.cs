using System.Collections.Generic;

namespace com.solnobex.tool
{
    /// <summary>
    /// Log管理: one FileWriter per key. Writing to a key that was never added does nothing.
    /// Safe to call from any thread.
    /// </summary>
    public class LogManager
    {
        readonly Dictionary<string, FileWriter> _writers = new Dictionary<string, FileWriter>();

        public void AddFileWriter(string key, FileWriter writer)
        {
            lock (_writers)
                _writers[key] = writer;
        }

        public void WriteLog(string key, string text)
        {
            FileWriter writer;
            lock (_writers)
                if (!_writers.TryGetValue(key, out writer))
                    return;
            writer.WriteLine(text);
        }

        /// <summary>
        /// Ends the log's use for now. A FileWriter holds no file open between lines, so the writer
        /// stays under its key and the next write of the key appends to the same file again.
        /// </summary>
        public void CloseWriteLog(string key)
        {
        }
    }
}
