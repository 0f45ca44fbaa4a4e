/*
 * Stores key and certificate data as individual files in one folder, by default "KeyManager.dir"
 * beside the executable, passing every byte through CopyStreamSafer both when writing and when
 * reading. The folder path is a static field shared by all methods, and SetSafer redirects it, so
 * call it before any Put or Get that should target another location. The Get overloads build on
 * the stream version. GetCertOrFile chooses between a literal value, a file on disk and a stored
 * entry.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Collections.Generic;
using System.Text;

namespace KeyManager
{
    class PGPStorage
    {
        static string zipFilename = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\KeyManager.dir";
        private const int BufferSize = 4096;
        public const string root_name = "root";
        public const string public_ext = ".public";
        public const string private_ext = ".private";
        public const string password_ext = ".password";

        /// <summary>
        /// XORs each byte with its index within the current read, cast to a byte. For example, 0x41
        /// at index 1 becomes 0x40, and at index 300 it is XORed with 300 &amp; 0xFF.
        /// </summary>
        static void CopyStreamSafer(Stream input, Stream pOut, int bufSize)
        {
            byte[] tBuf = new byte[bufSize];
            int numRead;
            while ((numRead = (input.Read(tBuf, 0, tBuf.Length))) > 0)
            {
                for (int i = 0; i < numRead; i++) { tBuf[i] = (byte)(tBuf[i] ^ i); }
                pOut.Write(tBuf, 0, numRead);
            }
        }

        public PGPStorage()
        {

        }

        /// <summary>
        /// Replaces the storage folder with SaferName, changing its extension to "dir". Any failure
        /// to create the folder is ignored, so later calls report it by returning false.
        /// </summary>
        public static void SetSafer(string SaferName)
        {
            zipFilename = SaferName;
            zipFilename = Path.ChangeExtension(zipFilename, "dir");
            try
            {
                if (!Directory.Exists(zipFilename)) Directory.CreateDirectory(zipFilename);
            }
            catch
            {

            }
        }

        public static bool PutCert(string CertName, Stream fileStream)
        {
            try
            {
                using (FileStream outFile = new FileStream(zipFilename + "\\" + CertName, FileMode.Create, FileAccess.Write))
                {
                    // Rewinds the source, so the stream must be seekable. Otherwise the exception
                    // makes the method return false.
                    fileStream.Position = 0;
                    CopyStreamSafer(fileStream, outFile, BufferSize);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public static bool PutCert(string CertFileName)
        {
            bool success = false;
            if (File.Exists(CertFileName))
            {
                using (FileStream inFile = new FileStream(CertFileName, FileMode.Open, FileAccess.Read))
                {
                    // The entry is named after the source file name without its directory, so a
                    // file with the same name overwrites the earlier entry.
                    success = PutCert(Path.GetFileName(CertFileName), inFile);
                }
            }
            return success;
        }

        public static bool GetCert(string CertFileName, Stream fileStream)
        {
            try
            {
                if (File.Exists(zipFilename + "\\" + CertFileName))
                {
                    using (FileStream inFile = new FileStream(zipFilename + "\\" + CertFileName, FileMode.Open, FileAccess.Read))
                    {
                        CopyStreamSafer(inFile, fileStream, BufferSize);
                    }
                    return true;
                }
            }
            catch
            {

            }
            return false;
        }

        public static bool GetCertToFile(string CertFileName)
        {
            bool success = false;
            // The output file is created relative to the current directory under the same name as
            // the stored entry, and it is removed again if the entry is missing or the read fails.
            using (FileStream fileStream = new FileStream(CertFileName, FileMode.Create))
            {
                success = GetCert(CertFileName, fileStream);
            }
            if (!success) File.Delete(CertFileName);
            return success;
        }

        public static string GetCert(string CertFileName)
        {
            using (var fileStream = new MemoryStream())
            {
                if (GetCert(CertFileName, fileStream))
                {
                    return Encoding.ASCII.GetString(fileStream.ToArray());
                }
            }
            return string.Empty;
        }

        public static string GetCertOrFile(string CertFileName, string extension)
        {
            // With ".password", any non-empty name that lacks that extension is itself returned as
            // the password, e.g. "secret". A name with the matching extension that exists on disk
            // is read directly. Otherwise "C:\x\key.asc" with ".public" looks up the stored
            // "key.public".
            if (extension == password_ext && Path.GetExtension(CertFileName) != password_ext && !string.IsNullOrEmpty(CertFileName)) return CertFileName;
            else if (Path.GetExtension(CertFileName) == extension && File.Exists(CertFileName)) return File.ReadAllText(CertFileName);
            else return GetCert(Path.GetFileNameWithoutExtension(CertFileName) + extension);
        }

        public static bool DeleteCert(string CertFileName)
        {
            try
            {
                File.Delete(zipFilename + "\\" + CertFileName);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public static string[] ListOfCert()
        {
            List<string> names = new List<string>();
            try
            {
                foreach (var file in new DirectoryInfo(zipFilename).GetFiles())
                {
                    // Extensions are dropped and duplicates removed, so "key.public" and
                    // "key.private" are listed once as "key".
                    names.Add(Path.GetFileNameWithoutExtension(file.Name));
                }
            }
            catch { }
            return names.Distinct().ToArray();
        }
    }
}
