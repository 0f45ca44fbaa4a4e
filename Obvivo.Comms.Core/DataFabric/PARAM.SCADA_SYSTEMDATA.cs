/*
 * Holds the data shapes a device communication layer passes around. MyProgressChangedEventArgs
 * carries the status of one step: message type, communication error code, optional data stream and
 * user object, plus a readable error text worked out once in its constructor. SCADA_SYSTEMDATA,
 * SCADA_TIMERDATA and SCADA_VYHREVNOSTDATA are fixed-layout binary records, and CTR_PROTOCOL_FRAME
 * and TABLE_FRAME_ELEMENT are fixed-layout frame parts. Each Deserialize and Serialize pair reads
 * and writes the same fields in the same order through BinaryReader and BinaryWriter, which are
 * little-endian. The record types call Align before touching any raw byte array, because reads
 * take their byte counts from the arrays' current lengths. The remaining classes are plain
 * containers, combo-box items and static lookup tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Obvivo.Comms.Core.DataFabric;
public partial class PARAM
{
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/ns-winuser-msg
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeMessage
    {
        /// <summary>
        /// Sequential layout keeps these fields in declaration order when marshalled, so reordering
        /// or inserting a field changes what native code reads at each offset.
        /// </summary>
        public IntPtr handle;
        public uint msg;
        public IntPtr wParam;
        public IntPtr lParam;
        public uint time;
        /// <summary>
        /// Joins all five fields with ", " in declaration order, with pointer-sized values printed
        /// as plain integers.
        /// </summary>
        public override string ToString()
        {
            return handle.ToString() + ", " + msg.ToString() + ", " + wParam.ToString() + ", " + lParam.ToString() + ", " + time.ToString();
        }
    }

    /// <summary>
    /// Event payload for progress and status reports. The readable error text in StringCommError is
    /// derived once, inside the constructors, and is not recomputed if TypeMessage, TypeCommError
    /// or DataObject change later.
    /// </summary>
    public class MyProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Both public constructors pass null here, so Sender stays null unless a caller assigns it
        /// afterwards.
        /// </summary>
        public object Sender;

        public Enums.TYPEMESSAGE TypeMessage;

        public Enums.TYPEERRORCOMMUNICATION TypeCommError;

        /// <summary>
        /// Data <see cref="MemoryStream"/>.
        /// </summary>
        public MemoryStream StreamDat;

        /// <summary>
        /// konvertovaný <see cref="Enums.TYPEERRORCOMMUNICATION"/> do stringu.
        /// <para><i>se nastavuje v konstruktoru.</i></para>
        /// </summary>
        public String StringCommError;

        /// <summary>
        /// User object - <see langword="object"/>
        /// </summary>
        public object DataObject;

        /// <summary>
        /// Gives "TypeMessage, TypeCommError" and, only when StringCommError is non-empty, appends
        /// ", 'text'" with each Environment.NewLine turned into a space, so multi-line error texts
        /// stay on one log line.
        /// </summary>
        public override string ToString()
        {
            return TypeMessage.ToString() + ", " + TypeCommError.ToString() + ( String.IsNullOrEmpty(StringCommError) ? "" : ", '" + StringCommError.Replace(Environment.NewLine, " ") + "'" );
        }

        /// <summary>
        /// Keeps dataObject as given. For error-type messages a string or a non-empty
        /// List&lt;string&gt; in dataObject becomes the error text, and any other object falls back
        /// to the resource text for typeCommError.
        /// </summary>
        public MyProgressChangedEventArgs(Enums.TYPEMESSAGE typeMessage, Enums.TYPEERRORCOMMUNICATION typeCommError, MemoryStream streamDat, object dataObject)
        {
            _MyProgressChangedEventArgs(null, typeMessage, typeCommError, streamDat, dataObject);
        }

        /// <summary>
        /// Passes the resource text for typeCommError as the data object. For error-type messages
        /// that string then becomes StringCommError directly, and for other types it is looked up
        /// again whenever the code is not RC_OK.
        /// </summary>
        public MyProgressChangedEventArgs(Enums.TYPEMESSAGE typeMessage, Enums.TYPEERRORCOMMUNICATION typeCommError)
        {
            _MyProgressChangedEventArgs(null, typeMessage, typeCommError, null, ResourceString.CommError(typeCommError, null));
        }

        /// <summary>
        /// Private initializing Constructor.
        /// </summary>
        /// <param name="sender"></param>
        private void _MyProgressChangedEventArgs(Object sender, Enums.TYPEMESSAGE typeMessage, Enums.TYPEERRORCOMMUNICATION typeCommError, MemoryStream streamDat, object dataObject)
        {
            // Shared initialiser called by both constructors. It stores every argument first, then
            // derives StringCommError from them.
            Sender = sender;
            TypeMessage = typeMessage;
            TypeCommError = typeCommError;
            StreamDat = streamDat;
            DataObject = dataObject;
            // Error, Exception, CommError and CommException messages take their text from the data
            // object. Every other type gets text only when the communication code is not RC_OK, so
            // an ordinary message with RC_OK leaves StringCommError null.
            if ((typeMessage == Enums.TYPEMESSAGE.Error) || (typeMessage == Enums.TYPEMESSAGE.Exception) || (typeMessage == Enums.TYPEMESSAGE.CommError) || (typeMessage == Enums.TYPEMESSAGE.CommException))
            {
                // A string is used as the error text unchanged. A null dataObject fails this test
                // and the list test below, so it reaches the resource lookup.
                if (dataObject is string)
                {
                    StringCommError = (string)dataObject;
                }
                else if (dataObject is List<string> && ((List<string>)dataObject).Count > 0)
                {
                    // Only the first line of a list is kept. For new
                    // List<string>{"timeout","retry"} the text becomes "timeout", and an empty
                    // list falls through to the resource lookup.
                    StringCommError = ((List<string>)dataObject)[0];
                } 
                else if (String.IsNullOrEmpty(StringCommError))
                {
                    // StringCommError has not been assigned yet during construction, so this
                    // branch is taken for every other data object. An Exception is passed on to
                    // the lookup; any other type arrives there as null.
                    StringCommError = ResourceString.CommError(typeCommError, dataObject as Exception);
                }
            }
            else if (typeCommError != Enums.TYPEERRORCOMMUNICATION.RC_OK)
            {
                // Here dataObject is not inspected by type; only an Exception instance reaches the
                // lookup, and anything else is passed as null.
                StringCommError = ResourceString.CommError(typeCommError, dataObject as Exception);
            }
        }
    }

    /// <summary>
    /// Callback that receives a progress position as a plain int; nothing here fixes its range.
    /// </summary>
    public delegate void MyProgressBarChange(int position);

    /// <summary>
    /// System-data record for a device. The layout is read and written field by field in a fixed
    /// order, with the nested Chyby record embedded in the middle of the stream.
    /// </summary>
    public class SCADA_SYSTEMDATA : SCADA_item
    {
        /// <summary>
        /// Created with the record, so Deserialize and Serialize can call into it without a null
        /// check; it reads and writes its own part of the same stream.
        /// </summary>
        public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();

        //property field
        public Enums.TYP TypPristroje;
        public uint VyrobniCisloPristroje;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] VerzeSWRaw;
        public byte VerzeProtokolu;
        public byte RegionPouziti;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] NazevStaniceRaw;
        public byte PristupNaData;
        public UInt16 CRCPARAMETRU;
        public byte NejmensiPerioda;
        public UInt16 PeriodaArchivu;
        public float VztaznyTlak;
        public float VztaznaTeplota;
        public byte PrepocetPodleNormy;
        public float CO2;
        public float N2_H2;
        public float SpalneTeplo;
        public float Hutnota;
        public float H2;
        public float H2S;
        public float He;
        public float H2O;
        public float O2;
        public float Ar;
        public float CO;
        public float C1H4;
        public float C2H6;
        public float C3H8;
        public float iC4H10;
        public float nC4H10;
        public float iC5H12;
        public float nC5H12;
        public float C6H14;
        public float C7H16;
        public float C8H18;
        public float C9H20;
        public float C10H22;
        public UInt16 DelkaZaznamuArchivuDat;
        public UInt16 DelkaZaznamuArchivuBin;
        public UInt16 DelkaZaznamuArchivuDen;
        public UInt16 DelkaZaznamuArchivuMesic;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] ModemVytoceniRaw;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] IPAdresaAlarm;
        public UInt16 SWPortAlarm;
        public UInt16 DelkaZaznamuArchivuStatusu;
        public byte TypTlakDefaultJednotka;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] TlakDefaultJednotkaRaw;
        public byte TypTeplotaDefaultJednotka;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] TeplotaDefaultJednotkaRaw;
        public byte TypVyskaDefaultJednotka;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] VyskaDefaultJednotkaRaw;
        public byte TypSpalneTeploDefaultJednotka;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] SpalneTeploDefaultJednotkaRaw;
        public byte RegionDST;
        /// <summary>
        /// Signed, read with ReadSByte and written as sbyte, so negative offsets survive a round
        /// trip.
        /// </summary>
        public sbyte PosunGMT;
        public UInt16 DelkaZaznamuArchivuFakturacni;
        public byte PodminkyProSpalneTeplo;
        public byte VariantaPristroje;
        public byte BitControl0;
        public byte BitControl;
        public sbyte PocetCelychMistObjemPrep;
        public byte PocetBituVlastnostiPristroje;
        /// <summary>
        /// Unlike the other raw arrays this one has no XmlIgnore, so it is included in XML
        /// serialization as a byte array.
        /// </summary>
        public byte[] VlastnostiPristroje;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] VerzeMetrologRaw;
        public UInt16 CRCMetrolog;

        [System.Xml.Serialization.XmlIgnore]
        public override UInt16 Delka { get; internal set; } = 224;
        public SCADA_SYSTEMDATA() { }
        public SCADA_SYSTEMDATA(MemoryStream memStream) : base(memStream) { }

        //property implements
        public string VerzeSW
        {
            // Each string property decodes and encodes through its raw array. The setter hands the
            // existing array to StringToArray and never reassigns the field, so the array keeps
            // the size Align or Deserialize last gave it.
            get { return EntityFabric.GetString(VerzeSWRaw); }            
            set { EntityFabric.StringToArray(value, VerzeSWRaw); }
        }
        public string NazevStanice
        {
            get { return EntityFabric.GetString(NazevStaniceRaw); }            
            set { EntityFabric.StringToArray(value, NazevStaniceRaw); }
        }
        public string ModemVytoceni
        {
            get { return EntityFabric.GetString(ModemVytoceniRaw); }            
            set { EntityFabric.StringToArray(value, ModemVytoceniRaw); }
        }
        public string TlakDefaultJednotka
        {
            get { return EntityFabric.GetString(TlakDefaultJednotkaRaw); }            
            set { EntityFabric.StringToArray(value, TlakDefaultJednotkaRaw); }
        }
        public string TeplotaDefaultJednotka
        {
            get { return EntityFabric.GetString(TeplotaDefaultJednotkaRaw); }            
            set { EntityFabric.StringToArray(value, TeplotaDefaultJednotkaRaw); }
        }
        public string VyskaDefaultJednotka
        {
            get { return EntityFabric.GetString(VyskaDefaultJednotkaRaw); }            
            set { EntityFabric.StringToArray(value, VyskaDefaultJednotkaRaw); }
        }
        public string SpalneTeploDefaultJednotka
        {
            get { return EntityFabric.GetString(SpalneTeploDefaultJednotkaRaw); }            
            set { EntityFabric.StringToArray(value, SpalneTeploDefaultJednotkaRaw); }
        }
        public string VerzeMetrolog
        {
            get { return EntityFabric.GetString(VerzeMetrologRaw); }            
            set { EntityFabric.StringToArray(value, VerzeMetrologRaw); }
        }

        public override string ToString()
        {
            // Typ and Cislo come from SCADA_item; Deserialize here assigns Typ but not Cislo.
            return "Typ=" + this.Typ.ToString() + ", Cislo=" + this.Cislo.ToString() + ", Nazev=" + this.NazevStanice;
        }
        /// <summary>
        /// Brings each raw array to the count its field takes in the record. Deserialize and
        /// Serialize both call this first, since the reads use each array's Length and the writes
        /// emit each array whole.
        /// </summary>
        public void Align()
        {
            this.VerzeSWRaw = EntityFabric.Align(VerzeSWRaw, 5);
            this.NazevStaniceRaw = EntityFabric.Align(NazevStaniceRaw, 17);
            this.ModemVytoceniRaw = EntityFabric.Align(ModemVytoceniRaw, 32);
            this.IPAdresaAlarm = EntityFabric.Align(IPAdresaAlarm, 4);
            this.TlakDefaultJednotkaRaw = EntityFabric.Align(TlakDefaultJednotkaRaw, 8);
            this.TeplotaDefaultJednotkaRaw = EntityFabric.Align(TeplotaDefaultJednotkaRaw, 8);
            this.VyskaDefaultJednotkaRaw = EntityFabric.Align(VyskaDefaultJednotkaRaw, 8);
            this.SpalneTeploDefaultJednotkaRaw = EntityFabric.Align(SpalneTeploDefaultJednotkaRaw, 8);
            this.VlastnostiPristroje = EntityFabric.Align(VlastnostiPristroje, 16);
            this.VerzeMetrologRaw = EntityFabric.Align(VerzeMetrologRaw, 5);
        }

        /// <summary>
        /// Reads the record in the same order Serialize writes it. With the Align counts, 147 bytes
        /// precede the embedded Chyby record and 71 bytes follow it. Returns the stream position
        /// just past the last field.
        /// </summary>
        public override Int64 Deserialize(MemoryStream memStream)
        {
            // The reader is left undisposed; disposing it would by default also close memStream,
            // which the caller still uses.
            BinaryReader br = new BinaryReader(memStream);
            this.StartPosition = memStream.Position;
            this.TimeStamp = DateTime.Now;
            // Must run before the ReadBytes calls below, which take their counts from these
            // arrays; a null array would throw on .Length.
            this.Align();

            // Data is taken from the stream before any field is read, while the position still
            // points at the record start.
            this.Data = this.DejData(memStream);
            // Unlike the timer and heating-value records, this method does not call
            // base.Deserialize and reads the length and type bytes itself.
            this.Delka = br.ReadUInt16();
            this.Typ = (Enums.TYP)br.ReadByte();
            this.TypPristroje = (Enums.TYP)br.ReadByte();
            this.VyrobniCisloPristroje = br.ReadUInt32();
            // ReadBytes replaces the aligned array with a new one; at the end of the stream it can
            // return fewer bytes than asked.
            this.VerzeSWRaw = br.ReadBytes(VerzeSWRaw.Length);
            this.VerzeProtokolu = br.ReadByte();
            this.RegionPouziti = br.ReadByte();
            this.NazevStaniceRaw = br.ReadBytes(NazevStaniceRaw.Length);
            this.PristupNaData = br.ReadByte();
            this.CRCPARAMETRU = br.ReadUInt16();
            this.NejmensiPerioda = br.ReadByte();
            this.PeriodaArchivu = br.ReadUInt16();
            this.VztaznyTlak = br.ReadSingle();
            this.VztaznaTeplota = br.ReadSingle();
            this.PrepocetPodleNormy = br.ReadByte();
            this.CO2 = br.ReadSingle();
            this.N2_H2 = br.ReadSingle();
            this.SpalneTeplo = br.ReadSingle();
            this.Hutnota = br.ReadSingle();
            this.H2 = br.ReadSingle();
            this.H2S = br.ReadSingle();
            this.He = br.ReadSingle();
            this.H2O = br.ReadSingle();
            this.O2 = br.ReadSingle();
            this.Ar = br.ReadSingle();
            this.CO = br.ReadSingle();
            this.C1H4 = br.ReadSingle();
            this.C2H6 = br.ReadSingle();
            this.C3H8 = br.ReadSingle();
            this.iC4H10 = br.ReadSingle();
            this.nC4H10 = br.ReadSingle();
            this.iC5H12 = br.ReadSingle();
            this.nC5H12 = br.ReadSingle();
            this.C6H14 = br.ReadSingle();
            this.C7H16 = br.ReadSingle();
            this.C8H18 = br.ReadSingle();
            this.C9H20 = br.ReadSingle();
            this.C10H22 = br.ReadSingle();
            this.DelkaZaznamuArchivuDat = br.ReadUInt16();
            this.DelkaZaznamuArchivuBin = br.ReadUInt16();
            this.DelkaZaznamuArchivuDen = br.ReadUInt16();
            this.DelkaZaznamuArchivuMesic = br.ReadUInt16();
            // Chyby reads from the same stream. BinaryReader consumes only the bytes each call
            // asks for, so reading continues from where Chyby stops.
            this.Chyby.Deserialize(memStream);
            this.DelkaZaznamuArchivuStatusu = br.ReadUInt16();
            this.TypTlakDefaultJednotka = br.ReadByte();
            this.TlakDefaultJednotkaRaw = br.ReadBytes(TlakDefaultJednotkaRaw.Length);
            this.TypTeplotaDefaultJednotka = br.ReadByte();
            this.TeplotaDefaultJednotkaRaw = br.ReadBytes(TeplotaDefaultJednotkaRaw.Length);
            this.TypVyskaDefaultJednotka = br.ReadByte();
            this.VyskaDefaultJednotkaRaw = br.ReadBytes(VyskaDefaultJednotkaRaw.Length);
            this.TypSpalneTeploDefaultJednotka = br.ReadByte();
            this.SpalneTeploDefaultJednotkaRaw = br.ReadBytes(SpalneTeploDefaultJednotkaRaw.Length);
            this.RegionDST = br.ReadByte();
            // ReadSByte keeps the sign, matching the sbyte field.
            this.PosunGMT = br.ReadSByte();
            this.DelkaZaznamuArchivuFakturacni = br.ReadUInt16();
            this.PodminkyProSpalneTeplo = br.ReadByte();
            this.VariantaPristroje = br.ReadByte();
            this.BitControl0 = br.ReadByte();
            this.BitControl = br.ReadByte();
            this.PocetCelychMistObjemPrep = br.ReadSByte();
            this.PocetBituVlastnostiPristroje = br.ReadByte();
            this.VlastnostiPristroje = br.ReadBytes(VlastnostiPristroje.Length);
            this.VerzeMetrologRaw = br.ReadBytes(VerzeMetrologRaw.Length);
            this.CRCMetrolog = br.ReadUInt16();

            // The difference between this and StartPosition is the number of bytes consumed.
            return memStream.Position;
        }
        /// <summary>
        /// Writes the fields in exactly the order Deserialize reads them. Changing either method
        /// without the other breaks round trips.
        /// </summary>
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter bw = new BinaryWriter(memStream);
            // Re-aligns first so each raw array is written at its fixed size, even if it was null
            // or a different length before.
            Align();

            // Writes Delka as stored; it is not recomputed from the bytes that follow.
            bw.Write(this.Delka);
            bw.Write((byte)this.Typ);
            bw.Write((byte)this.TypPristroje);
            bw.Write(this.VyrobniCisloPristroje);
            bw.Write(this.VerzeSWRaw);
            bw.Write(this.VerzeProtokolu);
            bw.Write(this.RegionPouziti);
            bw.Write(this.NazevStaniceRaw);
            bw.Write(this.PristupNaData);
            bw.Write(this.CRCPARAMETRU);
            bw.Write(this.NejmensiPerioda);
            bw.Write(this.PeriodaArchivu);
            bw.Write(this.VztaznyTlak);
            bw.Write(this.VztaznaTeplota);
            bw.Write(this.PrepocetPodleNormy);
            bw.Write(this.CO2);
            bw.Write(this.N2_H2);
            bw.Write(this.SpalneTeplo);
            bw.Write(this.Hutnota);
            bw.Write(this.H2);
            bw.Write(this.H2S);
            bw.Write(this.He);
            bw.Write(this.H2O);
            bw.Write(this.O2);
            bw.Write(this.Ar);
            bw.Write(this.CO);
            bw.Write(this.C1H4);
            bw.Write(this.C2H6);
            bw.Write(this.C3H8);
            bw.Write(this.iC4H10);
            bw.Write(this.nC4H10);
            bw.Write(this.iC5H12);
            bw.Write(this.nC5H12);
            bw.Write(this.C6H14);
            bw.Write(this.C7H16);
            bw.Write(this.C8H18);
            bw.Write(this.C9H20);
            bw.Write(this.C10H22);
            bw.Write(this.DelkaZaznamuArchivuDat);
            bw.Write(this.DelkaZaznamuArchivuBin);
            bw.Write(this.DelkaZaznamuArchivuDen);
            bw.Write(this.DelkaZaznamuArchivuMesic);
            // Chyby writes directly to memStream between the writer's calls; the writer is not
            // flushed here.
            this.Chyby.Serialize(memStream);
            bw.Write(this.DelkaZaznamuArchivuStatusu);
            bw.Write(this.TypTlakDefaultJednotka);
            bw.Write(this.TlakDefaultJednotkaRaw);
            bw.Write(this.TypTeplotaDefaultJednotka);
            bw.Write(this.TeplotaDefaultJednotkaRaw);
            bw.Write(this.TypVyskaDefaultJednotka);
            bw.Write(this.VyskaDefaultJednotkaRaw);
            bw.Write(this.TypSpalneTeploDefaultJednotka);
            bw.Write(this.SpalneTeploDefaultJednotkaRaw);
            bw.Write(this.RegionDST);
            bw.Write(this.PosunGMT);
            bw.Write(this.DelkaZaznamuArchivuFakturacni);
            bw.Write(this.PodminkyProSpalneTeplo);
            bw.Write(this.VariantaPristroje);
            bw.Write(this.BitControl0);
            bw.Write(this.BitControl);
            bw.Write(this.PocetCelychMistObjemPrep);
            bw.Write(this.PocetBituVlastnostiPristroje);
            bw.Write(this.VlastnostiPristroje);
            bw.Write(this.VerzeMetrologRaw);
            bw.Write(this.CRCMetrolog);

            // Returns the same stream, now positioned after the record, so calls can be chained.
            return memStream;
        }
    }

    /// <summary>
    /// Pair of display text and integer value for list controls.
    /// </summary>
    public class MyClassComboItem
    {
        public string DisplayMember { get; set; }
        public int ValueMember { get; set; }

        public MyClassComboItem(string displayResource, string text, int value)
        {
          // When both a resource key and text are given, the text is assigned second and wins;
          // with both null, DisplayMember stays null.
          if (displayResource != null) DisplayMember = ResourceString.GetString(displayResource);
          if (text != null) DisplayMember = text;
          ValueMember = value; 
        }
    }
    /// <summary>
    /// Timer record: the SCADA_item part handled by the base, then 34 bytes of its own fields with
    /// the 23-byte name.
    /// </summary>
    public class SCADA_TIMERDATA : SCADA_item
    {
        public UInt16 IDVDatabazi;
        public UInt16 AdrOkam;
        public UInt16 AdrArchiv;
        public byte BitControl;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] NazevRaw;
        public UInt16 AdrDen;
        public UInt16 AdrMesic;

        [System.Xml.Serialization.XmlIgnore]
        public override UInt16 Delka { get; internal set; } = 39;
        public SCADA_TIMERDATA() { }
        public SCADA_TIMERDATA(MemoryStream memStream) : base(memStream) { }

        //property implements
        public string Nazev
        {
            get { return EntityFabric.GetString(NazevRaw); }            
            set { EntityFabric.StringToArray(value, NazevRaw); }
        }
        
        public override string ToString()
        {
            return "Typ=" + this.Typ.ToString() + ", Cislo=" + this.Cislo.ToString() + ", Nazev=" + this.Nazev;
        }
        public void Align()
        {
            // Only the name array needs a fixed size; the other fields are fixed-width numbers.
            this.NazevRaw = EntityFabric.Align(NazevRaw, 23);
        }

        public override Int64 Deserialize(MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            // Aligns before reading because NazevRaw.Length sets how many name bytes ReadBytes
            // takes.
            Align();

            // The base part comes first in the stream, and its read advances the shared position
            // for the fields below.
            base.Deserialize(memStream);
            this.IDVDatabazi = br.ReadUInt16();
            this.AdrOkam = br.ReadUInt16();
            this.AdrArchiv = br.ReadUInt16();
            this.BitControl = br.ReadByte();
            this.NazevRaw = br.ReadBytes(NazevRaw.Length);
            this.AdrDen = br.ReadUInt16();
            this.AdrMesic = br.ReadUInt16();

            // Returns the position after AdrMesic, the last field of this record.
            return memStream.Position;
        }
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter bw = new BinaryWriter(memStream);
            Align();

            base.Serialize(memStream);
            bw.Write(this.IDVDatabazi);
            bw.Write(this.AdrOkam);
            bw.Write(this.AdrArchiv);
            bw.Write(this.BitControl);
            bw.Write(this.NazevRaw);
            bw.Write(this.AdrDen);
            bw.Write(this.AdrMesic);

            return memStream;
        }
    }
    /// <summary>
    /// Heating-value record: the base part, then 43 bytes of its own fields, with a 23-byte name
    /// followed by 8 bytes of units.
    /// </summary>
    public class SCADA_VYHREVNOSTDATA : SCADA_item
    {
        public UInt16 IDVDatabazi;
        public UInt16 AdrOkam;
        public UInt16 AdrArchiv;
        public byte BitControl;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] NazevRaw;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] JednotkyRaw;
        public UInt16 AdrDen;
        public UInt16 AdrMesic;
        public byte Desetiny;

        [System.Xml.Serialization.XmlIgnore]
        public override UInt16 Delka { get; internal set; } = 59;
        public SCADA_VYHREVNOSTDATA() { }
        public SCADA_VYHREVNOSTDATA(MemoryStream memStream) : base(memStream) { }

        //property implements
        public string Nazev
        {
            get { return EntityFabric.GetString(NazevRaw); }            
            set { EntityFabric.StringToArray(value, NazevRaw); }
        }
        public string Jednotky
        {
            get { return EntityFabric.GetString(JednotkyRaw); }            
            set { EntityFabric.StringToArray(value, JednotkyRaw); }
        }
        
        public override string ToString()
        {
            return "Typ=" + this.Typ.ToString() + ", Cislo=" + this.Cislo.ToString() + ", Nazev=" + this.Nazev + ", Jednotky=" + this.Jednotky;
        }
        public void Align()
        {
            // The order of these two calls does not matter; only the sizes do, and the stream
            // order is set by Deserialize and Serialize.
            this.JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8);
            this.NazevRaw = EntityFabric.Align(NazevRaw, 23);
        }

        public override Int64 Deserialize(MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            Align();

            base.Deserialize(memStream);
            this.IDVDatabazi = br.ReadUInt16();
            this.AdrOkam = br.ReadUInt16();
            this.AdrArchiv = br.ReadUInt16();
            this.BitControl = br.ReadByte();
            // Name bytes come before unit bytes in the stream, and Serialize keeps the same order.
            this.NazevRaw = br.ReadBytes(NazevRaw.Length);
            this.JednotkyRaw = br.ReadBytes(JednotkyRaw.Length);
            this.AdrDen = br.ReadUInt16();
            this.AdrMesic = br.ReadUInt16();
            this.Desetiny = br.ReadByte();

            return memStream.Position;
        }
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter bw = new BinaryWriter(memStream);
            Align();

            // The base part is written before the own fields, mirroring Deserialize.
            base.Serialize(memStream);
            bw.Write(this.IDVDatabazi);
            bw.Write(this.AdrOkam);
            bw.Write(this.AdrArchiv);
            bw.Write(this.BitControl);
            bw.Write(this.NazevRaw);
            bw.Write(this.JednotkyRaw);
            bw.Write(this.AdrDen);
            bw.Write(this.AdrMesic);
            bw.Write(this.Desetiny);

            return memStream;
        }
    }


    /// <summary>
    /// Pairs a 16-bit identifier with a name.
    /// </summary>
    public struct CTR_FUNCTION_STRUCTURE
    {
        // Public Fields
        public UInt16 _id;
        public String _Name;

        // Constructor
        public CTR_FUNCTION_STRUCTURE(UInt16 _id, String _Name)
        {
            this._id = _id;
            this._Name = _Name;
        }

        public override string ToString()
        {
            // Prints the identifier as low byte, then bits 12 to 15, then bits 8 to 11, in hex
            // without leading zeros. For _id = 0x2310 this gives "10.2.3", and 0x0105 gives
            // "5.0.1".
            return String.Format("{0:X}.{1:X}.{2:X}", _id & 0xff, (_id >> 12) & 0xf, (_id >> 8) & 0xf) + ", " + _Name;
        }
    }

    /// <summary>
    /// Plain holder; the constructor copies each argument into the field of the same name.
    /// </summary>
    public class CTR_INFORMATION
    {
        public int MessageIndex;
        public String TelNumber;
        public DateTime TimeStamp;
        public String TimeStampString;
        public byte Function;
        public byte Structure;

        public CTR_INFORMATION(int MessageIndex, String TelNumber, DateTime TimeStamp, String TimeStampString, byte Function, byte Structure)
        {
            this.MessageIndex = MessageIndex;
            this.TelNumber = TelNumber;
            this.TimeStamp = TimeStamp;
            this.TimeStampString = TimeStampString;
            this.Function = Function;
            this.Structure = Structure;
        }        
    }

    /// <summary>
    /// Plain holder of request parameters; the constructor copies each argument without checking
    /// it.
    /// </summary>
    public class CTR_INPUT_PARAMETERS
    {
        public int Command;
        public DateTime Time;
        public int HourQuater;
        public int NumberElements;
        public int GasHour;
        public int Period;
        public int Index;
        public String Kmolt;

        public CTR_INPUT_PARAMETERS(int command, DateTime time, int hourQuater, int numberElements, int gasHour, int period, int index, string kmolt)
        {
            this.Command = command;
            this.Time = time;
            this.HourQuater = hourQuater;
            this.NumberElements = numberElements;
            this.GasHour = gasHour;
            this.Period = period;
            this.Index = index;
            this.Kmolt = kmolt;
        }
    }

    /// <summary>
    /// Describes one data item; the constructor copies every argument unchanged.
    /// </summary>
    public struct CTR_LIST_ITEM
    {
        // Public Fields
        public UInt16 _id;
        public UInt16 _cid;
        public Enums.value_type Type;
        public Enums.UNIT Unit;
        public byte Length;
        public String _Name;
        public String _Label;
        public UInt32 TypHodnot;
        public UInt16 _Tot_id;

        // Constructor
        public CTR_LIST_ITEM(UInt16 _id, UInt16 _cid, Enums.value_type Type, Enums.UNIT Unit, byte Length, String _Name, String _Label, UInt32 TypHodnot, UInt16 _Tot_id)
        {
            this._id = _id;
            this._cid = _cid;
            this.Type = Type;
            this.Unit = Unit;
            this.Length = Length;
            this._Name = _Name;
            this._Label = _Label;
            this.TypHodnot = TypHodnot;
            this._Tot_id = _Tot_id;
        }

        public override string ToString()
        {
            // Uses the same three-part id format as CTR_FUNCTION_STRUCTURE and adds label, name,
            // length and TypHodnot in hex. For _id = 0x2310 and TypHodnot = 255 it begins "10.2.3
            // - " and ends "Typ=FF".
            return String.Format("{0:X}.{1:X}.{2:X}", _id & 0xff, (_id >> 12) & 0xf, (_id >> 8) & 0xf) + " - " + _Label + " (" + _Name + "), Len=" + Length.ToString() + ", Typ=" + TypHodnot.ToString("X");
        }
    }

    /// <summary>
    /// Fixed-size frame. Deserialize reads 6 header bytes, a 128-byte data block, a 4-byte CPA and
    /// a 2-byte CRC, 140 bytes in all.
    /// </summary>
    public class CTR_PROTOCOL_FRAME
    {
        public UInt16 AddressField;  // Address Field
        public byte Profi;
        public byte FunctionCode;    // Function Code
        public byte StructureCode;   // Structure Code
        public byte Chanel;
        public byte[] Data;
        public UInt32 CPA;           // (little endian)
        public UInt16 CRC;           // Cyclic Redundancy Check (little endian)

        // Constructor
        public CTR_PROTOCOL_FRAME(byte[] Buff, int offset)
        {
            // Wraps the whole buffer and starts reading at offset. A buffer with fewer than 140
            // bytes after offset makes one of the fixed-size reads throw EndOfStreamException.
            MemoryStream ms = new MemoryStream(Buff);
            ms.Position = offset;
            this.Deserialize(ms);
        }

        public Int64 Deserialize(MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            this.AddressField = br.ReadUInt16();
            this.Profi = br.ReadByte();
            this.FunctionCode = br.ReadByte();
            this.StructureCode = br.ReadByte();
            this.Chanel = br.ReadByte();
            // The data block length is 134 minus the sizes of CPA and CRC: 134 - 4 - 2 = 128
            // bytes. ReadBytes returns fewer only when the stream ends first.
            this.Data = br.ReadBytes(134 - Marshal.SizeOf(CPA) - Marshal.SizeOf(CRC));
            this.CPA = br.ReadUInt32();
            this.CRC = br.ReadUInt16();

            return memStream.Position;
        }
        public MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter bw = new BinaryWriter(memStream);
            // Writes fields in read order. Data is written at whatever length it has, so only a
            // 128-byte Data array gives back the 140-byte layout that Deserialize reads.
            bw.Write(this.AddressField);
            bw.Write(this.Profi);
            bw.Write(this.FunctionCode);
            bw.Write(this.StructureCode);
            bw.Write(this.Chanel);
            bw.Write(this.Data);
            bw.Write(this.CPA);
            bw.Write(this.CRC);

            return memStream;
        }
    }

    /// <summary>
    /// Four-byte table entry: structure code, 16-bit id and a qualifier byte.
    /// </summary>
    public class TABLE_FRAME_ELEMENT
    {
        public byte struct_code;
        public UInt16 _id;
        public byte _qlf;

        public TABLE_FRAME_ELEMENT()
        {
        }

        public TABLE_FRAME_ELEMENT(byte struct_code, UInt16 _id, byte _qlf)
        {
            this.struct_code = struct_code;
            this._id = _id;
            this._qlf = _qlf;
        }

        public override string ToString()
        {
            // Prints struct_code and _qlf as two hex digits with a 0x prefix and the id in the
            // three-part form, for example "0x0A, id=10.2.3, qlf=0x01".
            return "0x" + struct_code.ToString("X2") + ", id=" + String.Format("{0:X}.{1:X}.{2:X}", _id & 0xff, (_id >> 12) & 0xf, (_id >> 8) & 0xf) + ", qlf=0x" + _qlf.ToString("X2");
        }

        /// <summary>
        /// Reads exactly four bytes in the same order Serialize writes them; the id is
        /// little-endian.
        /// </summary>
        public void Deserialize(MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            this.struct_code = br.ReadByte();
            this._id = br.ReadUInt16();
            this._qlf = br.ReadByte();
        }
        public MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter bw = new BinaryWriter(memStream);
            bw.Write(this.struct_code);
            bw.Write(this._id);
            bw.Write(this._qlf);
            return memStream;
        }
    }

    /// <summary>
    /// Plain holder; CTR_Delka is a byte, so it can express lengths only up to 255.
    /// </summary>
    public class ObalkaCTR_EN
    {
        public int Command;        
        public byte[] CTR_Data;
        public byte CTR_Delka;
    }

    /// <summary>
    /// SMS record. Nothing here keeps Message, MessageData and MessageDataLength in step with each
    /// other.
    /// </summary>
    public class SMSMessage
    {
        /// <summary>
        /// Every instance allocates a 4096-byte buffer up front, whether or not it is used.
        /// </summary>
        public byte[] MessageData = new byte[4096];

        public String Address;
        public String Message;
        public int MessageIndex;
        public int MessageDataLength;
        public String Name;

        public enum SMSStatus
        {
            srUnread,
            srRead,
            ssUnsent,
            ssSent,
            ssAll,
            ssUnknown
        }

        public DataFabric.PARAM.SMSMessage.SMSStatus Status;
        public DateTime TimeStamp;
        public String TimeStampStr;

        public Boolean IsCTR;
        public Boolean ErrorDecrypt;
    }

    // Note, that we are not using properties!!!
    public struct IdUserReq
    {
        /// <summary>
        /// Being a struct, an IdUserReq is copied on assignment and when passed by value. Setting
        /// EventRet on a copy does not change the instance stored elsewhere, for example in a list.
        /// </summary>
        public int Id;
        public object Sender;
        public EventReturn EventRet;
        public UserRequest userReq;
    }

    /// <summary>
    /// Explicit values fix the numbers 0 to 3, so reordering the members does not change any stored
    /// or compared numeric value.
    /// </summary>
    public enum EventReturn
    {
        No = 0,
        Yes = 1,
        StillYes = 2,
        StillNo = 3
    }
    /// <summary>
    /// Callback that answers a request described by a MyProgressChangedEventArgs with one of the
    /// EventReturn values.
    /// </summary>
    public delegate EventReturn UserRequest(object sender, MyProgressChangedEventArgs Argumenty);

    /// <summary>
    /// Pairs a display text with an OBJEKTDATA object for list nodes.
    /// </summary>
    public class ListNodeStructure
    {
        // User defined structure for tag in conjuction with nodes
        public OBJEKTDATA Tag { get; set; }
        // Text displayed
        public String Text { get; set; }

        // Constructors
        public ListNodeStructure()
        {
        }
        public ListNodeStructure(string text, OBJEKTDATA tag = null)
        {
          Text = text;
          Tag = tag;
        }
        public String ToString()
        {         
            // With a null Tag the brackets stay empty, giving "text, []".
            return Text + ", [" + (Tag?.ToString()) + "]";
        }
    }

    /// <summary>
    /// A list of nodes with a selection index.
    /// </summary>
    public class ListStructure
    {

        public ListStructure()
        {
        }

        public List<ListNodeStructure> Items = new List<ListNodeStructure>();
        /// <summary>
        /// Starts at 0 even while Items is empty; nothing here keeps it within the range of Items.
        /// </summary>
        public int SelectedIndex = 0;
    }

    /// <summary>
    /// Describes one battery module: id, name, customer text and an info object.
    /// </summary>
    public class VLASTNOSTIBATERII
    {
        public UInt16 moduleID;
        public String moduleName;
        public byte[] customersModRaw;
        public Battery_Info info;
        /// <summary>
        /// Battery IDs that Prepare_Battery_EEPROM matches a table entry by (module battery ID,
        /// battery ID, 28-character SAFT / EVE IDs). The battery tables are not in the repo.
        /// </summary>
        public string moduleBatteryID = "", _batteryId = "", batteryIDsaft = "", batteryIDeve = "";

        public VLASTNOSTIBATERII(UInt16 _moduleID, String _moduleName, Battery_Info _info)
        {
            this.moduleID = _moduleID;
            this.moduleName = _moduleName;
            this.info = _info;
        }
        public string customersMod
        {
            // The setter hands the existing customersModRaw to StringToArray and never assigns it;
            // the constructor does not allocate that array.
            get { return EntityFabric.GetString(customersModRaw); }            
            set { EntityFabric.StringToArray(value, customersModRaw); }
        }

        public string ToString()
        {
            // Prints moduleID as four hex digits, e.g. 0x00A1, then the trimmed name and customer
            // text. moduleName must be non-null here because Trim is called on it.
            return "Module ID=0x" + this.moduleID.ToString("X4") + ", Name='" + this.moduleName.Trim() + "', Customer='"
                    + this.customersMod.Trim() + "', " + this.info.ToString();
        }
    }

  /// <summary>
  /// Static lookup data, built once when the type is first used.
  /// </summary>
  public class KONST
  {
    public KONST()
    {
    }
    /// <summary>
    /// The first entry's text comes from the resource key; the others use literal text. Each item
    /// carries the integer value shown beside it.
    /// </summary>
    public static MyClassComboItem[] TXTPoleCTRTyp =
    {
       new MyClassComboItem(null, ResourceString.GetString("SVyznamPrepinaceZadny"), 0),
       new MyClassComboItem(null, "Events", 86),
       new MyClassComboItem(null, "Array", 81),
       new MyClassComboItem(null, "Trace", 82),
       new MyClassComboItem(null, "Trace_C", 83)
    };
    /// <summary>
    /// Twenty rows of two long values, indexed as [row, 0] and [row, 1]. In every row shown the
    /// first value is not greater than the second.
    /// </summary>
    public static long[,] TableVcPakistan =
    {
            {7692401,       7692401},
            {7692403,       7692489},
            {7692491,       7693252},
            {806905410,     806905410},
            {906908283,     906908283},
            {806902656,     806905255},
            {806905256,     806907055},
            {70001,         70850},
            {804600011,     804601810},
            {906908283,     906908283},
            {909000167,     909001331},
            {1109001480,    1109002375},
            {1109000736,    1109000737},
            {1209001499,    1209001988},
            {1209002761,    1209002763},
            {1209002765,    1209002766},
            {1209002770,    1209002771},
            {1209002773,    1209002773},
            {1209002777,    1209002777},
            {1209002781,    1209002781}
        };
  }
}
