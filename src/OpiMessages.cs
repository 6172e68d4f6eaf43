/*
 * Abstract base of the OPI XML messages. It holds five identifying strings that are serialized as
 * XML attributes in the given namespace; OpiChannel logs RequestID.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaRex.MidariaPos
{
    // (empty) top level message
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace", AnonymousType = false)]
    public abstract class OpiHeader
    {
        [XmlAttribute()]
        public string WorkstationID;
        [XmlAttribute()]
        public string POPID;
        [XmlAttribute()]
        public string ApplicationSender;
        [XmlAttribute()]
        public string RequestID;
        [XmlAttribute()]
        public string ApplicationID;
    }
    
}
