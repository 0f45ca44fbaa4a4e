using System.Collections.Generic;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// ArchiveStructure holds the column and row lists (filled by
        /// GenerateColumns and the archive readers), the tree and archive type it was made for, the difference switch and
        /// the column lookup.
        /// </summary>
        public partial class ArchiveStructure
        {
            public List<ArchiveColumn> Columns = new List<ArchiveColumn>();
            public List<ArchiveColumn> SubColumns = new List<ArchiveColumn>();
            public List<ArchiveRow> Rows = new List<ArchiveRow>();
            public List<ArchiveRow> SubRows = new List<ArchiveRow>();
            public TreeStructure treeStructure;
            public Enums.ARCHIVETYPE typArchive;
            public bool WithDifference;

            public ArchiveStructure(TreeStructure treeStructure, Enums.ARCHIVETYPE typArchive, bool WithDifference)
            {
                this.treeStructure = treeStructure;
                this.typArchive = typArchive;
                this.WithDifference = WithDifference;
            }

            /// <summary>
            /// Index of the column with that name in Columns, or -1.
            /// </summary>
            public int FindField(string ColumnName)
            {
                return Columns.FindIndex(c => c.ColumnName == ColumnName);
            }
        }
    }
}
