using System;
using System.Linq;
using System.Text;
using GaldaRex.Gpl.Logging;

namespace GaldaRex.MidariaPos
{
    //we don't need the async event pattern, just a thin wrapper around the socket provides the same functionality with less overhead
    public class OpiChannel
    {
        /// <summary>
        /// One OPI connection. It keeps the latest request and response, serializes and logs
        /// outgoing messages, and passes raw bytes to OpiLowLevel.
        /// </summary>
        public String name = "";
        public bool timeoutRepeatLastMessage = false;

        private OpiSerializer serializer = new OpiSerializer();

        // Whether this side has most recently initiated a request or not.
        private bool initiator;

        public OpiHeader requestMessage;
        public OpiHeader responseMessage;

        /// <summary>
        /// Each typed view is null when the stored message is of another type.
        /// </summary>
        public CardServiceRequest CardServiceRequest { get { return requestMessage as CardServiceRequest; } }
        public CardServiceResponse CardServiceResponse { get { return responseMessage as CardServiceResponse; } }
        public ServiceRequest ServiceRequest { get { return requestMessage as ServiceRequest; } }
        public ServiceResponse ServiceResponse { get { return responseMessage as ServiceResponse; } }
        public DeviceRequest DeviceRequest { get { return requestMessage as DeviceRequest; } }
        public DeviceResponse DeviceResponse { get { return responseMessage as DeviceResponse; } }

        private OpiLowLevel lowLevel;

        public OpiChannel(OpiChannelType type, string name)
        {
            this.name = name;
            this.lowLevel = new OpiLowLevel(this);
        }

        public OpiChannel(OpiChannelType type, string name, System.Net.Sockets.Socket socket)
        {
            this.name = name;
            this.lowLevel = new OpiLowLevel(this, socket);
        }

        public delegate void IncomingMessage(OpiChannel channel, OpiHeader message);

        /// <summary>
        /// Close the network connection.
        /// </summary>
        public void Close()
        {
            Session.AddText(SessionAction.SocketDisconnect, "SocketDisconnect", "");
            this.lowLevel.Close();
        }

        /// <summary>
        /// Start connection. Currently only some timing variable are used, no callbacks for connecting set.
        /// </summary>
        /// <param name="hostName">Host name or IP address of the destination</param>
        /// <param name="port">Destination port</param>
        /// <param name="timeout">Maximum time for connecting in milliseconds</param>
        public void Connect(string hostName, int port, int timeout = 2500)
        {
            // Clears the handler so nothing from an earlier StartReceiving fires on the new
            // connection. StartReceiving must be called again after connecting.
            _onMessageReceived = null;
            this.lowLevel.Connect(hostName, port, timeout);
        }

        DebugLogger _xmlLogger;

        public DebugLogger XmlLogger
        {
            get
            {
                // Created on first use, writing to ccvxmllog.txt.
                if (this._xmlLogger == null)
                {
                    this._xmlLogger = new DebugLogger();
                    this._xmlLogger.LogFileName = "ccvxmllog.txt";
                }
                return this._xmlLogger;
            }
        }

        private event IncomingMessage _onMessageReceived;

        public void StartReceiving(IncomingMessage incomingMessageHandler)
        {
            this._onMessageReceived = incomingMessageHandler;
            this.lowLevel.StartReceiving();
        }

        /// <summary>
        /// Send a request to the connection with a valid response
        /// </summary>
        /// <param name="requestMessage"></param>
        public void SendRequest(OpiHeader requestMessage, bool editMessage)
        {
            // Never cleared in this class. Once a request has been sent, every later incoming
            // message is stored as a response.
            this.initiator = true;
            // Stored before sending, so it is in place when the reply is processed.
            this.requestMessage = requestMessage;
            SendMessage(requestMessage, editMessage);
        }

        /// <summary>
        /// Send a response on a earlier received request
        /// </summary>
        public void SendResponse(OpiHeader responseMessage, bool editMessage)
        {
            this.responseMessage = responseMessage;
            SendMessage(responseMessage, editMessage);
        }
        /// <summary>
        /// Serialize OpiHeader derived class messages and send to OpiLowLevel class.
        /// </summary>
        /// <param name="message">OpiHeader derivated message to be serialized and send</param>
        /// <param name="editMessage">Not used</param>
        private void SendMessage(OpiHeader message, bool editMessage)
        {
            var stream = new System.IO.MemoryStream();
            this.serializer.Serialize(stream, message);
            var messageData = stream.ToArray();
            // The UTF-8 text is only for the log; the serialized bytes are sent unchanged.
            var s = Encoding.UTF8.GetString(messageData);

            XmlLogger.Log(DebugLogger.SeverityEnum.Info, "Sending message:");
            XmlLogger.LogRaw(s);
            XmlLogger.LogRaw(Environment.NewLine + Environment.NewLine);

            this.lowLevel.SendMessage(messageData);
        }

        /// <summary>
        /// This function is called when a complete message is received. First this function deserializes the XML, 
        /// it logs the messageType and gives this to the main panel. Next it gives the message to the application
        /// </summary>
        public void ProcessReceivedMessage(byte[] messageData)
        {
            // The raw message is logged before deserializing, so one that fails to deserialize
            // still appears in the log. A deserialize failure, or a result that is not an
            // OpiHeader, throws to the caller.
            var s = Encoding.UTF8.GetString(messageData);
            XmlLogger.Log(DebugLogger.SeverityEnum.Info, "Received message:");
            XmlLogger.LogRaw(s + Environment.NewLine);

            // Convert back our received message back into the original instance
            var message = (OpiHeader)this.serializer.Deserialize(messageData);
            
            // Place the message in the appropriate attribute and logger
            if (this.initiator)
            {
                this.responseMessage = message;
            }
            else
            {
                this.requestMessage = message;
            }
            Session.AddXml(this.initiator ? SessionAction.XmlResponse : SessionAction.XmlRequest, message.GetType().Name + " " + message.RequestID, messageData);
            // Without a handler, the message is only stored and logged.
            if (this._onMessageReceived != null)
            {
                this._onMessageReceived(this, message);
            }
        }
    }
}
