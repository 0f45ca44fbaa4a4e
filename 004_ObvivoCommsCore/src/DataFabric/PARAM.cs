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

        public static List<PARAM.IdUserReq> ListIdUserReq;

        internal static PARAM.VLASTNOSTIBATERII[] batteriesDevice;

        internal static PARAM.VLASTNOSTIBATERII[] batteriesModem;

        /// <summary>
        /// PeekMessage, TranslateMessage and DispatchMessage are meant to be called in that order,
        /// so a blocking loop can keep the window responsive. Removal is decided by mRemoveMsg.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PeekMessage")]
        public static extern bool PeekMessage(ref PARAM.NativeMessage lpMsg, IntPtr handle, uint mMsgFilterInMain, uint mMsgFilterMax, uint mRemoveMsg);

        [DllImport("user32.dll", EntryPoint = "TranslateMessage")]
        public static extern void TranslateMessage(ref PARAM.NativeMessage lpMsg);

        [DllImport("user32.dll", EntryPoint = "DispatchMessage")]
        public static extern void DispatchMessage(ref PARAM.NativeMessage lpMsg);

        /// <summary>
        /// CharSet.Auto binds the wide MessageBoxW on Windows NT, so text passes as UTF-16. The int
        /// returned is the id of the button the user pressed.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "MessageBox", CharSet = CharSet.Auto)]
        public static extern int MsgBox(IntPtr hWnd, string lpText, string lpCaption, uint uType);
    }
}
