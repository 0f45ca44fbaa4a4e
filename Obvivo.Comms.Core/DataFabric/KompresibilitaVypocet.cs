/*
 * Carries a computed compressibility table with its temperature and pressure axes, a 16-bit check
 * value and a 7-byte name. Align forces each array to the fixed wire shape before reading or
 * writing. As a result, every read and write moves 10×13 table floats, 9 and 12 axis floats, 2
 * check bytes and 7 name bytes.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    [Serializable]
    public class KompresibilitaVypocet : EntityFabric
    {
        /// <summary>
        /// Jagged table that is 10 rows by 13 floats once Align has run; it is read and written row
        /// by row.
        /// </summary>
        public float[][] kompTable;

        public float[] flash_interpol_tab_T;            // rozmer ==9
        public float[] flash_interpol_tab_P;            // rozmer ==12

        public ushort kompTableCRC;

        [XmlIgnore]
        public byte[] kompNameFWRaw = new byte[7];
        /// <summary>
        /// XML carries this string view, because the raw bytes behind it are marked XmlIgnore.
        /// </summary>
        public string kompNameFW { get { return GetString(kompNameFWRaw); } set { StringToArray(value, kompNameFWRaw); } }

        /// <summary>
        /// 613 = 10×13×4 + 9×4 + 12×4 + 2 + 7 = 520 + 36 + 48 + 2 + 7.
        /// </summary>
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 613;
		public KompresibilitaVypocet()
        {
        }
        public KompresibilitaVypocet(MemoryStream memStream) : base(memStream, 0)
		{
        }
        public override string ToString()
        {
            return "kompNameFW=" + kompNameFW + ", flash_interpol_tab_T=" + flash_interpol_tab_T[0] + "-" + flash_interpol_tab_T[flash_interpol_tab_T.Length - 1]
                + ", flash_interpol_tab_P=" + flash_interpol_tab_P[0] + "-" + flash_interpol_tab_P[flash_interpol_tab_P.Length - 1];
        }
        /// <summary>
        /// Array.Resize creates a zero-filled array from null, pads with zeros when it grows and
        /// drops trailing items when it shrinks. A null or ragged table therefore ends up exactly
        /// 10×13; for example, a 12-row table loses rows 10 and 11.
        /// </summary>
        public void Align()
        {
            Array.Resize<float[]>(ref kompTable, 10);
            for (int i = 0; i < kompTable.Length; i++)
            {
                Array.Resize<float>(ref kompTable[i], 13);
            }

            Array.Resize<float>(ref flash_interpol_tab_T, 9);
            Array.Resize<float>(ref flash_interpol_tab_P, 12);

            Array.Resize<byte>(ref kompNameFWRaw, 7);
        }
        public override long Deserialize(MemoryStream memStream)
		{
			BinaryReader br = new BinaryReader(memStream);
			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;
            // Align runs first so that a fresh object has arrays of the right size to read into.
            Align();
            for (int i = 0; i < kompTable.Length; i++)
            {
                for (int ii = 0; ii < kompTable[i].Length; ii++)
                {
					kompTable[i][ii] = br.ReadSingle();
				}
			}
			for (int i = 0; i < flash_interpol_tab_T.Length; i++)
			{
				flash_interpol_tab_T[i] = br.ReadSingle();
			}
			for (int i = 0; i < flash_interpol_tab_P.Length; i++)
			{
				flash_interpol_tab_P[i] = br.ReadSingle();
			}
			kompTableCRC = br.ReadUInt16();
            // ReadBytes returns fewer than 7 bytes if the stream ends early, whereas ReadSingle
            // throws instead.
            kompNameFWRaw = br.ReadBytes(kompNameFWRaw.Length);
            return memStream.Position;
		}

		public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter bw = new BinaryWriter(memStream);
            StartPosition = memStream.Position;
            // Pads or cuts arrays set from outside, so a table of the wrong shape cannot change
            // the record length.
            Align();
            for (int i = 0; i < kompTable.Length; i++)
            {
                for (int ii = 0; ii < kompTable[i].Length; ii++)
                {
                    bw.Write(kompTable[i][ii]);
                }
            }
            for (int i = 0; i < flash_interpol_tab_T.Length; i++)
            {
                bw.Write(flash_interpol_tab_T[i]);
            }
            for (int i = 0; i < flash_interpol_tab_P.Length; i++)
            {
                bw.Write(flash_interpol_tab_P[i]);
            }
            bw.Write(kompTableCRC);
            bw.Write(kompNameFWRaw);

			return memStream;
        }
    }
}
