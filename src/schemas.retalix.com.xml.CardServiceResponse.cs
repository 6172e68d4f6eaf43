/*
 * Defines the XML shape of the card service response for XmlSerializer. CardServiceResponse
 * extends CardServiceResponseHeader, which carries the request type and overall result, and adds
 * the terminal, tender, loyalty and sale item parts as child elements. Most values are attributes;
 * amounts and approval codes sit as element text beside them. Optional value-type attributes are
 * gated by a paired Specified flag that must be true for them to be written and is set on reading
 * when the attribute is present, while value types without such a flag are always written.
 * ServiceResponseCardCircuit is defined here and used by ServiceResponse's card circuit list.
 */
#pragma warning disable 1591

namespace GaldaRex.MidariaPos {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace", IsNullable=false)]
    public class CardServiceResponse : CardServiceResponseHeader {
        
        public CardServiceResponseTerminal Terminal;
        
        public CardServiceResponseTender Tender;
        
        public CardServiceResponseLoyalty Loyalty;
        
        /// <summary>
        /// Repeated SaleItem elements directly under the response, with no wrapper; a null array
        /// writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SaleItem")]
        public CardServiceResponseSaleItem[] SaleItem;
        
        /// <summary>
        /// Typed as the header class, so this element carries only header attributes: the OpiHeader
        /// fields plus RequestType and OverallResult.
        /// </summary>
        public CardServiceResponseHeader OriginalHeader;
        
        /// <summary>
        /// Nullable, and written only when DispenserSpecified is true; on reading, the flag is set
        /// when a Dispenser element is present.
        /// </summary>
        public System.Nullable<int> Dispenser;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DispenserSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseTerminal {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalID;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalBatch;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string STAN;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseTender {
        
        public CardServiceResponseTenderTotalAmount TotalAmount;
        
        public CardServiceResponseTenderAuthorisation Authorisation;
        
        /// <summary>
        /// Each code is a separate RestrictionCodes element holding one integer; a null array
        /// writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RestrictionCodes")]
        public int[] RestrictionCodes;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LanguageCode LanguageCode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguageCodeSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseTenderTotalAmount {
        
        /// <summary>
        /// Each amount attribute is optional through its own Specified flag, while Value, the
        /// element text, is always written. For example, Value 50 with only PaymentAmountSpecified
        /// set writes one PaymentAmount attribute and the text 50.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PaymentAmount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentAmountSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CashBackAmount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CashBackAmountSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal OriginalAmount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginalAmountSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CurrencyCode Currency;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrencySpecified;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseTenderAuthorisation {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AcquirerID;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardPAN;
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardCircuit;
        
        /// <summary>
        /// From here down, each optional bool, number or enum is written only when the Specified
        /// flag beside it is true. Reading a document that lacks the attribute leaves the value
        /// false or zero and the flag false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool FiscalReceipt;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FiscalReceiptSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TimeDisplay;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeDisplaySpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool LoyaltyAllowed;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LoyaltyAllowedSpecified;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiptCopiesSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ReceiptCopies;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestIdentificationSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequestIdentification;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestMerchantSignatureSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequestMerchantSignature;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestSignatureSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequestSignature;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SuppressPrintVatSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SuppressPrintVat;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SuppressPrintAmountSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SuppressPrintAmount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AcquirerBatchPendingSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AcquirerBatchPending;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RelatedRequestTypeSpecified;
        
        /// <summary>
        /// Enum attribute: on reading, text that names no member makes the serializer throw. The
        /// card request instead holds its RequestType as text and tolerates unknown names.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CardServiceResponseTenderAuthorisationRelatedRequestType RelatedRequestType;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseLoyalty {
        
        public CardServiceResponseLoyaltyLoyaltyCard LoyaltyCard;
        
        public CardServiceResponseLoyaltyLoyaltyAmount LoyaltyAmount;
        
        public CardServiceResponseLoyaltyLoyaltyApprovalCode LoyaltyApprovalCode;
        
        /// <summary>
        /// Has no Specified flag, so it is always written, as false when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool LoyaltyFlag;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime LoyaltyTimeStamp;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LoyaltyTimeStampSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseLoyaltyLoyaltyCard : CardTrack {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LoyaltyPAN;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseLoyaltyLoyaltyAmount {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float OriginalLoyaltyAmount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginalLoyaltyAmountSpecified;
        
        /// <summary>
        /// The loyalty amount is the element text, always written, while OriginalLoyaltyAmount is
        /// an attribute written only when its flag is set.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseLoyaltyLoyaltyApprovalCode {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LoyaltyAcquirerID;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LoyaltyAcquirerBatch;
        
        /// <summary>
        /// The approval code is the element text; the acquirer identifier and batch are attributes,
        /// each left out when null.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseSaleItem {
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string ItemID;
        
        /// <summary>
        /// Has no Specified flag, so it is always written, as false when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Accepted;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProductCode;
        
        /// <summary>
        /// Amount is always written; UnitMeasure, UnitPrice and Quantity are written only when
        /// their own flags are true.
        /// </summary>
        public decimal Amount;
        
        public UnitOfMeasureCode UnitMeasure;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnitMeasureSpecified;
        
        public decimal UnitPrice;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnitPriceSpecified;
        
        public decimal Quantity;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantitySpecified;
        
        public string TaxCode;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string AdditionalProductCode;
    }
    
    /// <summary>
    /// The element text holds the circuit value; DisplayName and Module are attributes, each left
    /// out when null. ServiceResponse writes one such element per entry inside its
    /// CardCircuitCollection wrapper.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseCardCircuit {
        
        [System.Xml.Serialization.XmlAttributeAttribute("DisplayName")]
        public string DisplayName;
        
        [System.Xml.Serialization.XmlAttributeAttribute("Module")]
        public string Module;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
}
