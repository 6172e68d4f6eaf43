namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum CommandType {

		/// <remarks/>
		GetDecimals,

		/// <remarks/>
		GetChar,

		/// <remarks/>
		GetMenu,

		/// <remarks/>
		GetAmount,

		/// <remarks/>
		GetConfirmation,

		/// <remarks/>
		GetAnyKey,

		/// <remarks/>
		CheckPIN,

		/// <remarks/>
		ProcessPIN,

		/// <remarks/>
		RequestCard,

		/// <remarks/>
		ReadCard,

		/// <remarks/>
		TransferData,

		/// <remarks/>
		ValidateMAC,

		/// <remarks/>
		CalculateMAC,

		/// <remarks/>
		UpdateKeys,

		/// <remarks/>
		Other,
	}
}
