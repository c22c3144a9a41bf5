using System;
using NSpring.Logging;
using System.IO;

namespace VALVOBEX.QuickReport
{
    class Log
    {
        private static Logger m_logger;

        /// <summary>
        /// Creates logger object and starts logging
        /// </summary>
        public static void StartLogging()
        {
            // StartLogging must run before LogEvent or EndLogging, because both dereference the
            // logger.
            m_logger = Logger.CreateFileLogger(GetLogFileName(), "{ts}{z}  [{ln:1w}]  {msg}");  
      
            // With buffering on, entries can stay in memory until the buffer fills or the logger
            // is closed.
            m_logger.IsBufferingEnabled = true;
            m_logger.BufferSize = 1000;     
            m_logger.Open();        
        }

        /// <summary>
        /// Closes the log file
        /// </summary>
        public static void EndLogging()
        {
            m_logger.Close();
        }

        /// <summary>
        /// Log the text based on chosen loglevel
        /// </summary>
        public static void LogEvent(Level level, string text)
        {
            m_logger.Log(level, text);
        }

        /// <summary>
        /// Creates information directory and returns log file name (includes path)
        /// </summary>
        private static string GetLogFileName()
        {           
            string logDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            logDir  += "\\VALVOBEX Systems\\QuickReport";
      
            // A failure to create the directory is ignored, and the path is returned regardless.
            if (!Directory.Exists(logDir))
            {
                try
                {
                    Directory.CreateDirectory(logDir);
                }
                catch
                {
                }
            }
        
           // The file is ApplicationData\VALVOBEX Systems\QuickReport\quickreport.log, so each
           // user has a separate log.
           string filename = logDir +  "\\quickreport.log";
           
           return filename;
        }
    }
}
