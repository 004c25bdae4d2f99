namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Marker: Entity listed as an HTML table, columns from [ReportEnt] (ReportEntExtensions).
    /// </summary>
    public interface IReportEnt
    {
    }
}
