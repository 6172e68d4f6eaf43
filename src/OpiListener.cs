/*
 * Listens on one TCP address and keeps only the newest accepted connection. Each completed accept
 * first closes every channel accepted earlier, then wraps the socket in an OpiChannel, hands it to
 * the callback, records it and starts accepting again. Close shuts the channels and the listening
 * socket, which makes the pending accept fail and so stops the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace GaldaRex.MidariaPos
{
    // Accepts incoming connections.
    public class OpiListener
    {
        /// <summary>
        /// Receives each newly accepted channel, which already wraps the accepted socket.
        /// </summary>
        public delegate void IncomingConnection(OpiChannel channel);

        private Socket _socket;
        /// <summary>
        /// Shared between the accept callback thread and callers of Close, so it is always locked.
        /// </summary>
        private List<OpiChannel> _incomingConnections = new List<OpiChannel>();

        private event IncomingConnection OnIncomingConnection;

        /// <summary>
        /// Throws on a null callback before changing any state. Otherwise it closes any earlier
        /// listener and its channels before binding again.
        /// </summary>
        public void StartAccepting(string address, int port, IncomingConnection incomingConnection)
        {
            if (incomingConnection == null)
            {
                throw new ArgumentNullException("incomingConnection");
            }

            this.OnIncomingConnection = incomingConnection;

            this.Close();

            
            // Resolve string address to IP
            IPAddress ipAddress;
            // Only these two exact strings, after trimming, mean all interfaces. Anything else
            // goes through DNS and uses its first address, whose family decides the socket type.
            switch (address.Trim())
            {
                case "0.0.0.0": ipAddress = IPAddress.Any; break;
                case "0::": ipAddress = IPAddress.IPv6Any; break;
                default: ipAddress = Dns.GetHostEntry(address).AddressList[0]; break;
            }
            // Create a connection depending on the ipv address
            this._socket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            this._socket.Bind(new IPEndPoint(ipAddress, port));
            // Allows a backlog of two pending connections.
            this._socket.Listen(2);
            this._socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 1000);

            this.StartAccepting();
        }

        private void StartAccepting()
        {
            // The listening socket is passed as state so the callback ends the accept on the
            // socket that started it.
            this._socket.BeginAccept(this.AcceptSocket, this._socket);
        }

        // close all incoming connections
        public void CloseIncomingConnections()
        {
            // the accept callback runs on another thread than the owner's Close
            lock (this._incomingConnections)
            {
                // loop through all easy ports that are opened
                var copy = this._incomingConnections.ToArray();

                // Iterating over a copy lets channels be removed from the live list inside the
                // loop.
                for (var i = 0; i < copy.Count(); i++)
                {
                    var channel = copy[i];
                    channel.Close();
                    this._incomingConnections.Remove(channel);
                }
            }
        }

        private void AcceptSocket(IAsyncResult asyncResult)
        {
            // Runs before EndAccept, so even a failed accept closes the existing channels.
            this.CloseIncomingConnections();

            Socket acceptedSocket = null;
            // After Close, EndAccept throws and the method returns without accepting again, which
            // ends the loop.
            try
            {
                // called when the remote site has connected to us
                 acceptedSocket = ((Socket)asyncResult.AsyncState).EndAccept(asyncResult);
            }
            catch (Exception)
            {
                // Accept fails, no active connection...
                return;
            }
            Session.AddText(SessionAction.SocketAccept, "SocketAccept", "EFTEngine:" + _socket.LocalEndPoint.ToString());
            // The callback runs before the channel is added to the list.
            var channel = new OpiChannel(OpiChannelType.Device, "ChannelDevice", acceptedSocket);
            // based on OnIncommingConnection inintialized in StartAccepting
            this.OnIncomingConnection(channel);
            // add new channel to the list
            lock (this._incomingConnections)
                this._incomingConnections.Add(channel);
            // Start new listner
            this.StartAccepting();
        }

        // Close listennser
        public void Close()
        {
            CloseIncomingConnections();
            if (this._socket != null)
            {
                if (this._socket.Connected)
                {
                    try
                    {
                        this._socket.Shutdown(SocketShutdown.Both);
                    }
                    catch
                    {
                    }
                }

                this._socket.Close();
                // Setting it to null makes a second Close skip the socket.
                this._socket = null;
            }            
        }


    }
}
