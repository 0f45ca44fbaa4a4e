/*
 * Decodes and encodes a device status word with an optional three-byte tail of type, number and
 * value. Deserialize reads the word from the first 2 or 4 bytes and the tail from bytes 4 to 6
 * when present, then spreads the word into one boolean property per flag bit. Serialize rebuilds
 * the word from those properties and appends the tail only when it is not all zero. The properties
 * have private setters, so within this class their values come only from Deserialize, which every
 * constructor calls. ToString and StringList render the flags as text, and Attrib looks up type
 * properties with a fallback.
 */
using System;
using System.Linq;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric
{
    public class StatusParam
    {
        /// <summary>
        /// Holds the same array object passed to Deserialize, not a copy, or the 4 or 7 bytes built
        /// by Serialize.
        /// </summary>
        public byte[] StatusRaw = new byte[0];  // celkovy stream vcetne TYP, CIS, HOD

        /// <summary>
        /// A 2- or 3-byte input fills only the low 16 bits. Serialize rebuilds Status from the flag
        /// properties, which cover bits 0 to 21, so bits 22 to 31 are dropped on a round trip.
        /// </summary>
        public uint Status { get; private set; }

        /// <summary>
        /// Taken from bit 1 (0x02). INITARCHIVSTATUSU is read from the same bit, so the two are
        /// always equal after Deserialize.
        /// </summary>
        public bool ZMENYMERENYCHVELICIN { get; private set; }

        public bool PROBIHAAKCE { get; private set; }

        public bool TESTPRISTROJE { get; private set; }

        public bool ZAPISDOFLASH { get; private set; }

        public bool PRISTUPODEPREN { get; private set; }

        public bool INITTABULEKKOMPRES { get; private set; }

        public bool NULOVANISTATUSU { get; private set; }

        public bool INITARCHIVDATOVY { get; private set; }

        public bool INITARCHIVDENNI { get; private set; }

        public bool INITARCHIVMESICNI { get; private set; }

        public bool INITARCHIVFAKTURACNI { get; private set; }

        public bool INITARCHIVRYCHLY1 { get; private set; }

        public bool INITARCHIVRYCHLY2 { get; private set; }

        public bool INITARCHIVBINAR { get; private set; }

        public bool INITARCHIVSTATUSU { get; private set; }

        public bool INITARCHIVSLOZENIPLYNU { get; private set; }

        public bool INITARCHIVNASTAVENI { get; private set; }

        public bool INITARCHIVEXTREMU { get; private set; }

        public bool INITARCHIVSTATISTIK { get; private set; }

        public bool INITARCHIVKOMUNIKACE { get; private set; }

        public bool INITARCHIVVYJIMKA { get; private set; }

        public bool INITARCHIVUNIEVENT { get; private set; }

        public bool INITARCHIVDIAGNOSTIKY { get; private set; }

        public TYP Typ { get; private set; }

        public byte Cislo { get; private set; }

        public byte Hodnota { get; private set; }

        /// <summary>
        /// True only when the status is non-zero, no action is in progress, and some tail byte
        /// differs from its empty value. Example: Status 0x01 with Typ ZADNY, Cislo 0 and Hodnota 5
        /// gives true; adding bit 7 (0x80) makes it false.
        /// </summary>
        public bool CHYBAKONTROLYPARAMETRU
        {
            get
            {
                if (PROBIHAAKCE || Status == 0) return false;
                return (Typ != TYP.ZADNY || Cislo != 0 || Hodnota != 0);
            }
        }

        /// <summary>
        /// A zeroed 7-byte buffer leaves Status at 0 and every flag false.
        /// </summary>
        public StatusParam()
        {
            Deserialize(new byte[7]);
        }

        /// <summary>
        /// Skip and ToArray copy the bytes from offset onward into a new array, so StatusRaw does
        /// not share storage with buildData. An offset that leaves fewer than 2 bytes makes
        /// Deserialize throw.
        /// </summary>
        public StatusParam(byte[] buildData, int offset = 0)
        {
            byte[] data = buildData.Skip(offset).ToArray();
            Deserialize(data);
        }

        /// <summary>
        /// GetBytes yields exactly 4 bytes, so only the status word is set and the tail keeps its
        /// current values.
        /// </summary>
        public StatusParam(uint command)
        {
            Deserialize(BitConverter.GetBytes(command));
        }

        public override string ToString()
        {
            return (PROBIHAAKCE ? "PROBIHAAKCE, " : "") + (PRISTUPODEPREN ? "PRISTUPODEPREN, " : "") +
                (ZAPISDOFLASH ? "ZAPISDOFLASH, " : "") + (TESTPRISTROJE ? "TESTPRISTROJE, " : "") + "[Typ=" + Typ.ToString() + ", Cislo=" +
                Cislo.ToString() + ", Hodnota=" + Hodnota.ToString() + "], " + StringList();
        }

        /// <summary>
        /// Input shorter than 2 bytes throws. With 2 or 3 bytes the word is read as 16 bits, with 4
        /// or more as 32 bits, both in BitConverter byte order. The tail is read only from 7 or
        /// more bytes. Example: {0x80, 0x00} gives Status 0x80, so only PROBIHAAKCE is set.
        /// </summary>
        public void Deserialize(byte[] buildData)
        {
            Status = 0;
            StatusRaw = buildData;

            if (buildData.Length < 2) throw new Exception();

            if (buildData.Length < 4)
                Status = BitConverter.ToUInt16(buildData, 0);
            else
                Status = BitConverter.ToUInt32(buildData, 0);
            if (buildData.Length >= 7)
            {
                Typ = (TYP)buildData[4];
                Cislo = buildData[5];
                Hodnota = buildData[6];
            }

            ZMENYMERENYCHVELICIN = (Status & 0x02) != 0;

            PROBIHAAKCE = (Status & (1 << 7)) != 0;
            TESTPRISTROJE = (Status & (1 << 13)) != 0;
            ZAPISDOFLASH = (Status & (1 << 3)) != 0;
            PRISTUPODEPREN = (Status & (1 << 5)) != 0;
            INITTABULEKKOMPRES = (Status & (1 << 6)) != 0;
            NULOVANISTATUSU = (Status & (1 << 14)) != 0;

            INITARCHIVDATOVY = (Status & (1 << 2)) != 0;
            INITARCHIVDENNI = (Status & (1 << 8)) != 0;
            INITARCHIVMESICNI = (Status & (1 << 9)) != 0;
            INITARCHIVFAKTURACNI = (Status & (1 << 16)) != 0;
            INITARCHIVRYCHLY1 = (Status & (1 << 0)) != 0;
            INITARCHIVRYCHLY2 = (Status & (1 << 15)) != 0;
            INITARCHIVBINAR = (Status & (1 << 4)) != 0;
            INITARCHIVSTATUSU = (Status & (1 << 1)) != 0;
            INITARCHIVSLOZENIPLYNU = (Status & (1 << 17)) != 0;
            INITARCHIVNASTAVENI = (Status & (1 << 11)) != 0;
            INITARCHIVEXTREMU = (Status & (1 << 10)) != 0;
            INITARCHIVSTATISTIK = (Status & (1 << 12)) != 0;
            INITARCHIVKOMUNIKACE = (Status & (1 << 19)) != 0;
            INITARCHIVVYJIMKA = (Status & (1 << 20)) != 0;
            INITARCHIVUNIEVENT = (Status & (1 << 21)) != 0;
            INITARCHIVDIAGNOSTIKY = (Status & (1 << 18)) != 0;
        }

        /// <summary>
        /// Overwrites Status from the properties and replaces StatusRaw with the result. The output
        /// is 4 bytes, or 7 when the tail is not empty; for example, Cislo 3 gives 7 bytes with 3
        /// at index 5.
        /// </summary>
        public byte[] Serialize()
        {
            Status = 0;
            Status |= (uint)(ZMENYMERENYCHVELICIN ? (1 << 1) : 0);

            Status |= (uint)(PROBIHAAKCE ? (1 << 7) : 0);
            Status |= (uint)(TESTPRISTROJE ? (1 << 13) : 0);
            Status |= (uint)(ZAPISDOFLASH ? (1 << 3) : 0);
            Status |= (uint)(PRISTUPODEPREN ? (1 << 5) : 0);
            Status |= (uint)(INITTABULEKKOMPRES ? (1 << 6) : 0);
            Status |= (uint)(NULOVANISTATUSU ? (1 << 14) : 0);

            Status |= (uint)(INITARCHIVDATOVY ? (1 << 2) : 0);
            Status |= (uint)(INITARCHIVDENNI ? (1 << 8) : 0);
            Status |= (uint)(INITARCHIVMESICNI ? (1 << 9) : 0);
            Status |= (uint)(INITARCHIVFAKTURACNI ? (1 << 16) : 0);
            Status |= (uint)(INITARCHIVRYCHLY1 ? (1 << 0) : 0);
            Status |= (uint)(INITARCHIVRYCHLY2 ? (1 << 15) : 0);
            Status |= (uint)(INITARCHIVBINAR ? (1 << 4) : 0);
            Status |= (uint)(INITARCHIVSTATUSU ? (1 << 1) : 0);
            Status |= (uint)(INITARCHIVSLOZENIPLYNU ? (1 << 17) : 0);
            Status |= (uint)(INITARCHIVNASTAVENI ? (1 << 11) : 0);
            Status |= (uint)(INITARCHIVEXTREMU ? (1 << 10) : 0);
            Status |= (uint)(INITARCHIVSTATISTIK ? (1 << 12) : 0);
            Status |= (uint)(INITARCHIVKOMUNIKACE ? (1 << 19) : 0);
            Status |= (uint)(INITARCHIVVYJIMKA ? (1 << 20) : 0);
            Status |= (uint)(INITARCHIVUNIEVENT ? (1 << 21) : 0);
            Status |= (uint)(INITARCHIVDIAGNOSTIKY ? (1 << 18) : 0);
            StatusRaw = BitConverter.GetBytes((UInt32)Status);

            if (Typ != TYP.ZADNY || Cislo != 0 || Hodnota != 0)
            {
                // Array.Resize copies the 4 status bytes into a new 7-byte array before the tail
                // bytes are filled in.
                Array.Resize(ref StatusRaw, 7);
                StatusRaw[4] = (byte)Typ;
                StatusRaw[5] = Cislo;
                StatusRaw[6] = Hodnota;
            }
            return StatusRaw;
        }

        /// <summary>
        /// Appends a space-prefixed tag for each set archive-init flag in a fixed order; the data
        /// and daily flags give " A_ D_". INITARCHIVSTATISTIK and the non-archive flags have no
        /// tag.
        /// </summary>
        public string StringList()
        {
            string s = String.Empty;
            if (INITARCHIVDATOVY) s += " A_";
            if (INITARCHIVBINAR) s += " B_";
            if (INITARCHIVDENNI) s += " D_";
            if (INITARCHIVMESICNI) s += " M_";
            if (INITARCHIVEXTREMU) s += " E_";
            if (INITARCHIVNASTAVENI) s += " S_";
            if (INITARCHIVSTATUSU) s += " St_";
            if (INITARCHIVRYCHLY1) s += " F1_";
            if (INITARCHIVRYCHLY2) s += " F2_";
            if (INITARCHIVFAKTURACNI) s += " I_";
            if (INITARCHIVSLOZENIPLYNU) s += " G_";
            if (INITARCHIVDIAGNOSTIKY) s += " Dg_";
            if (INITARCHIVVYJIMKA) s += " Exc_";
            if (INITARCHIVUNIEVENT) s += " UE_";
            if (INITARCHIVKOMUNIKACE) s += " Comm_";
            return s;
        }

        /// <summary>
        /// Types missing from Constants.VlastnostiTypu fall back to its TYP.ZADNY entry, so the
        /// lookup relies on that entry being present.
        /// </summary>
        public VLASTNOSTITYPU Attrib
        {
            get
            {
                if(Constants.VlastnostiTypu.ContainsKey(Typ))
                    return Constants.VlastnostiTypu[Typ];
                else
                    return Constants.VlastnostiTypu[TYP.ZADNY];
            }
        }
    }
}
