/*
 * Downloads a URL to a local file on a coroutine, streaming the body through a custom download
 * handler into a temporary file named path plus ".download" while reporting progress. After the
 * request ends, the handler's stream is closed. If neither the request nor the handler reported an
 * error, the temporary file replaces the target, progress gets 1 and finished is called; an
 * IOException leads to error instead. RemoveDirectory and RemoveFile delete a path only when it
 * exists.
 */
using System;
using System.Collections;
using System.IO;
using Peldevio.Async;
using Peldevio.Logging;
using UnityEngine;
using UnityEngine.Networking;
using Logger = Peldevio.Logging.Logger;
using Object = UnityEngine.Object;

namespace Assets.Services
{
    public class UnityFileDownloader : IFileDownloader
    {
        /// <summary>
        /// 1048576 bytes is 1024 * 1024. This array is allocated once per download and handed to
        /// the handler as the buffer Unity fills for each chunk passed to ReceiveData.
        /// </summary>
        private const int BufferSize = 1048576;
        private readonly Logger logger = new Logger("FileDownloader");

        [Inject]
        public ICoroutineStarter CoroutineStarter { get; set; }

        public void Download(string url, string path, Action<float> progress, Action finished, Action error)
        {
            CoroutineStarter.Add(executeDownload(url, path, progress, finished, error));
        }

        public void RemoveDirectory(string path)
        {
            logger.Log(() => string.Format("Delete directory: {0}", path));
            deleteDirectory(path);
        }

        public void RemoveFile(string path)
        {
            logger.Log(() => string.Format("Delete file: {0}", path));
            deleteFile(path);
        }

        private IEnumerator executeDownload(string url, string path, Action<float> progress, Action finished,
            Action error)
        {
            // Only the IOException handler sets this to false. finished runs after the request is
            // disposed, and only while this is still true.
            var success = true;

            using (var www = new UnityWebRequest(url))
            {
                var buffer = new byte[BufferSize];
                var tmpPath = string.Format("{0}.download", path);
                var handler = new FileDownloadHandler(logger, tmpPath, buffer, progress);
                www.downloadHandler = handler;

                logger.Log(() => string.Format("Start download: {0} to: {1}", url, tmpPath));

                yield return www.SendWebRequest();

                // The stream is closed before any result check, so the temporary file is not held
                // open when it is moved. The buffer reference is dropped and GC.Collect is called
                // so the 1 MiB array can be reclaimed at once.
                buffer = null;
                handler.CleanUp();

                GC.Collect();

                try
                {
                    // Request errors and handler errors are both raised as IOException so one
                    // catch handles them. Only IOException is caught; other exception types leave
                    // the coroutine without calling error or finished.
                    if (www.isNetworkError || www.isHttpError)
                    {
                        throw new IOException(www.error);
                    }

                    if (handler.HasFailed)
                    {
                        throw handler.Exception;
                    }

                    logger.Log(() => string.Format("Finished download: {0} to: {1}", url, tmpPath));
                    // The move happens before progress(1f), so a full bar means the target file is
                    // in place.
                    move(tmpPath, path);
                    postFileCreation(path);
                    progress(1f);
                }
                catch (IOException exception)
                {
                    logger.Warn(string.Format("IOException: {0}", exception));
                    error();
                    success = false;
                }
            }

            if (success)
            {
                finished();
            }
        }

        private void move(string tmpPath, string targetPath)
        {
            logger.Log(() => string.Format("Move file: {0} to: {1}", tmpPath, targetPath));
            // File.Move throws when the destination exists, so any earlier file at the target is
            // deleted first.
            deleteFile(targetPath);
            File.Move(tmpPath, targetPath);
        }

        private void deleteDirectory(string path)
        {
            logger.Log(() => string.Format("Delete directory: {0}", path));

            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        private void deleteFile(string filepath)
        {
            logger.Log(() => string.Format("Delete file: {0}", filepath));

            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
        }

        private void postFileCreation(string path)
        {
        }

        /// <summary>
        /// Writes each received chunk straight to a FileStream instead of keeping it in memory. I/O
        /// failures are stored in Exception rather than thrown, and the coroutine checks them after
        /// the request.
        /// </summary>
        private class FileDownloadHandler : DownloadHandlerScript
        {
            private FileStream fileStream;
            private readonly Logger logger;
            private readonly Action<float> progress;
            private int totalBytes;
            private int loadedBytes;

            public FileDownloadHandler(Logger logger, string path, byte[] buffer, Action<float> progress) : base(buffer)
            {
                this.logger = logger;
                var dir = Path.GetDirectoryName(path);
                this.progress = progress;

                // If the directory or the file cannot be created, the exception is kept and
                // HasFailed turns true.
                try
                {
                    Directory.CreateDirectory(dir);
                    fileStream = new FileStream(path, FileMode.Create);
                }
                catch (IOException exception)
                {
                    Exception = exception;
                }
            }

            public bool HasFailed => Exception != null;

            public IOException Exception { get; private set; }

            public void CleanUp()
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                }
            }

            /// <summary>
            /// The data lives on disk, so nothing is returned from memory.
            /// </summary>
            protected override byte[] GetData()
            {
                return null;
            }

            protected override bool ReceiveData(byte[] data, int dataLength)
            {
                // Returning false from ReceiveData tells Unity to abort the request. This happens
                // for an empty chunk and on a write failure.
                if (data == null || dataLength < 1)
                {
                    logger.Log("ReceiveData - received a null/empty buffer");
                    return false;
                }

                try
                {
                    fileStream.Write(data, 0, dataLength);
                }
                catch (IOException exception)
                {
                    Exception = exception;
                    return false;
                }

                loadedBytes += dataLength;

                // Progress is reported only once a positive content length is known; without one,
                // chunks are written silently.
                if (totalBytes <= 0)
                {
                    return true;
                }

                if (loadedBytes <= 0)
                {
                    return true;
                }

                // Example: 262144 of 1048576 bytes gives 0.25.
                var percentage = loadedBytes / (float)totalBytes;
                progress(percentage);
                return true;
            }

            protected override void ReceiveContentLength(int contentLength)
            {
                // The length is stored as Unity passes it, and totalBytes stays 0 if this is never
                // called.
                totalBytes = contentLength;
            }
        }
    }
}
