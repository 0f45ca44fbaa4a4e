/*
 * Holds one parameter group of a device message, chosen by the Type byte, and converts it between
 * bytes and typed objects. Build parses a reply. A two-byte reply gives only Type and a status
 * byte, while a longer one goes to Deserialize, which builds the object matching Type from the
 * stream. Query produces the short request, and Serialize writes Type, a two-byte length that
 * ZapisDelku patches in afterwards, and then the payload. SetObject and GetObject move a typed
 * object in and out of the one field that Type selects, and types 7 and 8 share the modem field.
 */
using System;
using System.IO;
using static Obvivo.Comms.Core.DataFabric.PARAMGROUP;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ReadSkupinaParameters79Response : IBuildableObject
    {
        /// <summary>
        /// Set only by a two-byte reply, and true only when its second byte is 1.
        /// </summary>
        public bool Status;
        public byte Type;
        public byte Id;
        public ConcParam kompres;
        /// <summary>
        /// Key byte for type 4; a two-byte reply also stores its second byte here, so it then
        /// matches the status value.
        /// </summary>
        public byte KeyT;
        public SetpointParam setpoint;
        public CommParamE3 comm;
        public ModemParam modem;
        public RADKYOKENParam okno;

        public ReadSkupinaParameters79Response()
        {
            Clear();
        }

        public ReadSkupinaParameters79Response(byte _type, byte _id, object _obj)
        {
            // Clear runs before SetObject so the fields belonging to other types stay null.
            Clear();

            SetObject(_obj, _type, _id);
        }

        public void Clear()
        {
            Status = false;
            Type = 0;
            Id = 0;

            kompres = null;
            KeyT = 0;
            setpoint = null;
            comm = null;
            modem = null;
            okno = null;
        }

        public override string ToString()
        {
            return Data != null ? Data.ToString() : base.ToString();
        }

        public void Build(byte[] buildData)
        {
            // Input shorter than two bytes is rejected with a plain Exception.
            if(buildData.Length < 2)
            {
                throw new Exception();
            }

            if (buildData.Length == 2)
            {
                Type = buildData[0];
                Status = buildData[1] == 1;
                KeyT = buildData[1];
                return;
            }

            // The stream starts at offset 0, so once Type is read, Deserialize continues from the
            // second byte.
            MemoryStream memStream = new MemoryStream(buildData);
            Type = (byte)memStream.ReadByte();
            Deserialize(memStream);
        }

        /// <summary>
        /// Delka counts every byte from StartPosition to the current position, header included, and
        /// BinaryWriter writes it little-endian into the two bytes after the type byte. For
        /// example, start 0 and position 8 put 8 at offsets 1 and 2, and the position then returns
        /// to 8. Lengths above 65535 are truncated by the ushort cast.
        /// </summary>
        public void ZapisDelku(MemoryStream memStream, long StartPosition = 0)
        {
            ushort Delka = (ushort)(memStream.Position - StartPosition);
            memStream.Position = StartPosition + 1;

            (new BinaryWriter(memStream)).Write(Delka);
            memStream.Position = StartPosition + Delka;
        }

        /// <summary>
        /// The request is the Type byte alone, plus Id for types 5 and 9, so it is one or two bytes
        /// long.
        /// </summary>
        public MemoryStream Query()
        {
            MemoryStream memStream = new MemoryStream();
            memStream.WriteByte(Type);            

            if(Type == 5)
            {
                memStream.WriteByte(Id);
            }
            else if(Type == 9)
            {
                memStream.WriteByte(Id);
            }

            return memStream;
        }

        /// <summary>
        /// Returns the field for the current Type, with type 4 giving KeyT boxed as a byte; any
        /// other type returns null.
        /// </summary>
        public object GetObject()
        {
            switch(Type)
            {
                case 1:
                    return kompres;
                case 4:
                    return KeyT;
                case 5:
                    return setpoint;
                case 6:
                    return comm;
                case 7:
                    return modem;
                case 8:
                    return modem;
                case 9:
                    return okno;
            }

            return null;
        }

        /// <summary>
        /// Type and Id change even when _obj is null. The cast throws if _obj is not the class
        /// expected for _type, and for type 4 it must be a boxed byte. Unknown types store nothing.
        /// </summary>
        public void SetObject(object _obj, byte _type, byte _id)
        {
            Type = _type;
            Id = _id;

            if (_obj == null) return;

            switch(_type)
            {
                case 1:
                    kompres = (ConcParam)_obj;
                    break;
                case 4:
                    KeyT = (byte)_obj;
                    break;
                case 5:
                    setpoint = (SetpointParam)_obj;
                    break;
                case 6:
                    comm = (CommParamE3)_obj;
                    break;
                case 7:
                    modem = (ModemParam)_obj;
                    break;
                case 8:
                    modem = (ModemParam)_obj;
                    break;
                case 9:
                    okno = (RADKYOKENParam)_obj;
                    break;
            }
        }

        /// <summary>
        /// Reads from the stream's current position; an unknown Type reads nothing and returns the
        /// stream as it was.
        /// </summary>
        public MemoryStream Deserialize(MemoryStream memStream)
        {
            switch(Type)
            {
                case 1:
                    kompres = new ConcParam(memStream);
                    break;
                case 4:
                    KeyT = (byte)memStream.ReadByte();
                    break;
                case 5:
                    setpoint = new SetpointParam(memStream);
                    break;
                case 6:
                    comm = new CommParamE3(memStream);
                    break;
                case 7:
                    modem = new ModemParam(memStream);
                    break;
                case 8:
                    modem = new ModemParam(memStream);
                    break;
                case 9:
                    okno = new RADKYOKENParam(memStream);
                    break;
            }

            return memStream;
        }

        public MemoryStream Serialize()
        {
            MemoryStream memStream = new MemoryStream();
            // A new stream starts at 0, so the length written later covers the whole buffer.
            long startStreamPossition = memStream.Position;

            memStream.WriteByte(Type);
            // These two placeholder bytes reserve room for the length that ZapisDelku fills in
            // after the payload.
            memStream.WriteByte(0);
            memStream.WriteByte(0);

            switch(Type)
            {
                case 1:
                    // A null payload object leaves only the three header bytes, so the written
                    // length is 3.
                    if(kompres != null)
                    {
                        kompres.Serialize(memStream);
                    }
                    break;
                case 4:
                    memStream.WriteByte(KeyT);
                    break;
                case 5:
                    if (setpoint != null)
                    {
                        setpoint.Serialize(memStream);
                    }
                    break;
                case 6:
                    if (comm != null)
                    {
                        comm.Serialize(memStream);
                    }
                    break;
                case 7:
                    if (modem != null)
                    {
                        modem.Serialize(memStream);
                    }
                    break;
                case 8:
                    if (modem != null)
                    {
                        modem.Serialize(memStream);
                    }
                    break;
                case 9:
                    if (okno != null)
                    {
                        okno.Serialize(memStream);
                    }
                    break;
            }

            #region Delka

            ZapisDelku(memStream, startStreamPossition);

            #endregion
            #region Klice

            // For type 4 the low length byte is then replaced by KeyT. With KeyT 3, the buffer is
            // [4,4,0,3] after the length step and [4,3,0,3] here, and the position is left at 2
            // rather than at the end.
            if (Type == 4) //naprgnuti zpetneho cisla pri kodovani
            {
                memStream.Position = 0;
                memStream.WriteByte(Type);
                memStream.WriteByte(KeyT);

            }

            #endregion

            return memStream;
        }

        /// <summary>
        /// Read by ToString, which falls back to the base text while this is null.
        /// </summary>
        public byte[] Data { get; private set; }

    }
}
