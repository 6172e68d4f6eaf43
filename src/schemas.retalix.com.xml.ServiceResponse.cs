/*
 * Defines the XML shape of a service response on top of ServiceResponseHeader, adding terminal,
 * authorisation, card circuit, reconciliation and original header elements. Reconciliation totals
 * are repeated elements, each carrying its amount as text, with payment type, currency, circuit
 * and acquirer as attributes.
 */
#pragma warning disable 1591

namespace GaldaRex.MidariaPos {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace", IsNullable=false)]
    public class ServiceResponse : ServiceResponseHeader {
        
        public ServiceResponseTerminal Terminal;
        
        public ServiceResponseAuthorisation Authorisation;
        
        /// <summary>
        /// XmlArray with XmlArrayItem gives a CardCircuitCollection wrapper holding one CardCircuit
        /// child per entry, so two entries write two CardCircuit elements inside one wrapper; a
        /// null array writes no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("CardCircuitCollection")]
        [System.Xml.Serialization.XmlArrayItemAttribute("CardCircuit")]
        public ServiceResponseCardCircuit[] CardCircuitCollection;
        
        public ServiceResponseReconciliation Reconciliation;
        
        public ServiceResponseHeader OriginalHeader;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseTerminal {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalID;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalBatch;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string STAN;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseAuthorisation {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AcquirerID;
        
        /// <summary>
        /// Has no Specified flag, so it is always written, as the text of DateTime.MinValue if
        /// never set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApprovalCode;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AcquirerBatch;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseReconciliation {
        
        /// <summary>
        /// Unwrapped: each entry is its own TotalAmount element directly under Reconciliation.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TotalAmount")]
        public ServiceResponseReconciliationTotalAmount[] TotalAmount;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LanguageCode LanguageCode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguageCodeSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseReconciliationTotalAmount {
        
        /// <summary>
        /// The payment count is held as a string typed xs:integer, so it is not bounded by int.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string NumberPayments;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PaymentType PaymentType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CurrencyCode Currency;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrencySpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardCircuit;
        
        /// <summary>
        /// Must be true for CardCircuit to be written, even when CardCircuit holds text.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CardCircuitSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Acquirer;
        
        /// <summary>
        /// The total is the element text and is always written, beside the attributes above.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value;
    }
}
