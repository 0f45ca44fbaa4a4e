/*
 * Keeps a fixed five-entry history of PRVEKDIAGNOSTIKY records. Align makes sure the array has
 * exactly five non-null entries before it is used. Both binary directions handle the five entries
 * in index order. ToString joins the entries with a separator from the string resources.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Xml.Serialization;

    public partial class PARAM
    {
        [Serializable]
        public class DIAG_HISTORIE : EntityFabric
        {
            public const int HLOUBKA_HISTORIEDIAGNOSTIKY = 5;

            public PRVEKDIAGNOSTIKY[] HistZaznam = new PRVEKDIAGNOSTIKY[5];

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private ushort _delka = 40;

            [XmlIgnore]
            public override ushort Delka
            {
                get
                {
                    ushort delka_u = _delka;
                    return delka_u;
                }
                internal set
                {
                    _delka = value;
                }
            }

            /// <summary>
            /// Align fills all five slots, so a new object can be serialized or printed at once.
            /// </summary>
            public DIAG_HISTORIE()
            {
                Align();
            }

            public DIAG_HISTORIE(MemoryStream memStream, uint AdresaDatBase = 0) : base(memStream, AdresaDatBase)
            {
            }

            /// <summary>
            /// A null entry adds an empty string, and the result always contains four separators.
            /// </summary>
            public override string ToString()
            {
                var str_value = HistZaznam[0]?.ToString() + StringResources.Get(2040544476) + HistZaznam[1]?.ToString() + StringResources.Get(2040544476) + HistZaznam[2]?.ToString() + StringResources.Get(2040544476) + HistZaznam[3]?.ToString() + StringResources.Get(2040544476) + HistZaznam[4]?.ToString();
                var str = str_value;
                return str;
            }

            /// <summary>
            /// Array.Resize creates a new array when HistZaznam is null, pads with nulls, or cuts
            /// off entries past index 4. For example, a two-entry array becomes five slots, and
            /// slots 2–4 get default entries.
            /// </summary>
            public void Align()
            {
                var x = HistZaznam?.Length != 5;
                if (x)
                {
                    Array.Resize(ref HistZaznam, 5);
                }

                var y = 0;
                while (y < HistZaznam.Length)
                {
                    var x2 = HistZaznam[y] == null;
                    if (x2)
                    {
                        HistZaznam[y] = new PRVEKDIAGNOSTIKY();
                    }

                    y++;
                }
            }

            /// <summary>
            /// Records the start position and the local read time. Every slot is then replaced by a
            /// new entry read from the stream, so earlier entry objects are dropped.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Align();
                var y = 0;
                while (y < HistZaznam.Length)
                {
                    HistZaznam[y] = new PRVEKDIAGNOSTIKY(memStream);
                    y++;
                }

                var position = memStream.Position;
                return position;
            }

            /// <summary>
            /// Align runs first, so a missing or null slot is written as a default entry instead of
            /// throwing.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                Align();
                var y = 0;
                while (y < HistZaznam.Length)
                {
                    HistZaznam[y].Serialize(memStream);
                    y++;
                }

                return memStream;
            }
        }
    }
}
