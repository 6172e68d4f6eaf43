namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum RequestResultType {

		/// <remarks/>
		Success,

		/// <remarks/>
		PartialFailure,

		/// <remarks/>
		Failure,

		/// <remarks/>
		DeviceUnavailable,

		/// <remarks/>
		Aborted,

		/// <remarks/>
		TimedOut,

		/// <remarks/>
		FormatError,

		/// <remarks/>
		ParsingError,

		/// <remarks/>
		ValidationError,

		/// <remarks/>
		MissingMandatoryData,

		/// <remarks/>
		PrintLastTicket,

		/// <remarks/>
		Management,

		/// <remarks/>
		Loggedout,

		/// <remarks/>
		Busy,

		/// <remarks/>
		NoResultTimeOut,

		/// <remarks/>
		ConnectionFailure,
	}
}
