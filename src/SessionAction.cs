/*
 * Categories of log records: socket events, XML traffic and errors, session info.
 */
namespace GaldaRex.MidariaPos
{
	public enum SessionAction
	{
		None,
		SocketAccept,
		SocketConnect,
		SocketDisconnect,
		SocketSend,
		SocketReceive,
		XmlError,
		XmlRequest,
		XmlResponse,
		SessionInfo,
		SessionError
	}
}
