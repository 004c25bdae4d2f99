using DRADANOR.LibDomain.Interfaces;

namespace DRADANOR.LibDomain.Entities
{
    /// <summary>
    /// One log entry; serialised with one element (or JSON field) per property, as GetLogArq
    /// writes the xml and json forms.
    /// </summary>
    public class LogEnt : ILogEnt
    {
        public string dat { get; set; }

        public string tip { get; set; }
        public string met { get; set; }
        public string msg { get; set; }

        public string arq { get; set; }
        public string det { get; set; }

        public string env { get; set; }

        public int qtd { get; set; }
    }
}
