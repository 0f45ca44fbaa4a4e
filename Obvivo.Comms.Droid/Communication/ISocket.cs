using System;
using System.Net;
using System.Net.Sockets;

namespace Obvivo.Comms.Droid.Communication
{
	/// <summary>
	/// Rozhraní socketu.
	/// </summary>
	public interface ISocket : IDisposable
	{
        /// <summary>
        /// Socket.
        /// </summary>
        Socket Socket { get; set; }

        /// <summary>
        /// Indikuje zda je socket připojen.
        /// </summary>
        Boolean Connected { get; } 

        /// <summary>
		/// Timeout při odesílání v milisekundách.
		/// </summary>
		Int32 SendTimeout { get; set; }

		/// <summary>
		/// Timeout při přijímání v milisekundách.
		/// </summary>
		Int32 ReceiveTimeout { get; set; }

		/// <summary>
		/// Počet bytů v přijímacím bufferu.
		/// </summary>
		Int32 Available { get; }

		/// <summary>
		/// Zapnutí nebo vypnutí zpoždění.
		/// </summary>
		Boolean NoDelay { get; set; }

		/// <summary>
		/// Vrací EndPoint naší části zásuvky.
		/// </summary>
		EndPoint LocalEndPoint { get; }

		/// <summary>
		/// Vrací EndPoint vzdálené části zásuvky.
		/// </summary>
		EndPoint RemoteEndPoint { get; }



		/// <summary>
		/// Připojí se ke specifikovanému koncovému bodu.
		/// </summary>
		/// <param name="endPoint">Koncový bod.</param>
		/// <exception cref="ArgumentNullException">Chyba pokud je hodnota v endPoint null.</exception>
		void Connect(EndPoint endPoint);

		/// <summary>
		/// Zakáže odesílání, příjímání nebo obojí na objektu Socket.
		/// </summary>
		/// <param name="how">Descriptor zakázaných operací.</param>
		void Shutdown(SocketShutdown how);

		/// <summary>
		/// Uzavře objekt zásuvky a uvolní všechny přidělené prostředky spojené s odkazem.
		/// </summary>
		void Close();

		/// <summary>
		/// Odešle data na připojenou zásuvku.
		/// </summary>
		/// <param name="buffer">Data ke odeslání.</param>
		/// <returns>Počet bytů, které jsou odeslány na straně příjemce.</returns>
		/// <exception cref="ArgumentNullException">Chyba pokud je hodnota v buffer null.</exception>
		Int32 Send(Byte[] buffer);

		/// <summary>
		/// Přijme data od objektu sockeru.
		/// </summary>
		/// <param name="buffer">Data od spojené zásuvky.</param>
		/// <returns>Počet obdržených bytů.</returns>
		/// <exception cref="ArgumentNullException">Chyba pokud je hodnota v buffer null.</exception>
		Int32 Receive(Byte[] buffer);

		/// <summary>
		/// Vytvoří novou instanci socketu.
		/// </summary>
		void ResetSocket();

        /// <summary>
        /// Umístí socket do stavu naslouchu.
        /// </summary>
        /// <param name="backlog">Maximální délka fronty čekajících připojení.</param>
        void Listen(Int32 backlog);

        /// <summary>
        /// Vytvoří novou instanci socketu pro zpracování příchozího požadavku připojení.
        /// </summary>
        /// <returns>Vrací ISocket pro přijato připojení.</returns>
        ISocket Accept();

        /// <summary>
        /// Přidruží socket ke koncovému bodu místní sítě.
        /// </summary>
        /// <param name="localEndPoint">Místní koncový bod.</param>
        void Bind(EndPoint localEndPoint);
	}
}
