namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    /// <summary>
    /// File extensions ExecuteOperation hands to ContentDT.SaveToFile for full data reads and for the
    /// other commands. The repo has no values for them; both take the extension of ContentDT.Save.
    /// </summary>
    public static class COMMAND_DW
    {
        public const string DATA_IO = ".dt", READ_ONLY = ".dt";
    }
}
