/*
 * Defines the XML root of a service request on top of OpiHeader, with the POS data, total amount,
 * original transaction and agent as child elements. The request type is kept as raw attribute text
 * and parsed into ServiceRequestType only when RequestType is read, the same lazy pattern the card
 * request uses.
 */
#pragma warning disable 1591

namespace GaldaRex.MidariaPos {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace", IsNullable=false)]
    public class ServiceRequest : OpiHeader {
        
        /// <summary>
        /// Written only when SendOfflineTransactionsModeSpecified is true; on reading, the flag is
        /// set when the element is present.
        /// </summary>
        public SendOfflineTransactionsMode SendOfflineTransactionsMode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendOfflineTransactionsModeSpecified;
        
        public ServiceRequestPOSdata POSdata;
        
        public OpiTotalAmount TotalAmount;
        
        public CardServiceRequestOriginalTransaction OriginalTransaction;
        
        public AgentOnlineType Agent;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AgentSpecified;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private ServiceRequestType requestType;
        
        [System.Xml.Serialization.XmlAttributeAttribute("RequestType")]
        public string RequestTypeString;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ServiceRequestType RequestType {
            get {
                // Parses only while the cache is zero. Null, empty or unknown text leaves zero
                // after the swallowed exception, and a non-zero result sticks even if
                // RequestTypeString later changes.
                if ((requestType == 0)) {
                    try {
                        requestType = ((ServiceRequestType)(System.Enum.Parse(typeof(ServiceRequestType), RequestTypeString)));
                    }
                    catch {
                    }
                }
                return requestType;
            }
            set {
                requestType = value;
                RequestTypeString = value.ToString();
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceRequestPOSdata {
        
        public System.DateTime POSTimeStamp;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ShiftNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ClerkID;
        
        /// <summary>
        /// Nullable, and its presence alone decides output through ModeSpecified below: null leaves
        /// the element out, and any value, zero included, is written.
        /// </summary>
        public System.Nullable<int> Mode;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LanguageCode LanguageCode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguageCodeSpecified;
        
        public PrinterStatus PrinterStatus;
        
        public PrinterStatus JournalPrinterStatus;
        
        /// <summary>
        /// Governs only PrinterStatus by the name pairing; JournalPrinterStatus has no such flag.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrinterStatusSpecified;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ModeSpecified {
            get {
                return this.Mode.HasValue;
            }
        }
    }
}
