/*
 * Gives a device response its XML form in the IXRetail namespace, adding the request type and the
 * overall result as attributes to what OpiHeader carries.
 */
#pragma warning disable 1591

namespace GaldaRex.MidariaPos {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace", IsNullable=false)]
    public class DeviceResponse : OpiHeader {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DeviceRequestType RequestType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RequestResultType OverallResult;
    }
}
