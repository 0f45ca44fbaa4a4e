/*
 * Carries a 10 by 13 float table, two float axis tables of 9 and 12 values, a 16-bit CRC and a
 * 7-byte name, packed in that order into 613 bytes. Align forces every array to those sizes, and
 * Deserialize and Serialize both call it first, so their loops always cover the same fixed counts
 * whatever arrays the caller supplied. The kompNameFW string property reads and writes through
 * kompNameFWRaw for XML, while the raw bytes are what goes on the wire.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    [System.Serializable]
    public class KompresibilitaVypocet : EntityFabric
    {
        public float[][] kompTable;
        public float[] flash_interpol_tab_T;
        public float[] flash_interpol_tab_P;
        public ushort kompTableCRC;

        // Kvuli xml serializaci
        public string kompNameFW
        {
            get { return GetString(kompNameFWRaw, null); }
            set { StringToArray(value, kompNameFWRaw, null); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte[] kompNameFWRaw = new byte[7];



        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort delka = 613;
        [System.Xml.Serialization.XmlIgnore]
        public override ushort Delka
        {
            get
            {
                return delka;
            }
            internal set
            {
                delka = value;
            }
        }


        public KompresibilitaVypocet()
        {}
        public KompresibilitaVypocet(System.IO.MemoryStream memStream) : base(memStream, 0)
        {

        }

        public override string ToString()
        {
            // This reads the first and last entries of each flash table, so both tables must
            // already exist and be non-empty, as they are after Align or Deserialize.
            return "KompresNameFW=" + kompNameFW + " FlashTabT min:" + flash_interpol_tab_T[0].ToString() + " max:" +
                flash_interpol_tab_T[flash_interpol_tab_T.Length -1 ].ToString() + " TabP min:" + flash_interpol_tab_P[0].ToString()
                + " max:" + flash_interpol_tab_P[flash_interpol_tab_P.Length - 1].ToString();
        }

        /// <summary>
        /// Vyrovna pole na vychozi velikost
        /// </summary>
        public void Align()
        { 
            // Array.Resize creates the array when it is null, drops entries beyond the new size
            // and fills new slots with zero. For example, a 12-row table loses its last two rows
            // and a 5-element row gains eight zeros.
            System.Array.Resize(ref this.kompTable, 10);
            for (int n = 0; n < kompTable.Length; n++)
            {
                System.Array.Resize(ref kompTable[n], 13);
            }

            System.Array.Resize(ref flash_interpol_tab_T, 9);
            System.Array.Resize(ref flash_interpol_tab_P, 12);
            
            System.Array.Resize(ref kompNameFWRaw, 7);
        }



        public override long Deserialize(System.IO.MemoryStream memStream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = System.DateTime.Now;

            Align();

            for (int m = 0; m < kompTable.Length; m++)
	        {
                for (int n = 0; n < kompTable[m].Length; n++)
	            {
                    kompTable[m][n] = reader.ReadSingle();
	            }
	        }
            for (int n = 0; n < flash_interpol_tab_T.Length; n++)
            {
                flash_interpol_tab_T[n] = reader.ReadSingle();
            }
            for (int n = 0; n < flash_interpol_tab_P.Length; n++)
            {
                flash_interpol_tab_P[n] = reader.ReadSingle();
            }

            kompTableCRC = reader.ReadUInt16();
            // ReadBytes returns fewer than 7 bytes if the stream ends, replacing the array with a
            // shorter one, and the next Align pads it back to 7 with zeros.
            kompNameFWRaw = reader.ReadBytes(kompNameFWRaw.Length);

            return memStream.Position;
        }

        public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memStream);
            StartPosition = memStream.Position;

            // Resizing here changes the caller's arrays, so after Serialize they keep the padded
            // or trimmed sizes.
            Align();

            for (int m = 0; m < kompTable.Length; m++)
            {
                for (int n = 0; n < kompTable[m].Length; n++)
                {
                    writer.Write(kompTable[m][n]);
                }
            }
            for (int n = 0; n < flash_interpol_tab_T.Length; n++)
            {
                writer.Write(flash_interpol_tab_T[n]);
            }
            for (int n = 0; n < flash_interpol_tab_P.Length; n++)
            {
                writer.Write(flash_interpol_tab_P[n]);
            }

            writer.Write(kompTableCRC);
            writer.Write(kompNameFWRaw);

            return memStream;
        }
    }
}
