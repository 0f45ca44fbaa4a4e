using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public static PARAM.CTR_LIST_ITEM[] CTR_List;

        /// <summary>
        /// CTR_Structure and CTR_Function share one element type, so an entry can move between the
        /// lists unchanged.
        /// </summary>
        public static PARAM.CTR_FUNCTION_STRUCTURE[] CTR_Structure;

        public static PARAM.CTR_FUNCTION_STRUCTURE[] CTR_Function;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static PARAM.MyProgressBarChange _PB;

        private static PARAM.TABLE_FRAME_ELEMENT[] _UndoStack;

        // The battery tables are not in the repo (nothing fills them): empty until real tables exist.
        internal static PARAM.VLASTNOSTIBATERII[] batteriesDevice = new PARAM.VLASTNOSTIBATERII[0];

        internal static PARAM.VLASTNOSTIBATERII[] batteriesModem = new PARAM.VLASTNOSTIBATERII[0];
    }
}
