using System;

namespace Common
{
    /// <summary>
    /// The categories and the destinations of logbook entries.
    /// </summary>
    public class LogbookTypes
    {
        /// <summary>
        /// Category of an entry; the values index AppLogbook.raised, so the order is fixed.
        /// </summary>
        public enum RaiseCategory
        {
            INFO,
            WARNING,
            ERROR,
            FATAL,
            NONE,
            DEBUG,
            ALL
        }

        /// <summary>
        /// Where an entry goes: the log file, the listeners (message) or both.
        /// </summary>
        [Flags]
        public enum Logging
        {
            NONE = 0,
            FILE = 1,
            MESSAGE_ONLY = 2,
            MESSAGE_FILE = MESSAGE_ONLY | FILE
        }
    }

    /// <summary>
    /// A logbook listener: time, category and destination of the entry, its text and its
    /// specified (resolved) text.
    /// </summary>
    public delegate void Raised(DateTime time, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging, string text, string textSpecified);
}
