using System.Collections.Generic;
using System.Xml.Serialization;

namespace DRADANOR.LibDomain.Entities
{
    /// <summary>
    /// XML document of a log: one &lt;log&gt; element per entry.
    /// </summary>
    [XmlRoot("logs")]
    public class LogDocEnt
    {
        [XmlElement("log")]
        public List<LogEnt> Log { get; set; }
    }
}
