/*
 * Carries the outcome of one read: raw bytes held in a MemoryStream, plus an optional data object,
 * constant parameters, file content, device and error.
 */
using System;
using System.IO;

namespace Obvivo.Comms.Core.Drivers
{
    public struct structReadData
    {
        /// <summary>
        /// The getter copies the stream's contents, or gives null with no stream. The setter wraps
        /// the given array in a new stream.
        /// </summary>
        public byte[] array { get => memoryStream?.ToArray(); set => memoryStream = new MemoryStream(value); }
        public MemoryStream memoryStream;
        public object dataObject;
        public DataFabric.PARAM.SYSTEMDATAKONST constParam;
        public Exception error;
        public DataFabric.ContentDT souborDT;
        public Devices.PelmelioIIDevice device;
        public override string ToString()
        {
            // Gives the error text followed by souborDT's text, or an empty string when both are
            // null.
            return (error != null ? error.ToString() : "") + souborDT?.ToString();
        }
        public void ToStream(byte[] array)
        {
            memoryStream = new MemoryStream(array);
        }
        public void ToStream(MemoryStream stream)
        {
            memoryStream = stream;
        }
    }
}
