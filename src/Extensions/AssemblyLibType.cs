/*
 * Assembly layer kinds; NotInformed is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Extensions
{
    public enum AssemblyLibType
    {
        NotInformed,
        Domain,
        Infrastructure,
        LibDomain
    }
}
