/*
 * Service lifetime choice; Singleton is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Extensions
{
    public enum LifeStyleType
    {
        Singleton,
        PerScoped,
        Transient
    }
}
