/*
 * Carries the UseOption flag as an IDbQuery, and New leaves it false unless asked.
 */
namespace DRADANOR.LibDomain.Contexts;

using DRADANOR.LibDomain.Interfaces;

public class DbQuery : IDbQuery
{
    public bool UseOption { get; set; }

    public static IDbQuery New(bool useOption = false) => new DbQuery { UseOption = useOption };
}
