/*
 * Assembles a DT file image in memory and loads DT files back. HeadDT must come first since it
 * empties the shared stream and writes the header; zapisBlok then appends blocks, and MD5_DtFile
 * comes last because its hash covers everything written before it. SaveBytesToFile writes a
 * finished array to disk, and the read methods buffer a whole file for the DT parsers.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.DataFabric;
using System.Security.Cryptography;

namespace Obvivo.Comms.Core.Logs
{
    public class FileDT
    {

        internal MemoryStream streamForDtFile = new MemoryStream();

        public FileDT()
        {

        }

        /// <summary>
        /// Truncates any earlier content, then writes 0x9999 and 1 as ushorts in machine byte
        /// order.
        /// </summary>
        public void HeadDT()
        {
            byte[] tempBytes = BitConverter.GetBytes((ushort)0x9999);
            byte[] tempBytes2 = BitConverter.GetBytes((ushort)1);
            streamForDtFile.SetLength(0);
            streamForDtFile.Write(tempBytes, 0, tempBytes.Length);
            streamForDtFile.Write(tempBytes2, 0, tempBytes2.Length);

        }

        public void zapisBlok(byte group, byte[] data)
        {
            // The length counts its own 4 bytes and the group byte as well, so 10 bytes of data
            // give 15.
            byte[] tempBytes = BitConverter.GetBytes((uint)(data.Length + 5));
            streamForDtFile.Write(tempBytes, 0, tempBytes.Length);
            byte[] tempBytes2 = BitConverter.GetBytes((short)group);
            // Only the first byte of the two-byte short is written; on a little-endian machine
            // that byte is the group value.
            streamForDtFile.Write(tempBytes2, 0, tempBytes2.Length - 1);
            streamForDtFile.Write(data, 0, data.Length);
        }

        public void zapisBlok(byte[] data)
        {

            // No length or group prefix is added, so data must already be a formatted block.
            streamForDtFile.Write(data, 0, data.Length);
        }

        public void MD5_DtFile()
        {
            byte[] dataFile = new byte[streamForDtFile.Length];
            byte[] bits255 = new byte[1024];
            streamForDtFile.Position = 0;
            streamForDtFile.Read(dataFile, 0, dataFile.Length);
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();

            byte[] hashedBytes = md5Hasher.ComputeHash(dataFile);
            streamForDtFile.Position = streamForDtFile.Length;
            // The hash is appended as one more block with group byte 255 and the 16-byte MD5 of
            // all prior bytes, so its length field is 21.
            byte[] tempBytes = BitConverter.GetBytes((UInt32)(hashedBytes.Length + 5));

            streamForDtFile.Write(tempBytes, 0, tempBytes.Length);
            bits255[0] = 255;
            streamForDtFile.Write(bits255, 0, 1);
            streamForDtFile.Write(hashedBytes, 0, hashedBytes.Length);
        }

        public void SaveBytesToFile(string filename, string destination, byte[] bytesToWrite)
        {
            // Nothing is written for an empty name or null data; destination and filename are
            // joined without a separator.
            if (filename != null && filename != "" && filename.Length > 0 && bytesToWrite != null)
            {
                using (FileStream fileOutputStream = new FileStream(destination + filename, FileMode.Create))
                {
                    fileOutputStream.Write(bytesToWrite, 0, bytesToWrite.Length);
                    fileOutputStream.Close();
                }
            }
        }
        public Obvivo.Comms.Core.DataFabric.PARAM.TreeStructure ReadParamFromFileDT(string fileName)
        {
            MemoryStream memoryStream = new MemoryStream();
            FileStream fileForRead = null;

            using (fileForRead = new FileStream(fileName, FileMode.Open))
            {
                fileForRead.Position = 0;
                memoryStream.SetLength(0);
                fileForRead.CopyTo(memoryStream, 4096);
                return Obvivo.Comms.Core.DataFabric.PARAM.CreateTreeStructureFromDT(memoryStream);
            }
        }
                public byte[] ReadParamArrayFromFileDT(string fileName)
        {
            MemoryStream memoryStream = new MemoryStream();
            FileStream fileForRead = null;

            using (fileForRead = new FileStream(fileName, FileMode.Open))
            {
                fileForRead.Position = 0;
                memoryStream.SetLength(0);
                fileForRead.CopyTo(memoryStream, 4096);
                // Returns only the ReadParameters60 group content extracted by ContentDT.
                return new ContentDT(memoryStream).Get(Drivers.PelmelioII.PacketGroup.ReadParameters60).ToArray();

            }
        }
    }
}
