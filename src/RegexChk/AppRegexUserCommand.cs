/*
 * Pairs a pattern string with its description. Clone is a shallow copy, and GetHashCode hashes
 * both strings joined one per line, so editing either one changes the value.
 */
using System.Text;
using System.Xml.Serialization;

namespace RegexChk
{
    public class AppRegexUserCommand
    {
        public AppRegexUserCommand()
        {
        }

        public AppRegexUserCommand Clone()
        {
            return (AppRegexUserCommand)MemberwiseClone();
        }

        public string Pattern = string.Empty;

        public string Description = string.Empty;

        public override int GetHashCode()
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine(Pattern);
            result.AppendLine(Description);

            return result.ToString().GetHashCode();
        }
    }
}
