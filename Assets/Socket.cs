/*
 * Wraps a System.Net.Sockets.Socket and exposes only its Blocking flag, Send and Receive, each of
 * which forwards straight to the wrapped socket.
 */
using System.Net.Sockets;

public class Socket
{
    readonly System.Net.Sockets.Socket _baseSocket;

    public Socket(System.Net.Sockets.Socket baseSocket) { _baseSocket = baseSocket; }

    public bool Blocking
    {
        get { return _baseSocket.Blocking; }
        set { _baseSocket.Blocking = value; }
    }

    /// <summary>
    /// Both Send overloads pass SocketFlags.None and return the byte count the wrapped socket
    /// reports.
    /// </summary>
    public int Send(byte[] buffer, int size) { return _baseSocket.Send(buffer, size, SocketFlags.None); }

    public int Send(byte[] buffer, int offset, int size) { return _baseSocket.Send(buffer, offset, size, SocketFlags.None); }

    public int Receive(byte[] byteBuffer) { return _baseSocket.Receive(byteBuffer); }
}
