/*
 * Log entry shape made of short string fields plus a count, qtd; ILogEntFormat lists the xml, atr
 * and json forms.
 */
namespace DRADANOR.LibDomain.Interfaces
{
    public enum ILogEntFormat { xml, atr, json }

    public interface ILogEnt
    {
        string dat { get; set; }

        string tip { get; set; }
        string met { get; set; }
        string msg { get; set; }

        string arq { get; set; }
        string det { get; set; }

        string env { get; set; }

        int qtd { get; set; }
    }
}
