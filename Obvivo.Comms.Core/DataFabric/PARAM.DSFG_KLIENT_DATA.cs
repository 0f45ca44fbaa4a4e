/*
 * DSFGKLIENTDATA reads and writes its fixed binary record after the part handled by the base
 * class, keeping text fields as raw byte buffers and, for the group names and ZentraleID entries,
 * also as string arrays. Align fixes the length of every buffer and array, and both Deserialize
 * and Serialize call it first because those lengths decide how many bytes are read or written.
 * Deserialize fills the raw buffers and then decodes the string arrays from them; Serialize goes
 * the other way, encoding the strings into the raw buffers just before writing. The field order in
 * the two methods must stay identical.
 */
using System.Diagnostics;
using System.IO;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public partial class DSFGKLIENTDATA : OBJEKTCISLODATA
		{
		    /// <summary>
		    /// Wraps busIdentificationRaw with GetEncoding; the setter passes the existing array to
		    /// StringToArray without reassigning it, so the buffer Align sized is the one that
		    /// receives the text.
		    /// </summary>
		    public string busIdentification
		    {
		        get => GetString(busIdentificationRaw, GetEncoding());
		        set => StringToArray(value, busIdentificationRaw, GetEncoding());
		    }
		
		    //BitControl
		    public Enums.DSFG_Rezim Bit_Rezim
		    {
		        get => (Enums.DSFG_Rezim) EntityFabric.GetBit(BitControl, 7);
		        set => BitControl = (byte) EntityFabric.SetBit(BitControl, 7, (byte) value);
		    }
		
		    public Enums.DSFG_TypPodpisu Bit_TypPodpisu
		    {
		        get => (Enums.DSFG_TypPodpisu) EntityFabric.GetBit(BitControl, 56);
		        set => BitControl = (byte) EntityFabric.SetBit(BitControl, 56, (byte) value);
		    }
		
		    /// <summary>
		    /// Sets the lengths the record needs: 41 bytes for each codeword, 13 for bus
		    /// identification, four instE_addresses chars, two group names with 41-byte raw buffers
		    /// and four ZentraleID entries with 17-byte raw buffers.
		    /// </summary>
		    public void Align()
		    {
		        Codeword1Raw = EntityFabric.Align(Codeword1Raw, 41);
		        Codeword2Raw = EntityFabric.Align(Codeword2Raw, 41);
		
		        busIdentificationRaw = EntityFabric.Align(busIdentificationRaw, 13);
		
		        System.Array.Resize(ref instE_addresses, 4);
		
		        System.Array.Resize(ref archGroupNames, 2);
		        System.Array.Resize(ref archGroupNamesRaw, 2);
		        // Each raw name buffer is one byte longer than the 40 bytes on the wire;
		        // Deserialize reads Length - 1 and Serialize writes 40, so these numbers must
		        // change together.
		        for (var i = 0; i < archGroupNamesRaw.Length; i++)
		        {
		            EntityFabric.Align(ref archGroupNames[i], 40);
		            System.Array.Resize(ref archGroupNamesRaw[i], 41);
		        }
		
		        System.Array.Resize(ref ZentraleID, 4);
		        System.Array.Resize(ref ZentraleIDRaw, 4);
		        // Same pattern as the names: 17-byte buffers carry 16 bytes on the wire.
		        for (var i = 0; i < ZentraleIDRaw.Length; i++)
		        {
		            EntityFabric.Align(ref ZentraleID[i], 16);
		            System.Array.Resize(ref ZentraleIDRaw[i], 17);
		        }
		    }
		
		    public override long Deserialize(MemoryStream memStream)
		    {
		        var binaryReader = new BinaryReader(memStream);
		        // Align runs before reading because every ReadBytes and ReadChars count below is
		        // taken from a current buffer length.
		        Align();
		        base.Deserialize(memStream);
		        BitControl = binaryReader.ReadByte();
		        OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);
		        Codeword1Raw = binaryReader.ReadBytes(Codeword1Raw.Length);
		        Codeword2Raw = binaryReader.ReadBytes(Codeword2Raw.Length);
		        instE_addresses = binaryReader.ReadChars(instE_addresses.Length);
		
		        // Reads one byte fewer than the aligned length, 13 - 1 = 12 bytes, which is
		        // exactly what Serialize writes.
		        busIdentificationRaw = binaryReader.ReadBytes(busIdentificationRaw.Length - 1);
		
		        for (var i = 0; i < archGroupNamesRaw.Length; i++)
		            archGroupNamesRaw[i] = binaryReader.ReadBytes(archGroupNamesRaw[i].Length - 1);
		
		        for (var i = 0; i < ZentraleIDRaw.Length; i++)
		            ZentraleIDRaw[i] = binaryReader.ReadBytes(ZentraleIDRaw[i].Length - 1);
		
		        // Strings are decoded only after all raw buffers are read, so they reflect exactly
		        // the bytes just taken from the stream.
		        archGroupNames = GetString(archGroupNamesRaw, GetEncoding());
		        ZentraleID = GetString(ZentraleIDRaw, GetEncoding());
		
		        // The two 16-bit values follow the 144 bytes of names and IDs (2 × 40 + 4 × 16).
		        CRC_seed = binaryReader.ReadUInt16();
		        GPRS_maxPaketSize = binaryReader.ReadUInt16();
		
		        // The second Align restores the lengths shortened by the Length - 1 reads, so a
		        // later Serialize or Deserialize sees the aligned sizes again.
		        Align();
		        return memStream.Position;
		    }
		
		    public override MemoryStream Serialize(MemoryStream memStream)
		    {
		        var binaryWriter = new BinaryWriter(memStream);
		        Align();
		        base.Serialize(memStream);
		        binaryWriter.Write(BitControl);
		        binaryWriter.Write(OznaceniRaw);
		        binaryWriter.Write(Codeword1Raw);
		        binaryWriter.Write(Codeword2Raw);
		        // Writes exactly four chars, matching the four read with ReadChars.
		        binaryWriter.Write(instE_addresses, 0, 4);
		
		        binaryWriter.Write(busIdentificationRaw, 0, 12);
		
		        // Strings are encoded into the raw buffers here, after Align, so changes made
		        // through archGroupNames and ZentraleID are what reach the output.
		        StringToArray(archGroupNames, archGroupNamesRaw, GetEncoding());
		        StringToArray(ZentraleID, ZentraleIDRaw, GetEncoding());
		
		        // Fixed counts of 40 and 16 bytes per entry keep the record the same size whatever
		        // the strings hold.
		        for (var i = 0; i < archGroupNamesRaw.Length; i++)
		            binaryWriter.Write(archGroupNamesRaw[i], 0, 40);
		        for (var i = 0; i < ZentraleIDRaw.Length; i++)
		            binaryWriter.Write(ZentraleIDRaw[i], 0, 16);
		
		        binaryWriter.Write(CRC_seed);
		        binaryWriter.Write(GPRS_maxPaketSize);
		
		        ZapisDelku(memStream);
		        return memStream;
		    }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private ushort Delkaf = 258;
		}
	}
}
