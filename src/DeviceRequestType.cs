namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum DeviceRequestType {

		/// <remarks/>
		Input,

		/// <remarks/>
		Output,

		/// <remarks/>
		SecureInput,

		/// <remarks/>
		SecureOutput,

		/// <remarks/>
		AbortInput,

		/// <remarks/>
		AbortOutput,

		/// <remarks/>
		Event,

		/// <remarks/>
		DeActivateTransparentMode,

		/// <remarks/>
		FillingStarted,
	}
}
