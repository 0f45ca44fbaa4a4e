/*
 * ENERGIEDATA extends VELICINADIGITDOUBLEDATA with a unit byte, three ADRESATYPCISLO address
 * fields and the label buffer, for a declared record length of 68. Every bulk operation on the
 * addresses, whether converting, replacing, listing, reading or writing, is forwarded to the three
 * fields one after another. Deserialize and Serialize handle the base part first, then the unit,
 * the three addresses and the label, in an order both must keep. GetValueFull reads each value as
 * an 8-byte double with no scaling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public class ENERGIEDATA : VELICINADIGITDOUBLEDATA
        {
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 68;

            public ENERGIEDATA()
            {
            }

            /// <summary>
            /// The stream constructor lets the base constructor run first, then points each of the
            /// three addresses back at this object as its parent.
            /// </summary>
            public ENERGIEDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream,
                parent, treeStructure)
            {
                AdresaDatCitace.RebuildParent(this);
                AdresaDatSpalneTeplo.RebuildParent(this);
                AdresaDatPrepoctu.RebuildParent(this);
            }

            public Enums.UNIT TypJednotky { get; set; }

            public ADRESATYPCISLO AdresaDatCitace;
            public ADRESATYPCISLO AdresaDatSpalneTeplo;
            public ADRESATYPCISLO AdresaDatPrepoctu;

            #region Pretypovani adres OBJEKTDATA do/z ADRESADAT

            /// <summary>
            /// Both conversion directions touch the same three addresses; a new address field has
            /// to be added here as well as in Deserialize, Serialize and AdresaDatList.
            /// </summary>
            public override void AdresaDatDoOBJEKTDATA()
            {
                AdresaDatCitace.AdresaDatDoOBJEKTDATA();
                AdresaDatSpalneTeplo.AdresaDatDoOBJEKTDATA();
                AdresaDatPrepoctu.AdresaDatDoOBJEKTDATA();
            }

            public override void OBJEKTDATADoAdresaDat()
            {
                AdresaDatCitace.OBJEKTDATADoAdresaDat();
                AdresaDatSpalneTeplo.OBJEKTDATADoAdresaDat();
                AdresaDatPrepoctu.OBJEKTDATADoAdresaDat();
            }

            #endregion

            #region Pretypovani TypCislo z/do OBJEKTDATA

            public override void TypCisloDoOBJEKTDATA()
            {
                AdresaDatCitace.TypCisloDoOBJEKTDATA();
                AdresaDatSpalneTeplo.TypCisloDoOBJEKTDATA();
                AdresaDatPrepoctu.TypCisloDoOBJEKTDATA();
            }

            #endregion

            /// <summary>
            /// Passes the same old and new object pair to each of the three addresses.
            /// </summary>
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt,
                OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaDatCitace.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaDatSpalneTeplo.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaDatPrepoctu.Replace(TypCisloObjekt, TypCisloObjektNew);
            }

            /// <summary>
            /// Sets each address's Meno before returning so callers can tell the entries apart; the
            /// list order Citace, Prepoctu, SpalneTeplo differs from the stream order Citace,
            /// SpalneTeplo, Prepoctu, so list position does not match the record layout.
            /// </summary>
            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                AdresaDatCitace.Meno = "AdresaDatCitace";
                AdresaDatPrepoctu.Meno = "AdresaDatPrepoctu";
                AdresaDatSpalneTeplo.Meno = "AdresaDatSpalneTeplo";
                return new List<ADRESATYPCISLO>
                {
                    AdresaDatCitace,
                    AdresaDatPrepoctu,
                    AdresaDatSpalneTeplo
                };
            }


            /// <summary>
            /// Consumes eight bytes per value and returns them as stored.
            /// </summary>
            public override double GetValueFull(BinaryReader reader)
            {
                return reader.ReadDouble();
            }

            public override long Deserialize(MemoryStream memStream)
            {
                var binaryReader = new BinaryReader(memStream);
                // Align runs first, as in the other records, so buffer lengths later used as read
                // counts are already set.
                Align();
                base.Deserialize(memStream);

                // The unit is a single byte cast straight to Enums.UNIT, so an undefined code is
                // kept as an unnamed enum value rather than rejected.
                TypJednotky = (Enums.UNIT) binaryReader.ReadByte();
                // Each address reads its own bytes from the shared stream, so this order must
                // match the one in Serialize.
                AdresaDatCitace.Deserialize(memStream);
                AdresaDatSpalneTeplo.Deserialize(memStream);
                AdresaDatPrepoctu.Deserialize(memStream);
                // In this record the label comes last, after the addresses.
                OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);

                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var binaryWriter = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);

                // Writes the unit back as one byte, mirroring the read.
                binaryWriter.Write((byte) TypJednotky);
                AdresaDatCitace.Serialize(memStream);
                AdresaDatSpalneTeplo.Serialize(memStream);
                AdresaDatPrepoctu.Serialize(memStream);
                binaryWriter.Write(OznaceniRaw);
                ZapisDelku(memStream);
                return memStream;
            }
        }
    }
}
