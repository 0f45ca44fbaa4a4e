/*
 * Extends the base event record's archive-row filling with a totalizer column and, when the
 * software variant is 4 or higher, the type, new value and old value columns.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    using System.Diagnostics;
    public partial class PARAM
    {
        public partial class dlms_uniEventMtrRecord:dlms_uniEventRecord
        {
           public  void FillRow(PARAM.ArchiveStructure.ArchiveRow archiveRow)
            {
                // Runs first, so the columns set below are written after whatever the base call
                // fills.
                base.FillRow(archiveRow);
                archiveRow.Values[7] = totalizerValue;
                // Below variant 4, this method does not write columns 8 to 10.
                if ((int)AHoHASP.HASP.HaspInfo.VariantaSW >= 4)
               {
                   archiveRow.Values[8] = (byte)typeValue;
                   archiveRow.Values[9] = newValue.ToString();
                   archiveRow.Values[10] = oldValue.ToString();
               }
            }

            private byte[] oldValueRaw_ = new byte[8];
            private byte[] newValueRaw_ = new byte[8];
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private ushort Delka_ = 46;
        }
    }
}
