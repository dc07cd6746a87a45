/*
 * Carries progress-report data as an EventArgs subclass: a message, start time, elapsed value, a
 * new-line flag, a current count and a maximum. Each property reads and writes its backing field
 * with no checks. Four fields are also public, so a caller can change the same value through
 * either the field or the property.
 */
using System;
using System.Runtime.CompilerServices;

namespace DiskAnalyzerPro
{
    public class cProgressArgs : EventArgs
    {
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string m_CustomMessage = "";
        /// <summary>
        /// Set when the instance is constructed, so the start time is the moment of creation unless
        /// a caller overwrites it.
        /// </summary>
        public DateTime m_StartTime = DateTime.Now;
        public int m_TimeElapsed = 0;
        private bool m_PrintOnNewLine = false;
        private int m_Progress = 0;
        /// <summary>
        /// Zero by default, and nothing here keeps Progress within this maximum.
        /// </summary>
        public int m_MaxCount = 0;

        public string CustomMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CustomMessage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CustomMessage = value; }
        }

        public DateTime StartTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_StartTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_StartTime = value; }
        }

        public int TimeElapsed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_TimeElapsed; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_TimeElapsed = value; }
        }

        public bool PrintOnNewLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_PrintOnNewLine; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_PrintOnNewLine = value; }
        }

        public int Progress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Progress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Progress = value; }
        }
        public int MaxCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_MaxCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_MaxCount = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public cProgressArgs()
        {
        }
    }
}
