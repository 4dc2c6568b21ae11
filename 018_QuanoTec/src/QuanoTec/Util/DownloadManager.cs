using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QuanoTec.Util
{
    /// <summary>
    /// One part of a download: the url, the file it is written to and how far it has come.
    /// </summary>
    public class TaskInfo
    {
        public string downloadUrl { get; set; }
        public string filePath { get; set; }
        public long count { get; set; }
        public long totalCount { get; set; }
    }

    /// <summary>
    /// Downloads each url of a DownloadInfo into its saveDir, one after the other, and reports
    /// progress (bytes read so far, total bytes) through OnDownload. Stop cancels the transfer.
    /// </summary>
    public class DownloadManager
    {
        private readonly DownloadInfo info;
        private CancellationTokenSource cancel;
        private Task running;

        public event Action<long, long> OnDownload;
        public event Action OnStart;
        public event Action OnStop;
        public event Action OnFinsh;

        public DownloadManager(DownloadInfo info)
        {
            this.info = info;
        }

        /// <summary>
        /// Starts the download in the background and returns at once.
        /// </summary>
        public void Start()
        {
            cancel = new CancellationTokenSource();
            CancellationToken token = cancel.Token;
            info.TaskInfoList = new List<TaskInfo>();
            foreach (string url in info.downloadUrlList ?? new List<string>())
            {
                string name = !string.IsNullOrEmpty(info.fileName) && info.downloadUrlList.Count == 1
                    ? info.fileName : Path.GetFileName(new Uri(url).LocalPath);
                info.TaskInfoList.Add(new TaskInfo { downloadUrl = url, filePath = Path.Combine(info.saveDir ?? string.Empty, name) });
            }
            OnStart?.Invoke();
            running = Task.Run(() => Run(token));
        }

        public void Stop()
        {
            cancel?.Cancel();
        }

        /// <summary>
        /// Stops the current download, waits until it has let go of its files, and starts it again
        /// from the beginning.
        /// </summary>
        public void ReStart()
        {
            Stop();
            running?.Wait();
            Start();
        }

        private async Task Run(CancellationToken token)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    foreach (TaskInfo task in info.TaskInfoList)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(task.filePath)));
                        using (HttpResponseMessage response = await client.GetAsync(task.downloadUrl, HttpCompletionOption.ResponseHeadersRead, token))
                        {
                            response.EnsureSuccessStatusCode();
                            task.totalCount = response.Content.Headers.ContentLength ?? -1;
                            using (Stream input = await response.Content.ReadAsStreamAsync(token))
                            using (FileStream output = File.Create(task.filePath))
                            {
                                byte[] buffer = new byte[81920];
                                int read;
                                while ((read = await input.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                                {
                                    await output.WriteAsync(buffer, 0, read, token);
                                    task.count += read;
                                    info.count += read;
                                    OnDownload?.Invoke(task.count, task.totalCount > 0 ? task.totalCount : task.count);
                                }
                            }
                        }
                    }
                }
                OnFinsh?.Invoke();
            }
            catch (Exception)
            {
                // A cancel (Stop) or a failed transfer both end as a stop.
                OnStop?.Invoke();
            }
        }
    }
}
