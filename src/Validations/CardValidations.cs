/*
 * Finds a card type for a number by checking the regex and allowed lengths in each CardType
 * value's CardAttribute, returning the first type that matches. The long overloads convert to text
 * first. IsCard turns this into a yes or no, and IsCardValid throws a CardException holding the
 * input when there is no match.
 */
using DRADANOR.LibDomain.Extensions;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace DRADANOR.LibDomain.Validations
{
    public class CardAttribute : Attribute
    {
        public string Regex { get; private set; }
        public int[] Lengths { get; private set; }
        public CardAttribute(string regex, params int[] lengths)
        {
            Regex = regex;
            Lengths = lengths;
        }
    }

    public class CardException : Exception
    {
        public string Value { get; }
        public CardException(string value)
            : base($@"Card ""{value}"" invalid")
        {
            Value = value;
        }
    }

    public static class CardValidations
    {
        public static CardAttribute GetCardAttr(this CardType type)
        {
            return type.GetAttributeEnum<CardAttribute>();
        }

        public static CardType? GetCardType(this string number)
        {
            var values = EnumExtensions.GetValues<CardType>();
            // Types are tried in the order GetValues yields them, so if two types accept the same
            // number, the earlier one wins.
            foreach (var type in values)
            {
                var attr = type.GetCardAttr();
                // Enum values without a CardAttribute can never match.
                if (attr == null) continue;
                // Both tests must pass: a 16-character string that matches the regex is still
                // rejected if 16 is not in Lengths.
                if (Regex.IsMatch(number, attr.Regex) && attr.Lengths.Contains(number.Length))
                    return type;
            }
            return null;
        }

        public static CardType? GetCardType(this long number) =>
            number.ToStr().GetCardType();

        public static bool IsCardValid(this string number)
        {
            if (!number.IsCard()) throw new CardException(number);
            return true;
        }
        public static bool IsCardValid(this long number) =>
         number.ToStr().IsCardValid();

        public static bool IsCard(this string number)
        {
            return number != null
                && number.GetCardType() != null;
        }
        public static bool IsCard(this long number) =>
         number.ToStr().IsCard();

    }
}
