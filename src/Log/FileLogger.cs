using System;
using System.Diagnostics.Tracing;
using System.IO;

namespace IXVEVO.ExternalControl.Log
{
    /// <summary>
    /// writes one line an entry (time, level, message) to folder/fileName
    /// </summary>
    public class FileLogger : ILogger
    {
        private readonly string filePath;
        private readonly EventLevel logLevel;

        public FileLogger(string folder, string fileName, EventLevel logLevel, bool append)
        {
            // Must run before the file is touched; it does nothing if the folder already exists.
            Directory.CreateDirectory(folder);
            filePath = Path.Combine(folder, fileName);
            this.logLevel = logLevel;
            if (!append)
            {
                // Creates or empties the file so each new run starts blank.
                File.WriteAllText(filePath, string.Empty);
            }
        }

        public void WriteLog(EventLevel level, string message)
        {
            // LogAlways writes every entry, any other level that level or more severe
            if (logLevel == EventLevel.LogAlways || level <= logLevel)
            {
                File.AppendAllText(filePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {message}{Environment.NewLine}");
            }
        }

        public void LogException(Exception ex)
        {
            // Logged at Error, so it is dropped when the logger is set to Critical.
            WriteLog(EventLevel.Error, ex.ToString());
        }
    }
}
