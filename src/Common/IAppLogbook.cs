/*
 * Declares the logbook contract: Initialize takes a path, and the Log overloads take an exception,
 * an object or a text id, together with some mix of a RaiseCategory, a Logging destination, a
 * time, a source and an object array of parameters.
 */
using System;

namespace Common
{
    /// <summary>
    /// A logbook that writes entries to a file and hands them to the AppLogbook.raised listeners.
    /// </summary>
    public interface IAppLogbook
    {
        void Initialize(string path);

        /// <summary>
        /// The exception, object and id forms each accept a RaiseCategory, a Logging destination,
        /// or both; only the id forms take parameters.
        /// </summary>
        void Log(Exception exc);
        void Log(Exception exc, LogbookTypes.RaiseCategory category);
        void Log(Exception exc, LogbookTypes.Logging logging);
        void Log(Exception exc, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging);

        void Log(object obj);
        void Log(object obj, LogbookTypes.RaiseCategory category);
        void Log(object obj, LogbookTypes.Logging logging);
        void Log(object obj, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging);

        void Log(string id);
        void Log(string id, object[] param);
        void Log(string id, LogbookTypes.RaiseCategory category);
        void Log(string id, LogbookTypes.RaiseCategory category, object[] param);
        void Log(string id, LogbookTypes.Logging logging);
        void Log(string id, LogbookTypes.Logging logging, object[] param);
        void Log(string id, DateTime time, LogbookTypes.Logging logging);
        void Log(string id, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging);
        void Log(string id, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging, object[] param);
        /// <summary>
        /// Only these two forms name a source; besides them, just the id form with DateTime and
        /// Logging takes a time.
        /// </summary>
        void Log(string source, string id, DateTime time, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging);
        void Log(string source, string id, DateTime time, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging, object[] param);
    }
}
