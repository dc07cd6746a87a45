/*
 * Scans every logical drive for files, either one drive after another or with one worker per drive
 * on the thread pool or on background threads, and reports per-drive and total file counts through
 * events. Each drive goes through ScanDrive, which calls FillDirectories to build a file index
 * with BackupIndexer and turn it into full paths. ScanDrive then adds the drive's count to the
 * shared nFileCount and raises OnDriverScanComplete. All three entry points raise OnComplete with
 * the running total from a finally block, so it fires on success and after a caught exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using MftBackup;

namespace BackupScanner
{
    public class PCScanner : IOExceptionHandler
    {
        /// <summary>
        /// Running total of files found, shared by all drive workers and updated with
        /// Interlocked.Add; it is never reset, so totals accumulate across scans on the same
        /// instance.
        /// </summary>
        private long nFileCount = 0;

        public delegate void CompleteProgress(long fileCount);

        public delegate void DriveCompleteProgress(string driveName, long fileCount, string dtStart, string dtEnd, string timeSpan);

        public event CompleteProgress OnComplete;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ScanDrivesUsingThreadPool()
        {
            List<string> drives = null;
            try
            {
                drives = GetDrives();
                // The countdown starts at the drive count and each work item signals once, so Wait
                // below returns only after every drive has finished.
                ThreadHelper.Countdown latch = new ThreadHelper.Countdown(drives.Count);

                object syncRoot = new object();

                if (drives.Count > 0)
                {
                    drives.ForEach(drive =>
                    {
                        ThreadPool.QueueUserWorkItem((c) =>
                        {
                            try
                            {
                                this.Invoke(new Action(() => ScanDrive(drive)));
                            }
                            finally
                            {
                                // Signalling in finally keeps the count right even when a scan
                                // throws; a missed signal would leave Wait blocked.
                                if (latch != null)
                                    latch.Signal();
                            }
                        });
                    });

                    if (latch != null)
                        latch.Wait();
                }

                latch = null;
                return true;
            }
            catch (Exception)
            {
            }
            finally
            {
                drives.Clear();
                drives = null;
                // Runs after a normal return or a swallowed exception, so listeners get the total
                // either way; the method returns false only in the exception case.
                if (OnComplete != null)
                    OnComplete(nFileCount);
            }

            return false;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ScanDrivesUsingThreads()
        {
            List<string> drives = null;
            try
            {
                drives = GetDrives();
                // A null or empty drive list returns false, yet OnComplete still fires from the
                // finally block with the current total.
                if (drives == null)
                    return false;
                if (drives.Count <= 0)
                    return false;
                ThreadHelper.Countdown latch = new ThreadHelper.Countdown(drives.Count);

                drives.ForEach(drive => QueueDrive(drive, latch));
                if (latch != null)
                    latch.Wait();

                return true;
            }
            catch (Exception)
            {
            }
            finally
            {
                drives.Clear();
                drives = null;
                if (OnComplete != null)
                    OnComplete(nFileCount);
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueDrive(string drive, ThreadHelper.Countdown latch)
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    this.Invoke(new Action(() => ScanDrive(drive)));
                }
                finally
                {
                    if (latch != null)
                        latch.Signal();
                }
            });

            // Background threads do not keep the process alive if it exits while scans are still
            // running.
            thread.IsBackground = true;
            thread.Start();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ScanDrives()
        {
            List<string> drives = null;
            try
            {
                drives = GetDrives();

                if (drives.Count > 0)
                {
                    // Drives are scanned one at a time, in the order GetLogicalDrives reports
                    // them.
                    drives.ForEach(drive => this.Invoke(new Action(() => this.ScanDrive(drive))));
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                drives.Clear();
                drives = null;
                if (OnComplete != null)
                    OnComplete(nFileCount);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetDrives()
        {
            return Directory.GetLogicalDrives().ToList<string>();
        }

        public event DriveCompleteProgress OnDriverScanComplete;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> ScanDrive(string drive)
        {
            List<string> ltResults = null;

            DateTime dtStart = DateTime.Now;
            ltResults = new List<string>();

            this.Invoke(new Action(() => ltResults = FillDirectories(drive)));

            DateTime dtEnd = DateTime.Now;
            // A null result counts as zero files; Interlocked keeps parallel per-drive additions
            // from losing updates.
            long driveFileCount = ltResults != null ? ltResults.Count : 0;
            Interlocked.Add(ref nFileCount, driveFileCount);
            // Copying the event to a local avoids a race where the last subscriber detaches
            // between the null check and the call.
            DriveCompleteProgress handler = OnDriverScanComplete;
            if (handler != null)
                handler(GetDriveLetter(drive), driveFileCount, dtStart.ToString(), dtEnd.ToString(), (dtEnd - dtStart).ToString());

            return ltResults;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDriveLetter(string drive)
        {
            string driveName = drive;
            // Strips the text "Drive" and square brackets, so "Drive[C:]" becomes "C:", while a
            // plain path such as "C:\" comes back unchanged.
            driveName = driveName.Replace(@"Drive", "");
            driveName = driveName.Replace(@"[", "");
            driveName = driveName.Replace(@"]", "");
            return driveName;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> FillDirectories(string drive)
        {
            List<string> ltResults;
            string driveName = GetDriveLetter(drive);

            ltResults = new List<string>();
            SerializableDictionary<string, List<cFileItem>> directory = null;
            try
            {
                BackupIndexer temp = new BackupIndexer();
                temp.BuildBackupIndex(drive, new string[] { "*.*" }, out directory);
                // The index maps each directory path to the files in it; each file becomes one
                // full path, e.g. key "C:\Docs" with file "a.txt" gives "C:\Docs\a.txt".
                foreach (var pair in directory)
                {
                    pair.Value.ForEach(x =>  ltResults.Add(Path.Combine(pair.Key, x.FileName))) ;
                }

                return ltResults;
            }
            catch (Exception)
            {
            }

            // After an exception, returns the paths collected before the failure, possibly an
            // empty list, rather than null.
            return ltResults;
        }

    }
}
