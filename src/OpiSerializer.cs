/*
 * Converts OPI messages between objects and XML using six cached XmlSerializer instances, one for
 * each request and response type of the card service, service and device families. Initialize must
 * run before Deserialize or Serialize, because it fills the static serializer and namespace
 * fields. Without it those fields stay null, so both methods report every message as an unknown
 * type. Deserialize picks a serializer from the root element's local name and Serialize picks one
 * from the object's runtime type. Both throw ApplicationException for anything they do not match.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaRex.MidariaPos
{
	public class OpiSerializer
	{
		private static XmlSerializer cardServiceRequest;
		private static XmlSerializer cardServiceResponse;
		private static XmlSerializer serviceRequest;
		private static XmlSerializer serviceResponse;
		private static XmlSerializer deviceRequest;
		private static XmlSerializer deviceResponse;
		private static XmlSerializerNamespaces ns;

		public static void Initialize()
		{
			ns = new XmlSerializerNamespaces();
			// Mapping the empty prefix to the IXRetail namespace makes it the default namespace,
			// so output elements carry no prefix.
			ns.Add("", "http://www.nrf-arts.org/IXRetail/namespace");

			// FromTypes returns serializers in the same order as this type array, and the index
			// assignments below depend on that order.
			XmlSerializer[] serializers = XmlSerializer.FromTypes(new[] { typeof(CardServiceRequest), typeof(CardServiceResponse), typeof(ServiceRequest), typeof(ServiceResponse), typeof(DeviceRequest), typeof(DeviceResponse) });

			cardServiceRequest = serializers[0];
			cardServiceResponse = serializers[1];
			serviceRequest = serializers[2];
			serviceResponse = serializers[3];
			deviceRequest = serializers[4];
			deviceResponse = serializers[5];
		}

		public object Deserialize(byte[] data)
		{
			XmlTextReader reader = new XmlTextReader(new MemoryStream(data));
			// A null resolver keeps the reader from loading external DTDs or entities that the
			// message refers to.
			reader.XmlResolver = null;
			// Skips the declaration, whitespace and comments, so LocalName becomes the root
			// element's name.
			reader.MoveToContent();

			XmlSerializer serializer = null;
			// Only CardServiceResponse, ServiceRequest, ServiceResponse, DeviceRequest and
			// DeviceResponse roots select a serializer.
			switch (reader.LocalName)
			{
				case "CardServiceResponse":
					serializer = cardServiceResponse;
					break;

				case "ServiceRequest":
					serializer = serviceRequest;
					break;

				case "ServiceResponse":
					serializer = serviceResponse;
					break;

				case "DeviceRequest":
					serializer = deviceRequest;
					break;

				case "DeviceResponse":
					serializer = deviceResponse;
					break;
			}

			if (serializer == null)
			{
				throw new ApplicationException("Unknown message type " + reader.LocalName);
			}

			return serializer.Deserialize(reader);
		}

		public void Serialize(Stream stream, Object o)
		{
			// UTF8Encoding(false) writes no byte-order mark; the writer is only flushed, never
			// closed, so the caller's stream stays open.
			XmlTextWriter wrt = new XmlTextWriter(stream, new UTF8Encoding(false));
			wrt.Formatting = Formatting.Indented;
			wrt.Indentation = 2;

			XmlSerializer serializer = null;
			if (o is CardServiceRequest)
			{
				serializer = cardServiceRequest;
			}
			else if (o is CardServiceResponse)
			{
				serializer = cardServiceResponse;
			}
			else if (o is ServiceRequest)
			{
				serializer = serviceRequest;
			}
			else if (o is ServiceResponse)
			{
				serializer = serviceResponse;
			}
			else if (o is DeviceRequest)
			{
				serializer = deviceRequest;
			}
			else if (o is DeviceResponse)
			{
				serializer = deviceResponse;
			}

			if (serializer == null)
			{
				throw new ApplicationException("Unknown message type " + o.GetType().Name);
			}

			serializer.Serialize(wrt, o, ns);

			// Flush pushes the buffered XML into the stream before the method returns.
			wrt.Flush();
		}
	}
}
