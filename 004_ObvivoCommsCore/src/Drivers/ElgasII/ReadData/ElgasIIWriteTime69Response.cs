/*
 * Turns the reply to a time write into a DATETIMEFabric read from offset zero of the buffer. Build
 * throws for fewer than six bytes, so checkDateTime keeps its previous value unless the reply is
 * long enough.
 */
using System;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    /// <summary>
    ///完成解析应用程序层中每包协议的数据，包括组包、分析
    /// </summary>
	internal class ElgasIIWriteTime69Response : IBuildableObject
    {
        //*** datum a cas aktuální
        public DATETIMEFabric checkDateTime { get; private set; }

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="buildData">byte[]</param>
        public void Build(byte[] buildData)
        {
            if (buildData.Length < 6)
            {
                throw new Exception();
            }
            else
            {
                // The six-byte minimum is the only length check before construction; any stricter
                // length rules lie inside DATETIMEFabric.
                DATETIMEFabric dt = new DATETIMEFabric(buildData, 0);
                checkDateTime = dt;
            }
        }
    }
}
