/*
 * Declares the socket operations the driver's channels use: client use through Connect, ReConnect,
 * Send and Receive, and server use through Bind, Listen and Accept. It also covers timeouts,
 * endpoints and shutdown. The wrapped System.Net.Sockets.Socket is exposed with a setter, so
 * callers can replace it. Extending IDisposable ties its lifetime to Dispose or a using block.
 */
namespace Obvivo.Comms.Driver.Communication
{
    #region Using Directives

    using System;
    using System.Net;
    using System.Net.Sockets;

    #endregion

    /// <summary>
    /// Define methods and properties that are common to all socket implementations. 
    /// </summary>
    public interface ISocket : IDisposable
    {
        #region Fields (1) 

        System.Net.Sockets.Socket Socket { get; set; }
        #endregion Fields 

        #region Properties (7) 

        bool Connected { get; }

        int SendTimeout { get; set; }
        int ReceiveTimeout { get; set; }
        int Available { get; }
        bool NoDelay { get; set; }
        System.Net.EndPoint LocalEndPoint { get; }
        System.Net.EndPoint RemoteEndPoint { get; }

        #endregion Properties 

        #region Methods (10) 

        // Public Methods (10) 

        void Connect(EndPoint endPoint);

        void ReConnect(EndPoint endPoint);

        void Shutdown(System.Net.Sockets.SocketShutdown how);

        void Close();

        int Send(byte[] buffer);

        int Receive(byte[] buffer);

        void ResetSocket();

        void Listen(int backlog);

        /// <summary>
        /// Accept returns the accepted connection as another ISocket, so server-side code keeps
        /// working through this interface.
        /// </summary>
        ISocket Accept();

        void Bind(EndPoint localEndPoint);

        #endregion Methods 




    }
}
