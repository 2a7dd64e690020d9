/*
 * One background worker drains the queue in the order items were added, downloading each package
 * and image into CachePath\Pno. AddDTToDB_PackOrImage starts the worker when none is alive. The
 * worker clears its own reference and exits once the queue is empty. locker guards both the queue
 * and that reference. The running event is checked before each item, so a pause takes effect
 * before the next item, not in the middle of a download.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace CYNENOR_Cache
{
    /// <summary>
    /// 产品缓存的后台下载：产品包和图片放到程序目录 cache\编号\ 下（包的 MD5 相同时不再下载）。下载在一个后台线程上按
    /// 加入的顺序进行；StartEnd_Task(false) 暂停（列表请求进行时），true 继续；Down_Speed 为每个文件之间的间隔（毫秒）。
    /// Use_Cache 为 false 时不缓存。
    /// </summary>
    public static class SmartDownFile
    {
        public static bool Use_Cache = false;
        public static int Down_Speed = 0;
        public static string CachePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cache");

        private static readonly Queue<KeyValuePair<Cache_FileModel, Action<object>>> queue = new Queue<KeyValuePair<Cache_FileModel, Action<object>>>();
        /// <summary>
        /// Starts signalled, so downloads run until StartEnd_Task(false) is called.
        /// </summary>
        private static readonly ManualResetEvent running = new ManualResetEvent(true);
        private static readonly object locker = new object();
        private static Thread worker;

        /// <summary>暂停（false）或继续（true）后台下载</summary>
        public static void StartEnd_Task(bool start)
        {
            if (start) running.Set(); else running.Reset();
        }

        /// <summary>加入产品包和图片；下载完后调用 callback（参数为产品）</summary>
        public static void AddDTToDB_PackOrImage(Cache_FileModel model, Action<object> callback)
        {
            if (!Use_Cache || model == null)
                return;
            lock (locker)
            {
                queue.Enqueue(new KeyValuePair<Cache_FileModel, Action<object>>(model, callback));
                // The check and the start share the lock with the worker's exit, so an item added
                // while the worker is leaving still gets a new thread.
                if (worker == null || !worker.IsAlive)
                {
                    worker = new Thread(Run) { IsBackground = true };
                    worker.Start();
                }
            }
        }

        public static void AddDTToDB(Cache_FileModel model)
        {
            AddDTToDB_PackOrImage(model, null);
        }

        /// <summary>清除还没下载的</summary>
        public static void ClearNotDown()
        {
            lock (locker)
            {
                // Only waiting items are dropped; an item already taken by the worker finishes and
                // its callback still runs.
                queue.Clear();
            }
        }

        /// <summary>产品包在缓存中的文件（没有时为 ""）</summary>
        public static string GetCachedPackage(Cache_FileModel model)
        {
            string file = PackagePath(model);
            return File.Exists(file) ? file : "";
        }

        private static string PackagePath(Cache_FileModel model)
        {
            string name = string.IsNullOrEmpty(model.PackAge_Url) ? "" : Path.GetFileName(new Uri(model.PackAge_Url, UriKind.RelativeOrAbsolute).IsAbsoluteUri ? new Uri(model.PackAge_Url).LocalPath : model.PackAge_Url);
            return Path.Combine(CachePath, model.Pno ?? "", name);
        }

        private static void Run()
        {
            while (true)
            {
                // Blocks here while paused.
                running.WaitOne();
                KeyValuePair<Cache_FileModel, Action<object>> item;
                lock (locker)
                {
                    if (queue.Count == 0)
                    {
                        worker = null;
                        return;
                    }
                    item = queue.Dequeue();
                }
                Cache_FileModel model = item.Key;
                try
                {
                    string dir = Path.Combine(CachePath, model.Pno ?? "");
                    Directory.CreateDirectory(dir);
                    string package = PackagePath(model);
                    // The stored hash is lower-case, hence ToLower. With a null Md5 the comparison
                    // is against "", so an existing readable package is downloaded every time.
                    if (!string.IsNullOrEmpty(model.PackAge_Url) && (!File.Exists(package) || SmartCache.GetMD5HashFromFile(package) != (model.Md5 ?? "").ToLower()))
                    {
                        using (WebClient client = new WebClient())
                        {
                            client.DownloadFile(model.PackAge_Url, package);
                        }
                    }
                    if (!string.IsNullOrEmpty(model.ImgPath_Url))
                    {
                        string image = Path.Combine(dir, Path.GetFileName(model.ImgPath_Url));
                        // Images are checked by existence only, never by hash.
                        if (!File.Exists(image))
                        {
                            using (WebClient client = new WebClient())
                            {
                                client.DownloadFile(model.ImgPath_Url, image);
                            }
                        }
                    }
                    // The callback runs only after both downloads succeed. Any exception skips it,
                    // and the worker moves on to the next item.
                    item.Value?.Invoke(model);
                }
                catch (Exception)
                {
                }
                // The wait follows every item, failed ones too.
                if (Down_Speed > 0)
                    Thread.Sleep(Down_Speed);
            }
        }
    }
}
