/*
 * Navigation positions; Def is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Extensions
{
    public enum NavegType
    {
        Def,
        Ini,
        Cur,
        Fin,
        Not
    }
}
