/*
 * Splits one log line of the shape "CATEGORY: message Priority: p. Timestamp: t" into a category,
 * message, priority and timestamp. Each part is located by searching for its marker and cut out
 * with Substring. Missing parts become empty strings or a default DateTime. For example, "WARN:
 * Disk low Priority: 2." gives Category "WARN", Message "Disk low" and Priority "2".
 */
using System;

namespace RenlaVik.ConX
{
    public class LogRecord
    {
        private readonly string _categoryINFO = "INFO:";
        private readonly string _categoryEXCEPTION = "EXCEPTION:";
        private readonly string _categoryDEBUG = "DEBUG:";
        private readonly string _categoryWARN = "WARN:";
        private readonly string _priority = "Priority:";
        private readonly string _timestamp = "Timestamp:";
        /// <summary>
        /// Only the prefixes INFO:, EXCEPTION:, DEBUG: and WARN: are recognized, and only at
        /// position 0; any other line gets an empty category, and its message starts at index 0.
        /// </summary>
        public LogRecord(string fromString)
        {
            int start = 0;

            if (fromString.StartsWith(_categoryINFO))
            {
                Category = _categoryINFO;
                start = _categoryINFO.Length;
            }
            else if (fromString.StartsWith(_categoryEXCEPTION))
            {
                Category = _categoryEXCEPTION;
                start = _categoryEXCEPTION.Length;
            }
            else if (fromString.StartsWith(_categoryDEBUG))
            {
                Category = _categoryDEBUG;
                start = _categoryDEBUG.Length;
            }
            else if (fromString.StartsWith(_categoryWARN))
            {
                Category = _categoryWARN;
                start = _categoryWARN.Length;
            }
            else
            {
                Category = string.Empty;
            }

            Category = Category.TrimEnd(new char[] { ':' });

            var priorityIndex = fromString.IndexOf(_priority);
            Message = priorityIndex != -1
                ? fromString.Substring(start, fromString.IndexOf(_priority) - start)
                : fromString.Substring(start, fromString.Length - start);

            // With an empty array, TrimStart and TrimEnd remove white space, such as the spaces
            // around "Disk low".
            Message = Message.TrimStart(new char[] { });
            Message = Message.TrimEnd(new char[] { });

            if (priorityIndex != -1)
            {
                start = fromString.IndexOf(_priority) + _priority.Length;
                // Priority is the text after "Priority:" up to "Timestamp:", or up to the end of
                // the line when there is none. The trailing "." is removed below.
                var priorityEnd = fromString.IndexOf(_timestamp);
                // If "Timestamp:" comes before "Priority:", the computed length is negative and
                // Substring throws.
                Priority = fromString.Substring(start, (priorityEnd != -1 ? priorityEnd : fromString.Length) - start);
            }
            else
                Priority = string.Empty;

            Priority = Priority.TrimStart(new char[] { });
            Priority = Priority.TrimEnd(new char[] { });
            // White space is trimmed first, then trailing periods, so " 2." becomes "2".
            Priority = Priority.TrimEnd(new char[] { '.' });

            var timestampIndex = fromString.IndexOf(_timestamp);
            if (timestampIndex != -1)
            {
                start = timestampIndex + _timestamp.Length;
                var timeStampString = fromString.Substring(start);

                // The rest of the line after "Timestamp:" is parsed with the current culture.
                // AdjustToUniversal converts a time that carries an offset to UTC, and text that
                // does not parse throws FormatException.
                Timestamp = DateTime.Parse(
                    timeStampString,
                    null,
                    System.Globalization.DateTimeStyles.AdjustToUniversal);
            }
        }

        public string Category { get; }
        public string Message { get; }
        public string Priority { get; }
        public DateTime Timestamp { get; }
    }
}
