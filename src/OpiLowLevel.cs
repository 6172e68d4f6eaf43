using System;
using System.Net.Sockets;
using System.Net;

namespace GaldaRex.MidariaPos
{
    // From the OPI spec:
    //
    // All messages sent end the communication channel are internally preceded with a 4-byte big-endian integer indicating the length of the total message (including the length integer).

    internal class OpiLowLevel
    {
        // Lowlevel procedeure voor het verbinden, ontvangen en versturen van berichten.
        // 
        private OpiChannel opiChannel;
        /// <summary>
        /// Stays null until Connect when built by the one-argument constructor; Close allows for
        /// that.
        /// </summary>
        private Socket socket;

        byte[] receiveMessage;
        int messageLength;

        int bytesReceived;

        bool receivingHeader;

        public OpiLowLevel(OpiChannel opiChannel)
        {
            this.opiChannel = opiChannel;
        }

        /// <summary>
        /// Takes a socket that is already connected, because nothing in this constructor connects
        /// it.
        /// </summary>
        public OpiLowLevel(OpiChannel opiChannel, Socket socket)
        {
            this.opiChannel = opiChannel;
            this.socket = socket;
            // The value is in milliseconds.
            this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 1000);
        }

        // Start receiving after initialization
        public void StartReceiving()
        {
            this.Initialize();
            this.BeginReceive();
        }
        // Initialize variables
        private void Initialize()
        {
            // Every message starts with a 4-byte length header, so the buffer begins at header
            // size.
            this.receiveMessage = new byte[4];
            this.messageLength = 4;
            this.bytesReceived = 0;
            this.receivingHeader = true;
        }

        public void Connect(string hostName, int port, int timeout)
        {
            // Resolve address to string
            var ipAddress = Dns.GetHostAddresses(hostName)[0];
            // create new connection
            this.socket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 1000);
            Session.AddText(SessionAction.SocketConnect, "SocketConnect", ipAddress.ToString() + ":" + port.ToString() + " (" + hostName + ")");
            var connecting = this.socket.BeginConnect(ipAddress, port, null, null);
            // The timeout is in milliseconds. On expiry the socket is closed before throwing, so
            // nothing is left half-connected.
            if (!connecting.AsyncWaitHandle.WaitOne(timeout, true))
            {
                this.socket.Close();
                // time-out
                throw new SocketException((int)SocketError.TimedOut);
            }
            // the connect finished: throws when it failed, such as when the host refused it
            this.socket.EndConnect(connecting);
        }

        // Start receiving
        private void BeginReceive()
        {
            // Call destination RecieveBytes in case of incomming data
            this.socket.BeginReceive(this.receiveMessage, this.bytesReceived, this.receiveMessage.Length - this.bytesReceived, SocketFlags.None, this.ReceiveBytes, null);
        }
        // Listen to socket for incomming messages
        private void ReceiveBytes(IAsyncResult asyncResult)
        {
            try
            {
                int read;
                try
                {
                    // After Close the pending callback still fires. This returns quietly instead
                    // of logging a second disconnect.
                    if (!this.socket.Connected)
                        return;

                    // Throws ObjectDisposedException when the socket was closed between the check
                    // above and this call.
                    read = this.socket.EndReceive(asyncResult);
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                // n byte received is no data
                if (read == 0)
                {
                    // client disconnected
                    Session.AddText(SessionAction.SocketDisconnect, "SocketDisconnect", "");
                    // A clean close is logged with empty text, which tells it apart from the
                    // exception path below, which logs a message.
                    this.socket.Close();
                    return;
                }

                // Logged before bytesReceived moves, so the offset points at the bytes just read.
                Session.AddHex(SessionAction.SocketReceive, "SocketReceive", this.receiveMessage, this.bytesReceived, read);

                this.bytesReceived += read;
                if (this.bytesReceived == this.messageLength)
                {
                    // Message header received
                    if (this.receivingHeader)
                    {
                        // Big-endian payload length, not counting the header itself, e.g. 00 00 01
                        // 2C gives 300. This matches what SendMessage writes.
                        this.messageLength = this.receiveMessage[0] * 256 * 256 * 256 + this.receiveMessage[1] * 256 * 256 + this.receiveMessage[2] * 256 + this.receiveMessage[3];
                        this.receiveMessage = new byte[this.messageLength];
                        this.receivingHeader = false;
                        // The body is read from offset 0 of the new buffer. Execution falls
                        // through to BeginReceive below.
                        this.bytesReceived = 0;
                    }
                    // entire message data is received
                    else
                    {
                        // No further receive is started here after a complete message. The next
                        // one waits for StartReceiving, which resets the buffer to a header.
                        this.opiChannel.ProcessReceivedMessage(this.receiveMessage);
                        return;
                    }
                }

                if (this.socket.Connected)
                {
                    this.BeginReceive();
                }
            }
            // Socket is closed
            catch (Exception ex)
            {
                // Any failure ends up here, including one thrown by ProcessReceivedMessage such as
                // an XML parse error. The connection is then closed.
                Session.AddText(SessionAction.SocketDisconnect, "SocketDisconnect", ex.Message);
                this.Close();
            }
        }

        // Send message
        public void SendMessage(byte[] messageData)
        {
            // attach OPI length to message
            var buffer = new byte[4 + messageData.Length];
            // Writes the payload length big-endian without counting these 4 bytes, e.g. 300 bytes
            // gives 00 00 01 2C.
            buffer[0] = (byte)((messageData.Length / 16777216) % 256);
            buffer[1] = (byte)((messageData.Length / 65536) % 256);
            buffer[2] = (byte)((messageData.Length / 256) % 256);
            buffer[3] = (byte)(messageData.Length % 256);
            Array.Copy(messageData, 0, buffer, 4, messageData.Length);

            // send with OPI lenth to socket
            Session.AddHex(SessionAction.SocketSend, "SocketSend", buffer, 0, buffer.Length);
            this.socket.Send(buffer);
        }

        // close socket
        public void Close()
        {
            if (this.socket != null)
            {
                try
                {
                    // Shutdown throws when the socket is not connected. It is ignored so that
                    // Close still runs.
                    this.socket.Shutdown(SocketShutdown.Both);
                }
                catch
                {
                }

                this.socket.Close();
            }
        }
    }
}
