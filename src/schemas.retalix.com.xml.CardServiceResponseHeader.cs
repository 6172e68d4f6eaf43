/*
 * Holds the header attributes shared by card service responses on top of OpiHeader. RequestType is
 * written only when RequestTypeSpecified is true, while OverallResult has no flag and is always
 * written.
 */
#pragma warning disable 1591

namespace GaldaRex.MidariaPos {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseHeader : OpiHeader {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestTypeSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CardRequestType RequestType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RequestResultType OverallResult;
    }
}
