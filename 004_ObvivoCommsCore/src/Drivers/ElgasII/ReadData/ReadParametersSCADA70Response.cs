/*
 * Drives a paged SCADA parameter read. Query builds the request from the number of items received
 * so far and the packet-size limit given to the constructor. Build feeds each reply into the
 * shared SCADA object, and Percent reports progress from the same object, so calls alternate
 * Query, Build, Query until the head's Finish flag is set.
 */
using System;
using System.Linq;
using System.Text;
using Obvivo.Comms.Core.DataFabric;
using System.IO;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    /// <summary>
    ///完成解析应用程序层中每包协议的数据，包括组包、分析
    /// </summary>
    internal class ReadParametersSCADA70Response : IBuildableObject
    {
        /// <summary>
        /// SCADA
        /// </summary>
        public SCADA scada;

        int maxPaketLength;

        public ReadParametersSCADA70Response(int _MaxPacketLength)
        {
            maxPaketLength = _MaxPacketLength;
            scada = new SCADA();
            scada.Clear();
        }

        public override string ToString()
        {
            return scada.ToString();
        }

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="buildData">byte[]</param>
        public void Build(byte[] buildData)
        {
            // A buffer shorter than the length in the head is silently ignored, leaving scada
            // unchanged.
            if (buildData.Length >= scada.Head.Delka)
            {
                scada.Deserialize(new MemoryStream(buildData), false);
            }
        }

        /// <summary>
        /// 查询字符串
        /// </summary>
        /// <returns>byte[]</returns>
        public byte[] Query()
        {
            byte[] str = new byte[4];
            // Only the low two bytes of each int are copied, in machine byte order; on a
            // little-endian host, 3 items and a limit of 200 give 03 00 C8 00.
            Buffer.BlockCopy(BitConverter.GetBytes(scada.Items.Count), 0, str, 0, 2); //idx, len
            Buffer.BlockCopy(BitConverter.GetBytes(maxPaketLength), 0, str, 2, 2);    //len
            return str;
        }

        /// <summary>
        /// Reports 100 once Finish is 1, otherwise the raw item count cast to byte, not a true
        /// percentage.
        /// </summary>
        public byte Percent
        {
            get
            {
                if (scada.Head.Finish == 1)
                {
                    return 100;
                }
                else
                {
                    return (byte)scada.Items.Count;
                }
            }
        }
    }
}
