/*
 * Defines the XML shape of a card service request for XmlSerializer. CardServiceRequest is the
 * document root, built on OpiHeader, and each nested class maps one child element whose fields
 * become attributes, element text or repeated elements. Optional value-type members follow the
 * serializer's pairing rule: a bool named after the member plus Specified must be true for the
 * member to be written, and on reading it is set when the member appears. The request type travels
 * as raw attribute text and becomes a CardRequestType only when the RequestType property is read.
 */
#pragma warning disable 1591

namespace GaldaRex.MidariaPos {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace", IsNullable=false)]
    public class CardServiceRequest : OpiHeader {
        
        public CardServiceRequestPOSdata POSdata;
        
        public CardServiceRequestLoyalty Loyalty;
        
        public CardServiceRequestOriginalTransaction OriginalTransaction;
        
        public OpiTotalAmount TotalAmount;
        
        /// <summary>
        /// Each item is written as its own SaleItem element directly under the request, with no
        /// wrapper element. A null array writes none, and reading gathers every SaleItem element
        /// into the array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SaleItem")]
        public CardServiceRequestSaleItem[] SaleItem;
        
        /// <summary>
        /// Produces one CardCircuitCollection element whose CardCircuit children each hold one
        /// string, so two entries give two CardCircuit elements inside a single wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CardCircuitCollection")]
        public CardCircuitRequestCollection CardCircuitCollection;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private CardRequestType requestType;
        
        /// <summary>
        /// The attribute is read as plain text, so a name that CardRequestType lacks does not stop
        /// the document from loading; parsing happens later in the RequestType getter.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("RequestType")]
        public string RequestTypeString;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReferenceNumber;
        
        public CardServiceRequestCardValue CardValue;
        
        /// <summary>
        /// Must be true for ReasonCode to be written; on reading it becomes true only when a
        /// ReasonCode element was present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReasonCodeSpecified;
        
        public ReasonCode ReasonCode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CardRequestType RequestType {
            get {
                // Parses only while the cached value is zero. Once a non-zero value is cached,
                // later direct changes to RequestTypeString are not seen, and text naming the zero
                // member is parsed again on every read.
                if ((requestType == 0)) {
                    try {
                        // Enum.Parse is case-sensitive here and also accepts numeric text. Null,
                        // empty or unknown text throws; the exception is swallowed and zero is
                        // returned.
                        requestType = ((CardRequestType)(System.Enum.Parse(typeof(CardRequestType), RequestTypeString)));
                    }
                    catch {
                    }
                }
                return requestType;
            }
            set {
                // Sets the cache and the text together, so the attribute carries value.ToString():
                // the member name, or digits for a value with no named member.
                requestType = value;
                RequestTypeString = value.ToString();
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardCircuitRequestCollection {
        
        [System.Xml.Serialization.XmlElementAttribute("CardCircuit")]
        public string[] CardCircuit;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestPOSdata {
        
        public System.DateTime POSTimeStamp;
        
        public CardServiceRequestPOSdataServiceLevel ServiceLevel;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceLevelSpecified;
        
        /// <summary>
        /// Held as a string typed xs:integer, so its digits are not limited to the range of int.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ShiftNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ClerkID;
        
        public bool ChoicePayKind;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChoicePayKindSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LanguageCode LanguageCode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguageCodeSpecified;
        
        public PrinterStatus PrinterStatus;
        
        public PrinterStatus JournalPrinterStatus;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrinterStatusSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApprovalCode;
        
        /// <summary>
        /// Needed for VoiceReferral to be written. When the element is absent on reading,
        /// VoiceReferral stays false, so any approval code then counts as an authorization rather
        /// than a voice referral.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VoiceReferralSpecified;
        
        public bool VoiceReferral;
        
        public string MerchantReference;
        
        public string AcquirerDiscretionaryData;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsApprovalCodeAuthorization {
            // True when ApprovalCode is non-empty and VoiceReferral is false. Together with
            // IsApprovalCodeVoiceReferral it puts a present code into exactly one of the two
            // cases; both are false when ApprovalCode is null or empty.
            get {
                return ((ApprovalCode != null) 
                            && ((ApprovalCode != "") && (VoiceReferral == false)));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsApprovalCodeVoiceReferral {
            get {
                return ((ApprovalCode != null) 
                            && ((ApprovalCode != "") && (VoiceReferral == true)));
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestCardValue {
        
        public string CardPAN;
        
        public string ExpiryDate;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestCardCircuitCollection {
        
        public string[] CardCircuitCollection;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestSaleItem {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProductCode;
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string ItemID;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class OpiTotalAmount {
        
        [System.Xml.Serialization.XmlAttributeAttribute("Currency")]
        public CurrencyCode CurrencyCode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrencyCodeSpecified;
        
        /// <summary>
        /// The amount is the element text and the currency an attribute. A value of 12.50 with
        /// CurrencyCodeSpecified false writes a TotalAmount element containing 12.50 and no
        /// Currency attribute.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestOriginalTransaction {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalID;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string STAN;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestLoyaltyMOPrule {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardPAN;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardCircuit;
    }
    
    /// <summary>
    /// XmlInclude registers the loyalty card subclass, so a member typed as CardTrack can hold one;
    /// the serializer then marks it with xsi:type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CardServiceRequestLoyaltyLoyaltyCard))]
    public class CardTrack {
        
        /// <summary>
        /// A byte array maps to xs:base64Binary, so the whole track is one Byte element holding
        /// base64 text rather than one element per byte.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Byte")]
        public byte[] Byte;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestLoyaltyLoyaltyCard : CardTrack {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LoyaltyPAN;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestLoyalty {
        
        public CardServiceRequestLoyaltyLoyaltyCard LoyaltyCard;
        
        public CardServiceRequestLoyaltyMOPrule MOPrule;
        
        public float LoyaltyAmount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LoyaltyAmountSpecified;
        
        /// <summary>
        /// Has no Specified flag, so this attribute is always written, as false when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool LoyaltyFlag;
    }
}
