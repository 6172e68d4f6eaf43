/*
 * Defines the classes that XmlSerializer maps to and from a device request message and its parts.
 * A DeviceRequest carries a list of Output blocks for devices (text lines, receipt flags, sale
 * items, main text), an optional Event whose EventData holds one of several event payloads, an
 * optional Input, and attributes for request type, terminal and sequence. Many value fields have a
 * matching bool ending in Specified: by XmlSerializer convention the value is written only when
 * that flag is true, and the flag is set when the value is read. OutputTextLine derives its
 * TimeOutSpecified flag from the TimeOut setter.
 */
#pragma warning disable 1591

namespace GaldaRex.MidariaPos {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace", IsNullable=false)]
    public class DeviceRequest : OpiHeader {
        
        /// <summary>
        /// Each entry is written as its own Output element directly under DeviceRequest, with no
        /// wrapper element. The list starts empty rather than null, so callers can Add at once, and
        /// an empty list writes no Output elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Output")]
        public DeviceRequestOutputCollection Output = new DeviceRequestOutputCollection();
        
        /// <summary>
        /// Event, Input and OriginalTransaction default to null, and a null reference writes no
        /// element.
        /// </summary>
        public Event Event = null;
        
        public DeviceRequestInput Input = null;
        
        /// <summary>
        /// RequestType has no Specified companion, so the attribute is always written, even if the
        /// field was never set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DeviceRequestType RequestType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalID;
        
        /// <summary>
        /// The value is kept as a string but written with the xs:integer type, so digits beyond the
        /// range of int or long are kept. A null string writes no attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SequenceID;
        
        public CardServiceRequestOriginalTransaction OriginalTransaction = null;
    }
    
    public class Event {
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public EventData EventData;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EventType EventType;
    }
    
    public class EventData {
        
        /// <summary>
        /// The element name is chosen by the runtime type of item. For example, a
        /// SwipeCardReaderEvent instance is written as a SwipeCardReaderEvent element, and on read
        /// the element name picks the type. Assigning a type not listed here makes serialization
        /// throw, and null writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SwipeCardReaderEvent", typeof(SwipeCardReaderEvent))]
        [System.Xml.Serialization.XmlElementAttribute("IcCardReaderEvent", typeof(IcCardReaderEvent))]
        [System.Xml.Serialization.XmlElementAttribute("KeyboardKeyPressEventNotification", typeof(KeyboardKeyPressEventNotification))]
        [System.Xml.Serialization.XmlElementAttribute("KeyboardWaitInputNotification", typeof(KeyboardWaitInputNotification))]
        [System.Xml.Serialization.XmlElementAttribute("TransparentMode", typeof(TransparentMode))]
        public object item;
        
        /// <summary>
        /// Dispenser is written only when DispenserSpecified is true, and ProductCode likewise with
        /// ProductCodeSpecified. Otherwise a zero value would be indistinguishable from an absent
        /// one.
        /// </summary>
        public int Dispenser;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DispenserSpecified;
        
        public int ProductCode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProductCodeSpecified;
        
        public CardValueType CardIdent;
        
        /// <summary>
        /// Each byte array becomes a separate CardIndex element holding hex text. For example, the
        /// bytes 0x0A and 0xFF are written as 0AFF.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public System.Collections.Generic.List<byte[]> CardIndex;
        
        /// <summary>
        /// The flag is paired with DualCard by name, not by position, so DualCard is emitted only
        /// when this is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DualCardSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool DualCard;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace", IsNullable=false)]
    public class DeviceRequestOutput {
        
        /// <summary>
        /// Each bool attribute below is paired with a Specified flag, so false can be sent
        /// explicitly or omitted altogether.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ReceiptCopies;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiptCopiesSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequestSignature;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestSignatureSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequestIdentification;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestIdentificationSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequestMerchantSignature;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestMerchantSignatureSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SuppressPrintVat;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SuppressPrintVatSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SuppressPrintAmount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SuppressPrintAmountSpecified;
        
        /// <summary>
        /// Repeated TextLine elements with no wrapper. The field is null after the parameterless
        /// constructor, so it must be assigned before adding lines unless the DeviceType
        /// constructor was used.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TextLine")]
        public OutputTextLineCollection TextLine;
        
        public DeviceRequestOutputBuzzer Buzzer = null;
        
        /// <summary>
        /// OutDeviceTarget has no Specified flag and is always written as an attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DeviceType OutDeviceTarget;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool InputSynchronize;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InputSynchronizeSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Complete;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CompleteSpecified;
        
        /// <summary>
        /// Each array entry is written as a SaleItem element; a null array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SaleItem")]
        public CardServiceResponseSaleItem[] SaleItem;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public PinpadData PinpadData;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TicketType TicketType;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TicketTypeSpecified;
        
        /// <summary>
        /// MainText and Subtext are written only when non-null.
        /// </summary>
        public DeviceRequestOutputMainText MainText;
        
        public string Subtext;
        
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances while reading. It
        /// leaves TextLine null.
        /// </summary>
        public DeviceRequestOutput() {
        }
        
        /// <summary>
        /// Sets the target device and supplies an empty TextLine list, so lines can be added
        /// straight away.
        /// </summary>
        public DeviceRequestOutput(DeviceType outDeviceTarget) {
            this.OutDeviceTarget = outDeviceTarget;
            this.TextLine = new OutputTextLineCollection();
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class DeviceRequestOutputMainText {
        
        /// <summary>
        /// Value becomes the text content of the element, and TextID and LanguageCode sit beside it
        /// as attributes.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TextID;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LanguageCode LanguageCode;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nrf-arts.org/IXRetail/namespace")]
    public class OutputTextLine {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ColorType Color;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColorSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AlignmentType Alignment;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AlignmentSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightType Height;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HeightSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public WidthType Width;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WidthSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CharStyleType CharStyle1;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CharStyle1Specified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CharStyleType CharStyle2;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CharStyle2Specified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CharStyleType CharStyle3;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CharStyle3Specified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MenuItem;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MenuItemSpecified;
        
        /// <summary>
        /// The line's text is the element content, and the style settings above are its attributes.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;

        /// <summary>
        /// The backing field lets the setter update TimeOutSpecified whenever TimeOut changes.
        /// </summary>
        private int timeout;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TimeOut {
            get {
                return this.timeout;
            }
            set {
                this.timeout = value;
                // Only a positive timeout turns the attribute on. For example, 30 sets the flag
                // true and writes TimeOut="30", while 0 or -5 sets it false and the attribute is
                // omitted. Assigning TimeOutSpecified afterwards overrides this.
                this.TimeOutSpecified = (this.timeout > 0);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeOutSpecified;
    }
    
    /// <summary>
    /// A named subclass of List gives the collection its own type; XmlSerializer handles it like
    /// any list of DeviceRequestOutput.
    /// </summary>
    public class DeviceRequestOutputCollection : System.Collections.Generic.List<DeviceRequestOutput> {
    }
    
    public class OutputTextLineCollection : System.Collections.Generic.List<OutputTextLine> {
    }
    
    /// <summary>
    /// These classes have no members, so each one serializes as an empty element. Any child content
    /// found when reading is ignored by default.
    /// </summary>
    public class DeviceRequestInput {
    }
    
    public class SwipeCardReaderEvent {
    }
    
    public class IcCardReaderEvent {
    }
    
    public class KeyboardKeyPressEventNotification {
    }
    
    public class KeyboardWaitInputNotification {
    }
    
    public class TransparentMode {
    }
    
    public class CardValueType {
    }
    
    public class DeviceRequestOutputBuzzer {
    }
    
    public class PinpadData {
    }
}
