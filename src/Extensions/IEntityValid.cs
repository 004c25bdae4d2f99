namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Marker: Entity whose id is the property marked [IEntityId] (EntityValidExtensions).
    /// </summary>
    public interface IEntityValid
    {
    }
}
