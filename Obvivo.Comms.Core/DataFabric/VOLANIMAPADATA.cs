using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Slouži k popisu mapy jednoho volání s jedním bytem pro sčítání. hlavní objekt
        /// </summary>
        public class VOLANIMAPADATA : OBJEKTCISLODATA
        {
            /// <summary>
            /// Bitové nastavení jednoho volání
            /// </summary>
            [XmlIgnoreAttribute]
            public byte BitControlVolani;
            /// <summary>
            /// Délka
            /// </summary>
            [XmlIgnoreAttribute]
            public override ushort Delka { get; internal set; } = 14;
            /// <summary>
            /// Konstruktor
            /// </summary>
            public VOLANIMAPADATA() { }
            /// <summary>
            /// Konstruktor
            /// </summary>
            public VOLANIMAPADATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }

            /// <summary>
            /// Vrací / nastavuje počet údajů v mapaHodnot.
            /// </summary>
            [XmlIgnoreAttribute]
            public UInt16 PocetPrvkuMapy
            {
                // Reads 0 when the map is null. The setter grows with empty elements or trims from
                // the end.
                get { return (UInt16)(MapaHodnot?.Count ?? 0); }
                set
                {
                    if (MapaHodnot == null) MapaHodnot = new List<VOLANIPRVEKMAPY>();
                    if (value > MapaHodnot.Count)
                    {
                        while ((int)value - MapaHodnot.Count > 0) MapaHodnot.Add(new VOLANIPRVEKMAPY());
                    }
                    // RemoveRange drops the tail so the first value elements are kept.
                    if (value < MapaHodnot.Count) MapaHodnot.RemoveRange(value, MapaHodnot.Count - value);

                }
            }

            /// <summary>
            /// Prvky mapy volání.
            /// </summary>

            public List<VOLANIPRVEKMAPY> MapaHodnot { get; set; }

            /// <summary>
            /// vstup - Načtení ze streamu. Data jsou načtena ze streamu.
            /// </summary>
            /// <param name="memStream">memStream Třída která obsahuje byty,které se maji načíst.</param>
            /// <returns>vrací offset v poli bajtů.</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                // Uses the owning tree for the map elements.
                return Deserialize(memStream, OwnerTreeStructure);
            }
            /// <summary>
            ///  Načtení ze streamu. Data jsou načtena ze streamu.
            ///  <param name="memStream">Třída která obsahuje byty,které se maji načíst.</param>
            /// <param name="treeStructure">Stromová struktura, do které prvky patří.</param>
            /// </summary>
            public long Deserialize(MemoryStream memStream, TreeStructure treeStructure)
            {
                // The element count is read before the elements; setting it resizes MapaHodnot so
                // the loop reads exactly that many. Existing elements are reused and overwritten.
                BinaryReader reader = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                BitControlVolani = reader.ReadByte();
                OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);
                PocetPrvkuMapy = reader.ReadUInt16();
                for (int i = 0; i < MapaHodnot.Count; i++)
                {
                    MapaHodnot[i].Deserialize(memStream, treeStructure, false);
                }
                return memStream.Position;
            }
            /// <summary>
            /// Přenos dat do streamu..
            /// </summary>
            /// <param name="memStream">memStream Třída obsahující byty,které se mají odeslat.</param>
            /// <returns>MemoryStream vrací mapu paměti streamu.</returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // The count is written before the elements, mirroring Deserialize.
                BinaryWriter writer = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                writer.Write(BitControlVolani);
                writer.Write(OznaceniRaw);
                writer.Write(PocetPrvkuMapy);
                // Iterates PocetPrvkuMapy, so a null map writes count 0 and no elements.
                for (int i = 0; i < PocetPrvkuMapy; i++)
                {
                    MapaHodnot[i].Serialize(memStream);
                }
                ZapisDelku(memStream);
                return memStream;
            }

        }
        /// <summary>
        /// Slouží k popisu jednoho jedné položky tvořící mapu jednoho volání, podřízená Volaniamapa
        /// </summary>
        public partial class VOLANIPRVEKMAPY : EntityFabric
        {
            /// <summary>
            /// Délka
            /// </summary>
            [XmlIgnoreAttribute]
            public override ushort Delka { get; internal set; } = 19;

            /// <summary>
            /// Konstruktor
            /// </summary>
            public VOLANIPRVEKMAPY() { Align(); }
            /// <summary>
            /// Konstruktor
            /// </summary>
            public VOLANIPRVEKMAPY(MemoryStream memStream, UInt32 AdresaDatBase = 0) : base(memStream, AdresaDatBase) { }

            /// <summary>
            /// Bitové nastavení jednoho prvku volání (typ prvku a profil).
            /// </summary>
            [XmlIgnoreAttribute]
            public Byte TypPrvku { get; set; }

            /// <summary>
            /// Komunikační kanál prvku.
            /// </summary>
            [XmlIgnoreAttribute]
            public Byte KomunikacniKanal { get; set; }

            /// <summary>
            /// Surová data komunikačního kontaktu.
            /// </summary>
            [XmlIgnoreAttribute]
            public Byte[] KomunikacniKontaktRaw { get; set; }

            /// <summary>
            /// Bity určující typ prvku.
            /// </summary>
            public byte Bit_TypPrvku { get { return (byte)GetBit(TypPrvku, 31); } set { TypPrvku = (byte)SetBit(TypPrvku, 31, value); } }
            /// <summary>
            /// Bity určující profil.
            /// </summary>
            public byte Bit_Profil { get { return (byte)GetBit(TypPrvku, 224); } set { TypPrvku = (byte)SetBit(TypPrvku, 224, value); } }
        }
    }
}
