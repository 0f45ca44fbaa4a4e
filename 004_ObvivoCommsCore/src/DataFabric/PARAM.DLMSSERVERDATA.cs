/*
 * Holds the public fields of a parameter record derived from OBJEKTCISLODATA: a ushort threshold,
 * a control byte, two structured settings and a four-slot push-setup array. Delka reports the
 * record length, which is 53 unless it is set internally. nonDLMS_deviation reads and writes one
 * flag inside the BitControlDLMS byte.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    using System.Diagnostics;
    using System.IO;
    using System.Xml.Serialization;

    public partial class PARAM
    {
        public partial class DLMSSERVERDATA : OBJEKTCISLODATA
        {
            public ushort orphanedThreshold;

            public byte BitControlDLMS;

            public T_IM_assocLockSetup IM_assocLockSetup;

            public T_frameCounterThresholds frameCounterThresholds;

            /// <summary>
            /// The array is created with four slots, and every element starts as null until code
            /// elsewhere assigns it.
            /// </summary>
            public T_pushSetupData[] pushSetupData = new T_pushSetupData[4];

            /// <summary>
            /// XmlIgnore leaves this byte out of XML output, while the public fields above are
            /// written.
            /// </summary>
            [XmlIgnore]
            public byte BitControl;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private ushort _delka = 53;

            public DLMSSERVERDATA()
            {
            }

            public DLMSSERVERDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
            }

            /// <summary>
            /// The setter is internal, so code outside this assembly can only read the length.
            /// </summary>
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
            /// Uses the bit selected by mask 1 in BitControlDLMS; the setter stores the byte that
            /// SetBool returns.
            /// </summary>
            public bool nonDLMS_deviation
            {
                get
                {
                    var flag_u = EntityFabric.GetBool(BitControlDLMS, 1);
                    return flag_u;
                }
                set
                {
                    BitControlDLMS = EntityFabric.SetBool(BitControlDLMS, 1, value);
                }
            }
        }
    }
}
