/*
 * Declares a logger contract for leveled messages and exceptions.
 */
using System;
using System.Diagnostics.Tracing;

namespace IXVEVO.ExternalControl.Log
{
    public interface ILogger
    {
        void WriteLog(EventLevel level, string message);

        void LogException(Exception ex);
    }
}
