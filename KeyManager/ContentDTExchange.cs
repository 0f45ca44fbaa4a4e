using System;
using System.IO;

namespace KeyManager
{
    public class ContentDTExchange
    {
        /// <summary>
        /// The layout of the key and password block is not in the repo, so it refuses.
        /// </summary>
        public void Deserialize(MemoryStream stream, ref byte[][] keys, ref string[] passwords)
        {
            throw new NotSupportedException("The layout of the key and password block is not known.");
        }
    }
}
