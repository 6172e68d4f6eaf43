/*
 * Holds the header attributes of service responses on top of OpiHeader. RequestType, a
 * ServiceRequestType, is written only when RequestTypeSpecified is true, and OverallResult is
 * always written.
 */
#pragma warning disable 1591

namespace GaldaRex.MidariaPos {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseHeader : OpiHeader {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestTypeSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ServiceRequestType RequestType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RequestResultType OverallResult;
    }
}
