/*
 * Describes a wrapper over System.Net.Sockets.Socket with client, server and transfer operations;
 * Accept returns another ISocket, so accepted connections use the same abstraction, and the raw
 * Socket stays reachable through the Socket property.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Obvivo.Comms.Win.Communication
{
    public interface ISocket : IDisposable
    {
        Socket Socket { get; set; }
        bool Connected { get; }
        int SendTimeout { get; set; }
        int ReceiveTimeout { get; set; }
        int Available { get; }
        bool NoDelay { get; set; }
        EndPoint LocalEndPoint { get; }
        EndPoint RemoteEndPoint { get; }

        void Connect(EndPoint endPoint);
        void Shutdown(SocketShutdown how);
        void Close();
        int Send(byte[] buffer);
        int Receive(byte[] buffer);
        void ResetSocket();
        void Listen(int backlog);
        ISocket Accept();
        void Bind(EndPoint localEndPoint);
    }
}
