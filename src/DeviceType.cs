namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum DeviceType {

		/// <remarks/>
		CashierDisplay,

		/// <remarks/>
		CustomerDisplay,

		/// <remarks/>
		Printer,

		/// <remarks/>
		ICCrw,

		/// <remarks/>
		CardReader,

		/// <remarks/>
		PinEntryDeviceCardReader,

		/// <remarks/>
		Pinpad,

		/// <remarks/>
		PEDReaderPrinter,

		/// <remarks/>
		MSR,

		/// <remarks/>
		RFID,

		/// <remarks/>
		BarcodeScanner,

		/// <remarks/>
		CashierKeyboard,

		/// <remarks/>
		CashierTerminal,

		/// <remarks/>
		PosApplication,

		/// <remarks/>
		DeliveryBox,

		/// <remarks/>
		JournalPrinter,
	}
}
