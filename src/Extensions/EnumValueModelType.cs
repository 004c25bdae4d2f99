/*
 * Four enum value model kinds; GroupTypeLib is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Extensions
{
    public enum EnumValueModelType
    {
        GroupTypeLib,
        MenuTypeLib,
        ParamTypeLib,
        ValueTypeLib
    }
}
