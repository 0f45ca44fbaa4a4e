/*
 * Holds a fixed set of integer, flag, version-number and date fields plus three byte buffers, and
 * turns them into a flat byte array and back. GetBytes and SetBytes walk the fields in the same
 * fixed order, each advancing a shared offset by the field's size, so together they define one
 * layout and must be changed together. The layout is a 144-byte header of numbers and flags, then
 * the 1024-byte and 16384-byte parameter arrays, then the program buffer, 1131664 bytes in all.
 * Init puts the header back to starting values so one instance can be reused.
 */
using System;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.ElgasII
{
    [Serializable]
    public class INFORMACEDOWNLOADU
    {
        /// <summary>
        /// Size of ProgramBuffer in bytes and the starting value Init gives each minimum-address
        /// field; GetBytes() also sizes its scratch array from it.
        /// </summary>
        public const int MAXDELKAPROGRAMU = 1114112;
        public int AdresaDownloadu;
        public int MaxPocetPrenasenychBloku;
        public bool RemoteLoader;
        public bool PrehratParametry;
        public bool NulovatArchivy;
        public bool NulovatStatusovyArchiv;

        /// <summary>
        /// Init sets this and the four TypSW fields to -1, where the other numeric fields start at
        /// 0.
        /// </summary>
        public int TypLoaderu;

        public int MaximalniAdresaBloku;
        public int MinimalniAdresaBloku;

        public int MaximalniAdresaMetrolog;
        public int MinimalniAdresaMetrolog;

        public int MaximalniAdresaAplikacni;
        public int MinimalniAdresaAplikacni;

        public DateTime KdyAktivovat;
        public bool FWproPicoELCOR;
        public bool NahravamMetrologicky;
        public bool JeMetrologSW;

        public int TypSWAplikacniNovy;
        public double VerzeFWAplikacniNovy;
        public ushort CRCAplikacniNovy;

        public int TypSWAplikacniStary;
        public bool JeAplikacniSW;


        public int TypSWMetrologNovy;
        public double VerzeFWMetrologNovy;
        public ushort CRCMetrologNovy;

        public int TypSWMetrologStary;
        public double VerzeFWMetrologStary;


        public double VerzeFWLoaderStary;

        public double DolniMezSWLoader;
        public double HorniMezSWLoader;

        public double DolniMezSWMetrolog;
        public double HorniMezSWMetrolog;

        /// <summary>
        /// Declared as ulong but carried as 4 bytes, like BuildMetrologNovy: GetBytes writes the
        /// first four bytes of BitConverter's 8-byte encoding and SetBytes reads them back with
        /// ToUInt32.
        /// </summary>
        public ulong BuildSWNovy;

        public ulong BuildMetrologNovy;

        /// <summary>
        /// The constructor allocates 1024 and 16384 bytes; SetBytes and GetBytes copy each array's
        /// current Length, so a replacement array of another size shifts every later offset and
        /// must match on both ends.
        /// </summary>
        public byte[] KonstantniParametry;
        public byte[] PromenneParametry;
        /// <summary>
        /// Allocated by the field initializer, before the constructor body runs; it is the last
        /// block in the layout and, at 1114112 bytes, most of it.
        /// </summary>
        public byte[] ProgramBuffer = new byte[MAXDELKAPROGRAMU];

        public INFORMACEDOWNLOADU()
        {
            KonstantniParametry = new byte[1024];
            PromenneParametry = new byte[1024 * 16];
        }

        /// <summary>
        /// Resets fields in place without reallocating; ProgramBuffer keeps its contents, and
        /// PARAM.memset is called over each parameter array's full length.
        /// </summary>
        public void Init()
        {
            AdresaDownloadu = 0;
            MaxPocetPrenasenychBloku = 0;
            RemoteLoader = false;
            PrehratParametry = false;
            NulovatArchivy = false;
            NulovatStatusovyArchiv = false;

            TypLoaderu = -1;

            MaximalniAdresaBloku = 0;
            // Each minimum starts at MAXDELKAPROGRAMU and each maximum at 0, so a freshly reset
            // range has its minimum above its maximum.
            MinimalniAdresaBloku = MAXDELKAPROGRAMU;
            MaximalniAdresaMetrolog = 0;
            MinimalniAdresaMetrolog = MAXDELKAPROGRAMU;
            MaximalniAdresaAplikacni = 0;
            MinimalniAdresaAplikacni = MAXDELKAPROGRAMU;

            // DateTime.MinValue survives the ToBinary/FromBinary round trip the layout uses.
            KdyAktivovat = DateTime.MinValue;
            FWproPicoELCOR = false;
            NahravamMetrologicky = false;
            JeMetrologSW = false;

            TypSWAplikacniNovy = -1;
            VerzeFWAplikacniNovy = 0;
            CRCAplikacniNovy = 0;

            TypSWAplikacniStary = -1;
            JeAplikacniSW = false;


            TypSWMetrologNovy = -1;
            VerzeFWMetrologNovy = 0;
            CRCMetrologNovy = 0;

            TypSWMetrologStary = -1;
            VerzeFWMetrologStary = 0;


            VerzeFWLoaderStary = 0;

            DolniMezSWLoader = 0;
            HorniMezSWLoader = 0;

            DolniMezSWMetrolog = 0;
            HorniMezSWMetrolog = 0;

            BuildSWNovy = 0;

            BuildMetrologNovy = 0;

            PARAM.memset(KonstantniParametry, 0, 0, KonstantniParametry.Length);
            PARAM.memset(PromenneParametry, 0, 0, PromenneParametry.Length);
        }

        /// <summary>
        /// Reads one record from index 0; the final offset is dropped, so any bytes after the
        /// record are ignored.
        /// </summary>
        public void SetBytes(byte[] Buff)
        {
            int offset = 0;
            SetBytes(Buff, ref offset);
        }

        /// <summary>
        /// Fills every field from Buff at offset, in the order GetBytes writes them, and leaves
        /// offset just past the record, 1131664 bytes further with default array sizes. Buff must
        /// be non-null and hold that many bytes from offset, or BitConverter or Buffer.BlockCopy
        /// throws partway, with the fields read so far already changed. Numbers use BitConverter's
        /// host byte order, so both ends need the same one.
        /// </summary>
        public void SetBytes(byte[] Buff, ref int offset)
        {
            AdresaDownloadu = BitConverter.ToInt32(Buff, offset);
            offset += sizeof(int);
            MaxPocetPrenasenychBloku = BitConverter.ToInt32(Buff, offset);
            offset += sizeof(int);

            // Any nonzero byte reads as true; GetBytes writes only 1 or 0.
            RemoteLoader = Buff[offset++] > 0;
            PrehratParametry = Buff[offset++] > 0;
            NulovatArchivy = Buff[offset++] > 0;
            NulovatStatusovyArchiv = Buff[offset++] > 0;

            TypLoaderu = BitConverter.ToInt32(Buff, offset);
            offset += sizeof(int);

            MaximalniAdresaBloku = BitConverter.ToInt32(Buff, offset);
            offset += sizeof(int);
            MinimalniAdresaBloku = BitConverter.ToInt32(Buff, offset);
            offset += sizeof(int);

            MaximalniAdresaMetrolog = BitConverter.ToInt32(Buff, offset);
            offset += sizeof(int);
            MinimalniAdresaMetrolog = BitConverter.ToInt32(Buff, offset);
            offset += sizeof(int);

            MaximalniAdresaAplikacni = BitConverter.ToInt32(Buff, offset);
            offset += sizeof(int);
            MinimalniAdresaAplikacni = BitConverter.ToInt32(Buff, offset);
            offset += sizeof(int);

            // FromBinary restores both ticks and DateTimeKind from the long that ToBinary wrote.
            KdyAktivovat = DateTime.FromBinary(BitConverter.ToInt64(Buff, offset));
            offset += sizeof(long);
            FWproPicoELCOR = Buff[offset++] > 0;
            NahravamMetrologicky = Buff[offset++] > 0;
            JeMetrologSW = Buff[offset++] > 0;

            TypSWAplikacniNovy = BitConverter.ToInt32(Buff, offset);
            offset += sizeof(int);
            VerzeFWAplikacniNovy = BitConverter.ToDouble(Buff, offset);
            offset += sizeof(double);
            CRCAplikacniNovy = BitConverter.ToUInt16(Buff, offset);
            offset += sizeof(ushort);

            TypSWAplikacniStary = BitConverter.ToInt32(Buff, offset);
            offset += sizeof(int);
            JeAplikacniSW = Buff[offset++] > 0;


            TypSWMetrologNovy = BitConverter.ToInt32(Buff, offset);
            offset += sizeof(int);
            VerzeFWMetrologNovy = BitConverter.ToDouble(Buff, offset);
            offset += sizeof(double);
            CRCMetrologNovy = BitConverter.ToUInt16(Buff, offset);
            offset += sizeof(ushort);

            TypSWMetrologStary = BitConverter.ToInt32(Buff, offset);
            offset += sizeof(int);
            VerzeFWMetrologStary = BitConverter.ToDouble(Buff, offset);
            offset += sizeof(double);

            VerzeFWLoaderStary = BitConverter.ToDouble(Buff, offset);
            offset += sizeof(double);

            DolniMezSWLoader = BitConverter.ToDouble(Buff, offset);
            offset += sizeof(double);
            HorniMezSWLoader = BitConverter.ToDouble(Buff, offset);
            offset += sizeof(double);

            DolniMezSWMetrolog = BitConverter.ToDouble(Buff, offset);
            offset += sizeof(double);
            HorniMezSWMetrolog = BitConverter.ToDouble(Buff, offset);
            offset += sizeof(double);

            BuildSWNovy = BitConverter.ToUInt32(Buff, offset);
            offset += sizeof(uint);

            BuildMetrologNovy = BitConverter.ToUInt32(Buff, offset);
            offset += sizeof(uint);

            // The three buffers are copied into the instance's existing arrays, so the caller's
            // Buff is not referenced after the call.
            Buffer.BlockCopy(Buff, offset, KonstantniParametry, 0, KonstantniParametry.Length);
            offset += KonstantniParametry.Length;

            Buffer.BlockCopy(Buff, offset, PromenneParametry, 0, PromenneParametry.Length);
            offset += PromenneParametry.Length;

            Buffer.BlockCopy(Buff, offset, ProgramBuffer, 0, ProgramBuffer.Length);
            offset += ProgramBuffer.Length;
        }

        /// <summary>
        /// Writes the layout SetBytes reads, starting at offset and leaving offset at the record's
        /// end. With default array sizes the header ends at offset +144, the parameter arrays at
        /// +17552 and the program buffer at +1131664. Buff must have room for all of it, or
        /// Buffer.BlockCopy throws.
        /// </summary>
        public void GetBytes(byte[] Buff, ref int offset)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(AdresaDownloadu), 0, Buff, offset, sizeof(int));
            offset += sizeof(int);
            Buffer.BlockCopy(BitConverter.GetBytes(MaxPocetPrenasenychBloku), 0, Buff, offset, sizeof(int));
            offset += sizeof(int);

            // Flags go out as single bytes, 1 for true and 0 for false.
            Buff[offset++] = (byte)(RemoteLoader ? 1 : 0);
            Buff[offset++] = (byte)(PrehratParametry ? 1 : 0);
            Buff[offset++] = (byte)(NulovatArchivy ? 1 : 0);
            Buff[offset++] = (byte)(NulovatStatusovyArchiv ? 1 : 0);

            Buffer.BlockCopy(BitConverter.GetBytes(TypLoaderu), 0, Buff, offset, sizeof(int));
            offset += sizeof(int);

            Buffer.BlockCopy(BitConverter.GetBytes(MaximalniAdresaBloku), 0, Buff, offset, sizeof(int));
            offset += sizeof(int);
            Buffer.BlockCopy(BitConverter.GetBytes(MinimalniAdresaBloku), 0, Buff, offset, sizeof(int));
            offset += sizeof(int);

            Buffer.BlockCopy(BitConverter.GetBytes(MaximalniAdresaMetrolog), 0, Buff, offset, sizeof(int));
            offset += sizeof(int);
            Buffer.BlockCopy(BitConverter.GetBytes(MinimalniAdresaMetrolog), 0, Buff, offset, sizeof(int));
            offset += sizeof(int);

            Buffer.BlockCopy(BitConverter.GetBytes(MaximalniAdresaAplikacni), 0, Buff, offset, sizeof(int));
            offset += sizeof(int);
            Buffer.BlockCopy(BitConverter.GetBytes(MinimalniAdresaAplikacni), 0, Buff, offset, sizeof(int));
            offset += sizeof(int);

            // ToBinary packs ticks and DateTimeKind into one long.
            Buffer.BlockCopy(BitConverter.GetBytes(KdyAktivovat.ToBinary()), 0, Buff, offset, sizeof(long));
            offset += sizeof(long);
            Buff[offset++] = (byte)(FWproPicoELCOR ? 1 : 0);
            Buff[offset++] = (byte)(NahravamMetrologicky ? 1 : 0);
            Buff[offset++] = (byte)(JeMetrologSW ? 1 : 0);

            Buffer.BlockCopy(BitConverter.GetBytes(TypSWAplikacniNovy), 0, Buff, offset, sizeof(int));
            offset += sizeof(int);
            Buffer.BlockCopy(BitConverter.GetBytes(VerzeFWAplikacniNovy), 0, Buff, offset, sizeof(double));
            offset += sizeof(double);
            Buffer.BlockCopy(BitConverter.GetBytes(CRCAplikacniNovy), 0, Buff, offset, sizeof(ushort));
            offset += sizeof(ushort);

            Buffer.BlockCopy(BitConverter.GetBytes(TypSWAplikacniStary), 0, Buff, offset, sizeof(int));
            offset += sizeof(int);
            Buff[offset++] = (byte)(JeAplikacniSW ? 1 : 0);

            Buffer.BlockCopy(BitConverter.GetBytes(TypSWMetrologNovy), 0, Buff, offset, sizeof(int));
            offset += sizeof(int);
            Buffer.BlockCopy(BitConverter.GetBytes(VerzeFWMetrologNovy), 0, Buff, offset, sizeof(double));
            offset += sizeof(double);
            Buffer.BlockCopy(BitConverter.GetBytes(CRCMetrologNovy), 0, Buff, offset, sizeof(ushort));
            offset += sizeof(ushort);

            Buffer.BlockCopy(BitConverter.GetBytes(TypSWMetrologStary), 0, Buff, offset, sizeof(int));
            offset += sizeof(int);
            Buffer.BlockCopy(BitConverter.GetBytes(VerzeFWMetrologStary), 0, Buff, offset, sizeof(double));
            offset += sizeof(double);

            Buffer.BlockCopy(BitConverter.GetBytes(VerzeFWLoaderStary), 0, Buff, offset, sizeof(double));
            offset += sizeof(double);

            Buffer.BlockCopy(BitConverter.GetBytes(DolniMezSWLoader), 0, Buff, offset, sizeof(double));
            offset += sizeof(double);
            Buffer.BlockCopy(BitConverter.GetBytes(HorniMezSWLoader), 0, Buff, offset, sizeof(double));
            offset += sizeof(double);

            Buffer.BlockCopy(BitConverter.GetBytes(DolniMezSWMetrolog), 0, Buff, offset, sizeof(double));
            offset += sizeof(double);
            Buffer.BlockCopy(BitConverter.GetBytes(HorniMezSWMetrolog), 0, Buff, offset, sizeof(double));
            offset += sizeof(double);

            Buffer.BlockCopy(BitConverter.GetBytes(BuildSWNovy), 0, Buff, offset, sizeof(uint));
            offset += sizeof(uint);

            Buffer.BlockCopy(BitConverter.GetBytes(BuildMetrologNovy), 0, Buff, offset, sizeof(uint));
            offset += sizeof(uint);

            Buffer.BlockCopy(KonstantniParametry, 0, Buff, offset, KonstantniParametry.Length);
            offset += KonstantniParametry.Length;

            Buffer.BlockCopy(PromenneParametry, 0, Buff, offset, PromenneParametry.Length);
            offset += PromenneParametry.Length;

            Buffer.BlockCopy(ProgramBuffer, 0, Buff, offset, ProgramBuffer.Length);
            offset += ProgramBuffer.Length;
        }

        /// <summary>
        /// Serializes into an oversized scratch array, then trims the result to the bytes actually
        /// written.
        /// </summary>
        public byte[] GetBytes()
        {
            int offset = 0;
            // 1114112 + 20480 = 1134592 bytes, which with default array sizes leaves 2928 bytes
            // spare after the 1131664-byte record; a larger header or larger parameter arrays must
            // still fit here.
            byte[] obj = new byte[MAXDELKAPROGRAMU + 20 * 1024];
            GetBytes(obj, ref offset);
            // offset now equals the record length, so the result is exactly what SetBytes
            // consumes.
            byte[] objRetVal = new byte[offset];
            Buffer.BlockCopy(obj, 0, objRetVal, 0, objRetVal.Length);
            return objRetVal;
        }

    }
}
