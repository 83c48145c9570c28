using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace com.solnobex.BI
{
    /// <summary>
    /// 行情解码: keeps the subscriptions and hands each queued market record of a subscribed
    /// product and kind to parseMarket, in order of arrival, on a worker thread of its own.
    /// A record is char 0 the feed ('2' or '5'), char 1 the kind, then fields split on '@' with
    /// field 0 the product id. The kinds are I020 '1', I080 '2', I022 '7' and I082 '8'.
    /// </summary>
    public class MarketParser : IDisposable
    {
        public enum RegitemKind { I020, I022, I080, I082 }

        public enum ProductKind { Future, Option }

        public delegate void parseMarketInfoDataEventHandler(string strData);

        public event parseMarketInfoDataEventHandler parseMarket;

        //!註冊項目: kind char + product id
        readonly Dictionary<string, KeyValuePair<RegitemKind, ProductKind>> _items = new Dictionary<string, KeyValuePair<RegitemKind, ProductKind>>();
        readonly Queue<string> _queue = new Queue<string>();
        readonly Thread _worker;
        bool _disposed;

        public MarketParser()
        {
            _worker = new Thread(Work) { IsBackground = true, Name = "MarketParser" };
            _worker.Start();
        }

        static char KindChar(RegitemKind kind)
        {
            switch (kind)
            {
                case RegitemKind.I020: return '1';
                case RegitemKind.I080: return '2';
                case RegitemKind.I022: return '7';
                default: return '8';
            }
        }

        static byte[] Request(char action, RegitemKind kind, ProductKind productKind, string item)
        {
            return Encoding.ASCII.GetBytes(action + kind.ToString() + (productKind == ProductKind.Future ? "F" : "O") + item);
        }

        /// <summary>
        /// 註冊: keeps the subscription and returns its request; registering it again returns
        /// the request again.
        /// </summary>
        public byte[] RegItem(RegitemKind kind, ProductKind productKind, string item)
        {
            lock (_items)
                _items[KindChar(kind) + item] = new KeyValuePair<RegitemKind, ProductKind>(kind, productKind);
            return Request('R', kind, productKind, item);
        }

        /// <summary>
        /// 退訂: drops the subscription and returns its request, or null if it was not kept.
        /// </summary>
        public byte[] unRegItem(RegitemKind kind, ProductKind productKind, string item)
        {
            lock (_items)
                if (!_items.Remove(KindChar(kind) + item))
                    return null;
            return Request('U', kind, productKind, item);
        }

        /// <summary>
        /// 重新註冊: the requests of every kept subscription, one after another (null if none).
        /// </summary>
        public byte[] ReRegisterALL()
        {
            var all = new List<byte>();
            lock (_items)
                foreach (var entry in _items)
                    all.AddRange(Request('R', entry.Value.Key, entry.Value.Value, entry.Key.Substring(1)));
            return all.Count > 0 ? all.ToArray() : null;
        }

        /// <summary>
        /// 把行情資料放入Queue中
        /// </summary>
        public void PutData2Queue(string strData)
        {
            lock (_queue)
            {
                _queue.Enqueue(strData);
                Monitor.Pulse(_queue);
            }
        }

        void Work()
        {
            while (true)
            {
                string record;
                lock (_queue)
                {
                    while (_queue.Count == 0 && !_disposed)
                        Monitor.Wait(_queue);
                    if (_disposed)
                        return;
                    record = _queue.Dequeue();
                }
                if (record.Length < 2)
                    continue;
                bool subscribed;
                lock (_items)
                    subscribed = _items.ContainsKey(record[1] + record.Substring(2).Split('@')[0].Trim());
                var handler = parseMarket;
                if (subscribed && handler != null)
                    handler(record);
            }
        }

        public void Dispose()
        {
            lock (_queue)
            {
                _disposed = true;
                Monitor.Pulse(_queue);
            }
        }
    }
}
