/*
 * Same shape as FuncValueProp: a bool test on an attribute of type TAttr.
 */
using System;

namespace DRADANOR.LibDomain.Extensions
{
    public delegate bool FuncValueRoot<TAttr>(TAttr attr) where TAttr : Attribute;
}
