/*
 * Builds one response as a byte buffer: values are appended in call order, ToArray takes the
 * result, and Clear empties it for the next response.
 */
using System.Collections.Generic;

namespace Obvivo.Comms.Core.Drivers
{
    /// <summary>
    /// Manage the data in the current response to Creator
    /// </summary>
    public class CreatorResponseData
    {
        List<byte> mycol = new List<byte>();
        public CreatorResponseData()
        {
        }
        public void Clear()
        {
            mycol.Clear();
        }
        public void Add(byte data08)
        {
            mycol.Add(data08);
        }
        public void Add(ushort data16)
        {
            // BitConverter uses host byte order, little-endian on typical hosts, so 0x1234 appends
            // 0x34 then 0x12.
            mycol.AddRange(System.BitConverter.GetBytes(data16));
        }
        public void Add(uint data32)
        {
            mycol.AddRange(System.BitConverter.GetBytes(data32));
        }
        public void Add08(uint data32)
        {
            mycol.Add((byte)data32);
        }
        public void Add16(uint data32)
        {
            // The cast keeps only the low 16 bits, so 0x12345 appends 0x45, 0x23.
            mycol.AddRange(System.BitConverter.GetBytes((ushort)data32));
        }
        public void Add16(int data32)
        {
            mycol.AddRange(System.BitConverter.GetBytes((ushort)data32));
        }
        public void Add32(uint data32)
        {
            mycol.AddRange(System.BitConverter.GetBytes(data32));
        }
        public byte[] ToArray()
        {
            // Returns a new array, so later Add or Clear calls leave it unchanged.
            return mycol.ToArray();
        }
    }
}
