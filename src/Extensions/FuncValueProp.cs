/*
 * Predicate that tests an attribute of type TAttr and returns a bool.
 */
using System;

namespace DRADANOR.LibDomain.Extensions
{
    public delegate bool FuncValueProp<TAttr>(TAttr attr) where TAttr : Attribute;
}
