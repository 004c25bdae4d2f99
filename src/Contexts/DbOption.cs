/*
 * Carries an optional Projects array as an IDbOption, and New returns one with none set.
 */
namespace DRADANOR.LibDomain.Contexts;

using DRADANOR.LibDomain.Interfaces;

public class DbOption : IDbOption
{
    public string[]? Projects { get; set; }

    public static DbOption New() => new DbOption();
}
