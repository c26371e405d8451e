/*
 * Settings record with a timeout, a font name and size, and an optional array of user commands.
 * GetHashCode builds a content fingerprint from these values.
 */
using System;
using System.Text;

namespace RegexChk
{
    public class AppSettings
    {
        public long SD = DateTime.MinValue.Ticks;

        public Int32 Timeout = 5;

        public string FontName = "Consolas";
        public float FontSize = 10;

        public AppRegexUserCommand[] RegexUserCommands = null;

        public AppSettings()
        {
        }

        /// <summary>
        /// SD is not hashed. A null command array adds no lines, so null and empty arrays hash the
        /// same way, and each command adds its own hash as one line.
        /// </summary>
        public override int GetHashCode()
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine(Timeout.ToString());
            result.AppendLine(FontName);
            result.AppendLine(FontSize.ToString());

            if (RegexUserCommands != null)
            {
                foreach (AppRegexUserCommand data in RegexUserCommands)
                {
                    result.AppendLine(data.GetHashCode().ToString());
                }
            }

            return result.ToString().GetHashCode();
        }
    }
}
