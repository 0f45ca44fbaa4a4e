/*
 * Stores the device's reply to a serial-number write. Build keeps the bytes as Data when the
 * length is anything but one. A one-byte reply throws and leaves Data at its previous value.
 */
using System;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    /// <summary>
    ///完成解析应用程序层中每包协议的数据，包括组包、分析
    /// </summary>
	public class ElgasIIWriteSerialNumber7AResponse : IBuildableObject
    {
        public byte[] Data { get; private set; }

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="buildData">byte[]</param>
        public void Build(byte[] buildData)
        {
            if (buildData.Length == 1)
            {
                throw new Exception();
            }
            else
            {
                Data = buildData;
            }
        }
    }
}
