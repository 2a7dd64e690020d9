using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace quarovia
{
    /// <summary>
    /// Downloads the technology files at start-up: each file is fetched in the background unless the local copy already
    /// has the server's MD5. The three unused slots of AddFiles_TestMd5 are the progress callbacks of the file list this
    /// program never shows.
    /// </summary>
    public class SmartDownload
    {
        private readonly Queue<string[]> files = new Queue<string[]>();
        private readonly object locker = new object();
        private Thread worker;

        public void AddFiles_TestMd5(string url, string localPath, Action<string> onStart, Action<string> onEnd, Action<string> onError, string md5)
        {
            lock (locker)
            {
                files.Enqueue(new[] { url, localPath, md5 ?? "" });
                if (worker == null || !worker.IsAlive)
                {
                    worker = new Thread(Run) { IsBackground = true };
                    worker.Start();
                }
            }
            onStart?.Invoke(localPath);
        }

        private void Run()
        {
            while (true)
            {
                string[] file;
                lock (locker)
                {
                    if (files.Count == 0)
                    {
                        worker = null;
                        return;
                    }
                    file = files.Dequeue();
                }
                try
                {
                    if (File.Exists(file[1]) && string.Equals(WPF3D.Helper.FileHelper.GetMD5HashFromFile(file[1]), file[2], StringComparison.OrdinalIgnoreCase))
                        continue;
                    Directory.CreateDirectory(Path.GetDirectoryName(file[1]));
                    using (WebClient client = new WebClient())
                    {
                        client.DownloadFile(file[0], file[1]);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
