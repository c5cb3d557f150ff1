/*
 * One row of the log grid; its time is the local clock at creation.
 */
using System;

namespace Obsalin
{
    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }

        public Log(string type, string message)
        {
            Time = DateTime.Now;
            Type = type;
            Message = message;
        }
    }
}
