// Stand-in for the NSpring logging library (NSpring.Logging): a small working replacement
// holding only the members QuickReport calls. It writes a log file in the given format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NSpring.Logging
{
    public sealed class Level
    {
        public static readonly Level Info = new Level("Info");

        private readonly string m_name;

        private Level(string name)
        {
            m_name = name;
        }

        public override string ToString()
        {
            return m_name;
        }
    }

    public class Logger
    {
        private readonly string m_fileName;
        private readonly string m_format;
        private readonly List<string> m_buffer = new List<string>();
        private StreamWriter m_writer;

        private Logger(string fileName, string format)
        {
            m_fileName = fileName;
            m_format = format;
            BufferSize = 1;
        }

        public static Logger CreateFileLogger(string fileName, string format)
        {
            return new Logger(fileName, format);
        }

        public bool IsBufferingEnabled { get; set; }

        public int BufferSize { get; set; }

        public void Open()
        {
            m_writer = new StreamWriter(m_fileName, true, Encoding.UTF8);
        }

        public void Close()
        {
            lock (m_buffer)
            {
                Flush();
                m_writer.Close();
            }
        }

        /// <summary>
        /// Formats one entry: {ts} the time stamp, {z} the time zone offset, {ln:1w} the level name
        /// cut to one word, {msg} the text.
        /// </summary>
        public void Log(Level level, string text)
        {
            DateTime now = DateTime.Now;
            string entry = m_format
                .Replace("{ts}", now.ToString("yyyy-MM-dd HH:mm:ss.fff"))
                .Replace("{z}", now.ToString("zzz"))
                .Replace("{ln:1w}", level.ToString().Split(' ')[0])
                .Replace("{msg}", text);
            lock (m_buffer)
            {
                m_buffer.Add(entry);
                if (!IsBufferingEnabled || m_buffer.Count >= BufferSize)
                {
                    Flush();
                }
            }
        }

        private void Flush()
        {
            foreach (string entry in m_buffer)
            {
                m_writer.WriteLine(entry);
            }
            m_buffer.Clear();
            m_writer.Flush();
        }
    }
}
