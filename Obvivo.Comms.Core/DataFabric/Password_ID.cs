using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Value type, so copies carry their own Password reference and ID; default has null Password.
    /// </summary>
    public struct Password_ID
    {
        public string Password;
        public ushort ID;
        public Password_ID(string pass, ushort id)
        {
            this.Password = pass;
            this.ID = id;
        }
        public override string ToString()
        {
            // Produces e.g. "[ 5, abc]"; a null Password yields "[ 5, ]".
            return "[ " + this.ID + ", " + this.Password + "]";
        }

        /// <summary>
        /// Layout of groups 6D/6E/6F: the password text in 8 bytes, as the 6D reply carries it.
        /// </summary>
        public MemoryStream SerializeOld()
        {
            var data = new byte[8];
            EntityFabric.StringToArray(Password, data);
            return new MemoryStream(data);
        }
    }
}
