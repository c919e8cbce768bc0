/*
 * Builds one SQL command string piece by piece, with an integer key kept alongside it for matching
 * results; Reset clears the text but keeps the same builder.
 */
using System.Text;

namespace Lorrotix.DB
{
    public class DataBaseWriter
    {
        public DataBaseWriter()
        {
            execKey = 0;
            Reset();
        }

        public DataBaseWriter(int key)
        {
            Reset(key);
        }

        public int execKey { get; private set; }
        private StringBuilder builder { get; set; }

        public void Reset()
        {
            if (builder == null)
                builder = new StringBuilder();
            else
                builder.Length = 0;
        }

        public void Reset(int key)
        {
            execKey = key;
            Reset();
        }

        /// <summary>
        /// 명령 문자열을 덧붙인다. 인자가 있을 때만 포맷을 적용한다.
        /// </summary>
        public DataBaseWriter Line(string message, params object[] args)
        {
            // Formatting applies only when arguments are given, so braces in a message without
            // arguments stay literal; with arguments, literal braces must be doubled.
            if (args != null && 0 < args.Length)
                builder.AppendFormat(message, args);
            else
                builder.Append(message);

            return this;
        }

        public DataBaseWriter Delete(int length)
        {
            // Trims the last length characters, so Delete(2) removes a trailing ", "; a length
            // larger than the text throws, because StringBuilder rejects a negative Length.
            builder.Length -= length;
            return this;
        }

        public string ToCommand()
        {
            return builder.ToString();
        }
    }
}
