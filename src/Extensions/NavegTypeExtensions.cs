/*
 * Named tests for navigation-type values, each comparing the given value with one NavegType member
 * by Equals, so callers can write type.IsFin() instead of the comparison.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace DRADANOR.LibDomain.Extensions
{
    public static class NavegTypeExtensions
    {
        public static bool IsDef(this NavegType type) => type.Equals(NavegType.Def);
        public static bool IsIni(this NavegType type) => type.Equals(NavegType.Ini);
        public static bool IsCur(this NavegType type) => type.Equals(NavegType.Cur);
        public static bool IsFin(this NavegType type) => type.Equals(NavegType.Fin);
        public static bool IsNot(this NavegType type) => type.Equals(NavegType.Not);

    }
}
