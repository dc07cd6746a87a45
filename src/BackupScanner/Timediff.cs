/*
 * Measures the time from a given start up to now and returns it, together with both endpoints, as
 * display strings in a TimeDiff.
 */
using System;
using System.Runtime.CompilerServices;

namespace BackupScanner
{
    public class TimeDiff
    {
        public string timeSpan = string.Empty;
        public string startTime = string.Empty;
        public string endTime = string.Empty;
        
    }

    public static class Helper
    {
       
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static TimeDiff GetTimeSpan(DateTime dtStart)
        {
            DateTime dtEnd = DateTime.Now;
            TimeSpan tSpan = dtEnd - dtStart;
            TimeDiff timeDiff = new TimeDiff();

            // Only the Hours component is printed, so whole days are dropped: 1 day 2 h 3 min 4 s
            // 50 ms gives 02:03:04.50, and 123 ms widens the last field to .123.
            timeDiff.timeSpan = String.Format("{0:D2}:{1:D2}:{2:D2}.{3:D2}", tSpan.Hours,tSpan.Minutes,tSpan.Seconds,tSpan.Milliseconds);
            // hh is the 12-hour clock with no AM/PM marker, so 14:05 and 02:05 print the same.
            timeDiff.startTime = String.Format("{0}",dtStart.ToString("dd MMM yyyy hh:mm:ss.fff"));
            timeDiff.endTime = String.Format("{0}", dtEnd.ToString("dd MMM yyyy hh:mm:ss.fff"));
            return timeDiff;


        }
    }
}
