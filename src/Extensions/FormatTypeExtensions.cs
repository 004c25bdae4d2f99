using System.Text;
using DRADANOR.LibDomain.Attributes;
using DRADANOR.LibDomain.Types;

namespace DRADANOR.LibDomain.Extensions
{
    public static class FormatTypeExtensions
    {
        /// <summary>
        /// Puts the value into the member's [FormatAttr] mask, one value character per "9" or
        /// "x", stopping when the value runs out: cpf "52998224725" gives "529.982.247-25". A
        /// member without a mask returns the value unchanged.
        /// </summary>
        public static string GetMask(this FormatType type, string value)
        {
            var mask = type.GetAttributeEnum<FormatAttr>()?.Format;
            if (mask == null || value == null) return value;

            var result = new StringBuilder();
            var pos = 0;
            foreach (var c in mask)
            {
                if (pos >= value.Length) break;
                result.Append(c == '9' || c == 'x' ? value[pos++] : c);
            }
            return result.ToString();
        }
    }
}
