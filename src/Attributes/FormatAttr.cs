using System;

namespace DRADANOR.LibDomain.Attributes
{
    /// <summary>
    /// Display mask of a FormatType member: "9" takes a digit, "x" any character, every other
    /// character is written as is; null means no mask.
    /// </summary>
    public class FormatAttr : Attribute
    {
        public string Format { get; private set; }
        public FormatAttr(string format)
        {
            Format = format;
        }
    }
}
