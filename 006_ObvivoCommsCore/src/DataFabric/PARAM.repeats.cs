/*
 * Adds to PARAM the user32 imports for peeking, translating and dispatching window messages, and
 * gives the nested TreeStructure its own error list.
 */
using System;
using System.Runtime.InteropServices;

// Repeats of members built elsewhere in 006 (PARAM.cs, TreeStructure.2.cs), moved here; this file stays out of the build.
namespace Obvivo.Comms.Core.DataFabric {
public partial class PARAM {
    #region Helpers Mdth.

    /// <summary>
    /// Returns true when a message is waiting; mRemoveMsg decides whether it is also taken off the
    /// queue.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "PeekMessage")]
    public static extern bool PeekMessage(ref NativeMessage lpMsg, IntPtr handle,
                                                uint mMsgFilterInMain, uint mMsgFilterMax, uint mRemoveMsg);
    
    /// <summary>
    /// A message taken off the queue goes through TranslateMessage before DispatchMessage, so key
    /// presses also yield character messages.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "TranslateMessage")]
    public static extern void TranslateMessage(ref PARAM.NativeMessage lpMsg);
    
    [DllImport("user32.dll", EntryPoint = "DispatchMessage")]
    public static extern void DispatchMessage(ref NativeMessage lpMsg);
    #endregion

        public partial class TreeStructure
        {
            /// <summary>
            /// Each TreeStructure gets its own empty list when it is created.
            /// </summary>
            public TreeErrorList ListChyb = new TreeErrorList();
        }
}
}
