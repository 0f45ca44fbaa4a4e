/*
 * Holds one parameter group, chosen by a type byte, for reading and writing. The type byte selects
 * which field carries the data: 0x01 is the ConcParam, 0x04 is the single KeyT byte, 0x05 is the
 * setpoint, 0x06 is the comm block, 0x07 and 0x08 both use modem, and 0x09 is okno. Build parses a
 * reply into that field. Query writes the request header. Serialize writes a type, length and
 * payload frame. GetObject and SetObject move a group in or out as an object. Types 0x02 and 0x03
 * fall through every switch and carry no data.
 */
using System;
using static Obvivo.Comms.Core.DataFabric.PARAMGROUP;
using System.IO;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    /// <summary>
    /// 从上位机读取+写入参数 消息体,IP地址,端口,SIM卡号,域名
    /// </summary>
    internal class ReadSkupinaParameters79Response : IBuildableObject
    {
        public ReadSkupinaParameters79Response()
        {
            this.Clear();
        }

        /// <summary>
        /// Clear runs first so that only the field matching _type is set and the others stay null.
        /// </summary>
        public ReadSkupinaParameters79Response(byte _type, byte _id, object _obj)
        {
            this.Clear();
            SetObject(_obj, _type, _id);
        }

        public void Clear()
        {
            this.Status = false;
            this.Type = 0;
            this.Id = 0;
            this.kompres = null;
            KeyT = 0;
            this.setpoint = null;
            this.comm = null;
            this.modem = null;
            this.okno = null;
        }

        public override string ToString()
        {
            return Data?.ToString() ?? base.ToString();
        }

        //*** platnost zapisu 1- ok, 0 - nepovoleno zápisem, jinak chyba zápisu 
        public bool Status = false;

        public byte Type, Id;    //从0x01~0x09 因此只发送1~9 即可.所有的情况都以0打头:这两个默认的值添加到应用数据的前面

        public ConcParam kompres;//1
        public byte KeyT;//4
        public SetpointParam setpoint;//5
        public CommParamE3 comm;//6
        public ModemParam modem;//7, 8
        public RADKYOKENParam okno;//9

        public byte[] Data { get; private set; }

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="buildData">byte[]</param>
        public void Build(byte[] buildData)
        {
            // A two-byte reply is a short answer of type byte plus status. Its second byte is
            // stored both as the Status flag (true only for 1) and as the raw KeyT value.
            if (buildData.Length < (1 + 1))
            {
                throw new Exception();
            }
            else if (buildData.Length == (1 + 1))//小包数据
            {
                Type = buildData[0];
                Status = buildData[1] == 1;
                KeyT = buildData[1];
            }
            else
            {
                // In a longer reply the first byte is the type, and the rest is parsed by
                // Deserialize according to that type. Id is not read from the reply.
                MemoryStream memStream = new MemoryStream(buildData);
                Type = (byte)memStream.ReadByte();
                Deserialize(memStream);
            }
        }

        /// <summary>
        /// writeDataLength to 1-2 byte
        /// </summary>
        /// <param name="memStream"></param>
        /// <param name="StartPosition"></param>
        public void ZapisDelku(MemoryStream memStream, long StartPosition = 0)//保存数据长度
        {
            // The length counts from StartPosition, so it includes the three-byte header. Example:
            // type 0x06 with a ten-byte body ends at position 13, so the length is 13.
            UInt16 length = (UInt16)(memStream.Position - StartPosition);
            memStream.Position = StartPosition + 1; //下一字节写长度
            // The writer is left undisposed, because disposing a BinaryWriter closes the stream
            // the caller keeps using. BinaryWriter always writes the UInt16 little-endian, so 13
            // becomes 0D 00.
            BinaryWriter a = new BinaryWriter(memStream);
            a.Write(length);

            // Restores the position to the end of the frame so that writing can continue after it.
            memStream.Position = StartPosition + length;
        }

        /// <summary>
        /// 参数部分数据
        /// </summary>
        /// <returns>MemoryStream</returns>
        public MemoryStream Query()
        {
            // Only types 0x05 and 0x09 add the Id index byte. The stream is returned with its
            // position at the end.
            MemoryStream memStream = new MemoryStream();

            memStream.WriteByte(this.Type);
            if (Type == 0x05)
            {
                memStream.WriteByte(Id);//index
            }
            if (Type == 0x09)
            {
                memStream.WriteByte(Id);//index
            }

            return memStream;
        }

        /// <summary>
        /// Types 0x07 and 0x08 both return the same modem field. KeyT comes back boxed as a byte.
        /// </summary>
        public object GetObject()
        {
            switch (Type)
            {
                case 0x01:
                    return kompres;
                case 0x04:
                    return KeyT;
                case 0x05:
                    return setpoint;
                case 0x06:
                    return comm;
                case 0x07:
                    return modem;
                case 0x08:
                    return modem;
                case 0x09:
                    return okno;
                default:
                    return null;
            }
        }

        public void SetObject(object _obj, byte _type, byte _id)
        {
            this.Type = _type;
            this.Id = _id;
            // With a null object only Type and Id change, and every field keeps its earlier value.
            // A mismatched object throws InvalidCastException. For 0x04 the object must be a boxed
            // byte, because a boxed int fails to unbox.
            if (_obj != null)
            {
                switch (_type)
                {
                    case 0x01:
                        kompres = (ConcParam)_obj;
                        break;
                    case 0x04:
                        KeyT = (byte)_obj;
                        break;
                    case 0x05:
                        setpoint = (SetpointParam)_obj;
                        break;
                    case 0x06:
                        comm = (CommParamE3)_obj;
                        break;
                    case 0x07:
                        modem = (ModemParam)_obj;
                        break;
                    case 0x08:
                        modem = (ModemParam)_obj;
                        break;
                    case 0x09:
                        okno = (RADKYOKENParam)_obj;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="memStream">MemoryStream</param>
        /// <returns>MemoryStream</returns>
        public MemoryStream Deserialize(MemoryStream memStream)
        {
            // Type must already be set, because it decides which constructor consumes the stream.
            // An unknown type reads nothing, and the stream is returned where it was.
            switch (Type)
            {
                case 0x01:
                    kompres = new ConcParam(memStream); break;
                case 0x04:
                    KeyT = (byte)memStream.ReadByte(); break;
                case 0x05:
                    setpoint = new SetpointParam(memStream); break;
                case 0x06:
                    comm = new CommParamE3(memStream); break;
                case 0x07:
                    modem = new ModemParam(memStream); break;
                case 0x08:
                    modem = new ModemParam(memStream); break;
                case 0x09:
                    okno = new RADKYOKENParam(memStream); break;
                default:
                    break;
            }

            return memStream;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns>MemoryStream</returns>
        public MemoryStream Serialize()
        {
            // The frame is the type byte, two placeholder length bytes and the payload. A null
            // group object writes no payload, so the frame is only three bytes.
            MemoryStream memStream = new MemoryStream();

            long lenPos = memStream.Position;
            memStream.WriteByte(this.Type);
            memStream.WriteByte(0);
            memStream.WriteByte(0);

            switch (Type)
            {
                case 0x01: kompres?.Serialize(memStream); break;
                case 0x04: memStream.WriteByte(KeyT); break;
                case 0x05: setpoint?.Serialize(memStream); break;
                case 0x06: comm?.Serialize(memStream); break;
                case 0x07: modem?.Serialize(memStream); break;
                case 0x08: modem?.Serialize(memStream); break;
                case 0x09: okno?.Serialize(memStream); break;
                default:
                    break;
            }
            // Patches the placeholder bytes with the total frame length and leaves the position at
            // the frame's end.
            ZapisDelku(memStream, lenPos);

            // Type 0x04 is then overwritten into a short form. Example: KeyT 7 first gives 04 04
            // 00 07, and after this step it is 04 07 00 07. The position is left at 2 rather than
            // at the end, so callers should use ToArray or reset it.
            if (Type == 0x04)
            {
                memStream.Position = 0;
                memStream.WriteByte(this.Type);
                memStream.WriteByte(KeyT);
            }
            return memStream;
        }
    }
}
