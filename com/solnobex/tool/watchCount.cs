/*
 * Throttles actions with two fixed-window counters, one per second and one per minute, each timed
 * by its own Stopwatch. A caller runs checkOrderCountBySecond or checkOrderCountByMinute before
 * acting. Each returns true and counts the call while its window has room, and false once the
 * limit is reached, until the window elapses. The two counters are independent, so both must be
 * checked to enforce both limits. Every check appends a timestamped line to the log file and, when
 * traceFlag is set, also raises a private trace event; counters and stopwatches change without
 * locking.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace com.solnobex.tool
{
    public class watchCount : IDisposable
    {
        private delegate void tracehandlem(string msg);
        private event tracehandlem tracem;
        private delegate void tracehandles(string msg);
        private event tracehandles traces;

        /// <summary>
        /// Default log path; every check appends a line here, and write failures are swallowed in
        /// WriteLog.
        /// </summary>
        private string _logfile = @"C:\Program Files\AEFutureMaster(Sample)_LOG\API\watchCount.log";
        Stopwatch _watchs;
        /// <summary>
        /// Calls allowed per window: 5 per Second window and 100 per Minute window by default.
        /// </summary>
        private int _Counts_MAX = 5;
        private int _Counts = 0;

        private int _Countm_MAX = 100;
        /// <summary>
        /// Window lengths in milliseconds; a window ends once elapsed time reaches the value,
        /// because the checks test elapsed &gt; value - 1.
        /// </summary>
        private long _sencond_MAX = 1000 * 1;//one second
        private long _minute_MAX = 1000 * 60;//one minute

        private int _Countm = 0;

        /// <summary>
        /// When false, traces go only to the log file and the trace events are not raised.
        /// </summary>
        private bool _traceFlag = false;


        Stopwatch _watchm;
        StreamWriter logStreamWriter;
        public watchCount()
        {
            _watchs = new Stopwatch();
            _watchm = new Stopwatch();
        }


        /// <summary>
        /// A changed limit applies from the next check; setting it at or below the current count
        /// makes further calls return false until the window ends.
        /// </summary>
        public int MaxCountSecond
        {
            get
            {
                return _Counts_MAX;
            }
            set
            {
                _Counts_MAX = value;
            }
        }

        public int MaxCountMinute
        {
            get
            {
                return _Countm_MAX;
            }
            set
            {
                _Countm_MAX = value;
            }
        }

        public string logFile
        {
            set
            {
                _logfile = value;
            }
            get
            {
                return _logfile;
            }
        }

        public bool traceFlag
        {
            set
            {
                _traceFlag = value;
            }
            get
            {
                return _traceFlag;
            }
        }

        public long Second
        {
            get
            {
                return _sencond_MAX;
            }
            set
            {
                _sencond_MAX = value;
            }
        }

        public long Minute
        {
            get
            {
                return _minute_MAX;
            }
            set
            {
                _minute_MAX = value;
            }
        }


        /// <summary>
        /// Same algorithm as checkOrderCountBySecond, using the minute watch, _Countm and
        /// _Countm_MAX; with the defaults, the 101st call within 60000 ms of the window's first
        /// call returns false.
        /// </summary>
        public bool checkOrderCountByMinute()
        {
            if (_watchm.ElapsedMilliseconds > (_minute_MAX - 1))
            {
                _watchm.Reset();
                _watchm.Stop();
                _Countm = 0;
                _watchm.Start();
            }
            if (_Countm == 0)
            {
                _watchm.Reset();
                _watchm.Stop();
                _watchm.Start();
            }
            if (_Countm < _Countm_MAX)
            {

                if (_watchm.ElapsedMilliseconds > (_minute_MAX - 1))
                {
                    _watchm.Reset();
                    _watchm.Stop();
                    _Countm = 0;
                    onTracem("ms : " + _watchm.ElapsedMilliseconds + " count = " + _Countm);

                    return false;
                }
                _Countm++;
            }
            else
            {
                if (_watchm.ElapsedMilliseconds > (_minute_MAX - 1))
                {
                    _watchm.Reset();
                    _watchm.Stop();
                    _watchm.Start();
                    _Countm = 0;
                }
                else
                {
                    onTracem("ms : " + _watchm.ElapsedMilliseconds + " count = " + _Countm);
                    return false;
                }
            }

            onTracem("ms : " + _watchm.ElapsedMilliseconds + " count = " + _Countm);
            return true;
        }

        /// <summary>
        /// With the defaults of 5 per 1000 ms: the first call finds _Counts 0, restarts the watch,
        /// sets the count to 1 and returns true, and calls two to five also return true. A sixth
        /// call at 400 ms takes the else branch and returns false. The first call at 1000 ms or
        /// later resets the count and restarts timing, so it returns true with a count of 1.
        /// Windows therefore start at the first call after a reset, not on a fixed clock.
        /// </summary>
        public bool checkOrderCountBySecond()
        {
            if (_watchs.ElapsedMilliseconds > (_sencond_MAX - 1))
            {
                _watchs.Reset();
                _watchs.Stop();
                _Counts = 0;
                _watchs.Start();
            }
            // A zero count marks a fresh window, so timing restarts from this call; this also
            // starts the watch on the very first call, when it has never run.
            if (_Counts == 0)
            {
                _watchs.Reset();
                _watchs.Stop();
                _watchs.Start();
            }
            if (_Counts < _Counts_MAX)
            {

                if (_watchs.ElapsedMilliseconds > (_sencond_MAX - 1))
                {
                    _watchs.Reset();
                    _watchs.Stop();
                    _Counts = 0;
                    onTraces("ms : " + _watchs.ElapsedMilliseconds + " count = " + _Counts);

                    return false;
                }
                _Counts++;
            }
            else
            {
                if (_watchs.ElapsedMilliseconds > (_sencond_MAX - 1))
                {
                    _watchs.Reset();
                    _watchs.Stop();
                    _watchs.Start();
                    _Counts = 0;
                }
                else
                {
                    onTraces("ms : " + _watchs.ElapsedMilliseconds + " count = " + _Counts);
                    return false;
                }
            }

            onTraces("ms : " + _watchs.ElapsedMilliseconds + " count = " + _Counts);
            return true;
        }


        private void WriteLog(string text)
        {
            string t = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff");
            string msg = t + "  " + text + "\r\n";
            try
            {

                // Each write opens and closes the file itself. Any exception, such as a missing
                // directory or a locked file, is caught and discarded, so logging never changes
                // the check's result.
                System.IO.File.AppendAllText(_logfile, msg, System.Text.Encoding.GetEncoding(950));
                
            }
            catch (Exception)
            {
                
               
            }
            finally
            {
                if (logStreamWriter != null)
                {
                    logStreamWriter.Close();
                }
            }
        }

        /// <summary>
        /// Always logs first, then forwards to subscribers of traces only when traceFlag is on and
        /// a handler is attached; onTracem does the same with tracem.
        /// </summary>
        private void onTraces(string Data)
        {
          
            WriteLog(Data);
            if (_traceFlag)
            {
                if (traces != null)
                    traces(Data);
            }
        }
        private void onTracem(string Data)
        {

            WriteLog(Data);
            if (_traceFlag)
            {
                if (tracem != null)
                    tracem(Data);
            }
        }
        /// <summary>
        /// Only suppresses finalization; nothing else is released here.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
