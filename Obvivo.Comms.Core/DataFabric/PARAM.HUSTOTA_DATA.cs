/*
 * HUSTOTADATA is a density quantity record of declared length 47 that adds only a label buffer to
 * what VELICINAJEDNDESETINYDATA reads and writes. Its AbsolutniHustota flag is mask 32 in
 * BitControl. GetValueFull reads one float per value and either returns it as is or scales it with
 * unit and condition tables taken from the owning tree's system data.
 */
using System.IO;
using System;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public class HUSTOTADATA : VELICINAJEDNDESETINYDATA
        {
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka
            {
                get;
                internal set;
            } = 47;

            public HUSTOTADATA()
            {
            }

            public HUSTOTADATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) :
                base(memStream, parent,
                treeStructure)
            {
            }

            public bool AbsolutniHustota
            {
                get => EntityFabric.GetBool(BitControl, 32);
                set => BitControl = EntityFabric.SetBool(BitControl, 32, value);
            }

            public override double GetValueFull(BinaryReader reader)
            {
                // Both branches read one 4-byte float, so the stream advances by the same amount
                // whichever way Umi_ELCOR3 is set.
                if (OwnerTreeStructure.ConstParam.Umi_ELCOR3)
                {
                    return reader.ReadSingle();
                }
                else
                {
                    // Otherwise the float is multiplied by the default unit's factor and by
                    // HustotaVzduchu for the chosen conditions, divided by PrepocetHustotyPlynu
                    // for the same conditions, and rounded to five decimals.
                    return Math.Round(reader.ReadSingle() *
                                      Constants.DigitJednotek[OwnerTreeStructure.SystemData.TypHutnotaDefaultJednotka] *
                                      Constants.HustotaVzduchu[
                                          (int)OwnerTreeStructure.SystemData.PodminkyProHutnotu] /
                                      Constants.PrepocetHustotyPlynu[
                                          (int)OwnerTreeStructure.SystemData.PodminkyProHutnotu], 5);
                }
            }

            public override long Deserialize(MemoryStream memStream)
            {
                var binaryReader = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                // The label follows the base fields directly; Serialize writes it at the same
                // point.
                OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var binaryWriter = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                binaryWriter.Write(OznaceniRaw);
                ZapisDelku(memStream);
                return memStream;
            }
        }
    }
}
