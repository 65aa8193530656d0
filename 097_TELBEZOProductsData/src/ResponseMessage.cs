/*
 * Represents one timestamped message with a severity level: the constructor maps the integer level
 * to a readable name and records the current UTC time, and ToString joins time, name and text into
 * one line.
 */
using System;

namespace TELBEZO.Products.Data
{
    public class ResponseMessage
    {
        public ResponseMessage(string message, int type)
        {
            Type = type;
            // The case labels are the constants declared below, so levels 0 to 6 each get their
            // own name; for example, type 4 yields "Error".
            switch (type)
            {
                case Trace:
                    TypeString = "Trace";
                    break;
                case Debug:
                    TypeString = "Debug";
                    break;
                case Information:
                    TypeString = "Information";
                    break;
                case Warning:
                    TypeString = "Warning";
                    break;
                case Error:
                    TypeString = "Error";
                    break;
                case Critical:
                    TypeString = "Critical";
                    break;
                case None:
                    TypeString = "None";
                    break;
                // Any other integer, such as -1 or 7, is still stored in Type but shown as
                // "Undefined".
                default:
                    TypeString = "Undefined";
                    break;
            }
            Message = message;
            // The timestamp is set once here, so it records when the message was created.
            DateAndTime = DateTime.UtcNow;
        }

        public DateTime DateAndTime { get; }

        public int Type { get; }


        public string TypeString { get; }

        public string Message { get; }

        public override string ToString()
        {
            return $"{DateAndTime} - {TypeString}: {Message}";
        }

        public const int Trace = 0;
        public const int Debug = 1;
        public const int Information = 2;
        public const int Warning = 3;
        public const int Error = 4;
        public const int Critical = 5;
        public const int None = 6;
    }

}
