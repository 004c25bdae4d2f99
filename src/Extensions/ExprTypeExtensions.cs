/*
 * Tests an ExprType value for its Docto, Mask and Subs flags. GetValue checks Docto before Mask
 * and returns the value unchanged when neither flag is set.
 */
using DRADANOR.LibDomain.Validations;

namespace DRADANOR.LibDomain.Extensions
{
    public static class ExprTypeExtensions
    {
        public static bool IsDocto(this ExprType type) => type.InFlags(ExprType.Docto);
        public static bool IsMask(this ExprType type) => type.InFlags(ExprType.Mask);
        public static bool IsSubs(this ExprType type) => type.InFlags(ExprType.Subs);
        public static string GetValue(this ExprType type, string value) => type.IsDocto()
                                 ? value.GetDocto() : type.IsMask() ? value.GetMaskBack() : value;
    }
}
