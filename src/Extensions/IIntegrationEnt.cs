namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Marker: Entity with an integration code: [IntegrationType] on the class, [IntegrationId] on the id (IntegrationExtensions).
    /// </summary>
    public interface IIntegrationEnt
    {
    }
}
