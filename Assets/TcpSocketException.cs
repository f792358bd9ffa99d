/*
 * Application exception that carries a message together with an inner exception.
 */
using System;
using System.Net.Sockets;

public class TcpSocketException : ApplicationException
{
    public TcpSocketException(string message, Exception innerEx) : base(message, innerEx) { }
}
