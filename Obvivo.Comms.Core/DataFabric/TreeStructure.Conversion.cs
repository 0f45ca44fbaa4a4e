/*
 * Finds the tree node for an object, by reference for any OBJEKTDATA or by equal IDZ for a
 * ZARIZENIDATA, returning null when no node matches.
 */
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            public TreeNodeStructure GetTreeNodeByO(OBJEKTDATA o)
            {
                return Nodes.FirstOrDefault(e => e.Tag == o);
            }

            public TreeNodeStructure GetTreeNodeByO(ZARIZENIDATA o)
            {
                return Nodes.FirstOrDefault(e => (e.Tag as ZARIZENIDATA)?.IDZ == o.IDZ);
            }
        }
    }
}
