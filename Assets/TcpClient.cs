using System.Net.Sockets;

/// <summary>
/// Represents TCP client
/// Inherits from the System.Net.Sockets.TcpClient but the socket will be represented by the Socket wrapper class
/// </summary>
public class TcpClient : System.Net.Sockets.TcpClient
{
    private Socket _client;

    public new Socket Client
    {
        get { return _client ?? (_client = new Socket(base.Client)); }
    }
}
