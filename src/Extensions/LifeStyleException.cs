/*
 * Signals that a type given for registration does not implement the requested interface; the
 * message and both properties name the two types.
 */
using System;

namespace DRADANOR.LibDomain.Extensions
{
    public class LifeStyleException : Exception
    {
        public Type IClass { get; }
        public Type TClass { get; }
        public LifeStyleException(Type iClass, Type tClass) : base($"Type {tClass.Name} not implement type {iClass.Name}")
        {
            IClass = iClass;
            TClass = tClass;
        }

    }
}
