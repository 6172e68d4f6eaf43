namespace GaldaRex.MidariaPos
{
	/// <remarks/>
	public enum ReasonCode {

		/// <remarks/>
		NoError,

		/// <remarks/>
		ExternalDeviceCommunicationError,

		/// <remarks/>
		AmountToLow,

		/// <remarks/>
		FillingStartedTimeout = 5,

		/// <remarks/>
		ExternalDeviceInternalError = 6,

		/// <remarks/>
		PowerFailure = 8,

		/// <remarks/>
		CommunicationError = 9,

		/// <remarks/>
		AbortedByClient = 20,

		/// <remarks/>
		KeyEntryTimeout = 21,

		/// <remarks/>
		FillingCompletedTimeout = 22,

		/// <remarks/>
		HostRefusal = 23,

		/// <remarks/>
		TransactionLost = 24,

		/// <remarks/>
		AmountZeroNoVolume = 25,

		/// <remarks/>
		InternalError = 26,

		/// <remarks/>
		CardRefusal = 27,

		/// <remarks/>
		PinTryExhaustion = 28,

		/// <remarks/>
		AbortedByMerchant = 29,

		/// <remarks/>
		CardRemoved = 30,

		/// <remarks/>
		ParameterNotUpToDate = 31,
	}
}
