/*
 * Picks a code out of a label, trying in order the text between parentheses, then the part before
 * the first hyphen, then the whole value.
 */
namespace DRADANOR.LibDomain.Extensions {
    public static class CodeValueExtensions {
        public static string GetCodeValue(this string value) {
            string codeValue = null;

            if (codeValue.IsEmpty() & value.Contains("(") & value.Contains(")"))
                codeValue = value.GetItemTag("(", ")", false);

            // Example: "12-Name" splits to ["12","Name"], which gives "12".
            if (codeValue.IsEmpty() & value.Contains("-"))
                codeValue = value.Split("-")[0];

            if (codeValue.IsEmpty() & value.NotEmpty())
                codeValue = value;

            return codeValue;
        }
    }
}
