/*
 * Holds one page of input: a name, a read-only flag, the source text and two sets of four pattern
 * strings. Clone is a shallow copy, which is enough here because every field is a bool or an
 * immutable string.
 */
using System.ComponentModel;
using System.Text;

namespace RegexChk
{
    public class AppDataPage
    {
        public bool ReadOnly;
        public string Name = string.Empty;
        public string SrcText = string.Empty;
        public string Pattern_A_1 = string.Empty;
        public string Pattern_A_2 = string.Empty;
        public string Pattern_A_3 = string.Empty;
        public string Pattern_A_4 = string.Empty;
        public string Pattern_B_1 = string.Empty;
        public string Pattern_B_2 = string.Empty;
        public string Pattern_B_3 = string.Empty;
        public string Pattern_B_4 = string.Empty;

        public AppDataPage()
        {
        }

        public AppDataPage Clone()
        {
            return ((AppDataPage)MemberwiseClone());
        }

        /// <summary>
        /// Each field goes on its own line, with the flag between Name and SrcText, before the
        /// whole string is hashed. Equal content therefore gives equal hashes, and moving text from
        /// one field to another changes the joined string.
        /// </summary>
        public override int GetHashCode()
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine(Name);
            result.AppendLine(ReadOnly.ToString());
            result.AppendLine(SrcText);
            result.AppendLine(Pattern_A_1);
            result.AppendLine(Pattern_A_2);
            result.AppendLine(Pattern_A_3);
            result.AppendLine(Pattern_A_4);
            result.AppendLine(Pattern_B_1);
            result.AppendLine(Pattern_B_2);
            result.AppendLine(Pattern_B_3);
            result.AppendLine(Pattern_B_4);

            return result.ToString().GetHashCode();
        }
    }
}
