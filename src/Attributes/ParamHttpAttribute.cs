/*
 * Describes how a property maps to an HTTP parameter through a name, a placement type and an
 * order. Reading the attribute with GetParamAttr fills a missing name with the property's own
 * name.
 */
using DRADANOR.LibDomain.Extensions;
using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class ParamHttpAttribute : Attribute
    {
        public string Name { get; private set; }
        public ParamHttpType Type { get; private set; }
        public int Order { get; private set; }
        public ParamHttpAttribute(string name = null, ParamHttpType type = ParamHttpType.Not, int order = 0)
        {
            Name = name;
            // ParamHttpType.Not is replaced by Body, so an attribute built without a type is
            // treated as a body parameter.
            Type = type == ParamHttpType.Not ? ParamHttpType.Body : type;
            Order = order;
        }

        public void SetName(string value) => Name = value;
        public void SetType(ParamHttpType value) => Type = value;
        public void SetOrder(int value) => Order = value;

        public void SetNameIsEmpty(string value)
        {
            if (Name.IsEmpty()) Name = value;
        }
    }

    public static class ParamHttpAttributeExtensions
    {
        public static ParamHttpAttribute GetParamAttr(this PropertyInfo prop)
        {
            var attr = prop.GetCustomAttribute<ParamHttpAttribute>();
            // Changes the attribute instance it returns. For an unmarked property the ?. skips the
            // call and null is returned.
            attr?.SetNameIsEmpty(prop.Name);
            return attr;
        }
    }
}
