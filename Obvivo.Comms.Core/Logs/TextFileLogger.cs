/*
 * Appends timestamped text entries to a log file and creates its directory at construction. Each
 * WriteLog call opens the file in append mode, so no handle stays open between writes. It deletes
 * the file once it has grown past the size limit and strips combining accent marks before writing.
 * UniqueFileName moves the current file to a name carrying a numeric suffix and points later
 * writes there. Both methods swallow every exception, so logging failures do not reach the caller.
 */
using System;
using System.Linq;

namespace Obvivo.Comms.Core.Logs
{
    public class TextFileLogger : ILogger
    {
        #region Fields - private
        /// <summary>
        /// This is the path WriteLog uses. UniqueFileName replaces it with the suffixed path after
        /// a successful move.
        /// </summary>
        private string fullFileName;
        /// <summary>
        /// Fixed at construction, so each UniqueFileName call builds its name from the original
        /// label rather than an already suffixed one.
        /// </summary>
        private string fileLabel;
        #endregion

        #region Constructor
        public TextFileLogger(string newFullFileName)
        {
            fullFileName = newFullFileName;
            fileLabel = System.IO.Path.GetFileNameWithoutExtension(fullFileName);
            string directoryName = System.IO.Path.GetDirectoryName(fullFileName);
            // A bare file name has no directory part and is skipped here; CreateDirectory also
            // creates any missing parent directories.
            if (!string.IsNullOrEmpty(directoryName) && !new System.IO.DirectoryInfo(directoryName).Exists)
            {
                System.IO.Directory.CreateDirectory(directoryName);
            }
        }
        #endregion Constructor

        #region Fields - private

        // maximum log file length
        private static long maxFileLength = 5000000;
        #endregion Fields - private

        public override string ToString()
        {
            return "TextFileLogger: " + fileLabel;
        }

        /// <summary>
        /// For example, "logs/comm.log" with uniqueID 7 becomes "logs/comm_7.log". If the current
        /// file does not exist yet, nothing moves and the logger keeps its unsuffixed name.
        /// </summary>
        public void UniqueFileName(uint uniqueID)
        {
            try
            {
                string directoryName = System.IO.Path.GetDirectoryName(fullFileName);
                if (!string.IsNullOrEmpty(directoryName))
                {
                    string fileExtension = System.IO.Path.GetExtension(fullFileName);
                    string newName = fileLabel + "_" + uniqueID.ToString() + fileExtension;
                    string fullName = System.IO.Path.Combine(directoryName, newName);

                    if (System.IO.File.Exists(fullFileName))
                    {
                        // this method will be called allways after setting name of filelogger, because in old version
                        // exist only one active logger for system, in new version log files can be overlllaped.
                        if (fullFileName != fullName)
                        {
                            // When the target already exists, the old lines are appended to it
                            // line by line and the source is deleted, so earlier entries from both
                            // files are kept.
                            if (System.IO.File.Exists(fullName))
                            {
                                // move content
                                using (var from = new System.IO.FileStream(
                                          fullFileName, System.IO.FileMode.Open,
                                          System.IO.FileAccess.Read, System.IO.FileShare.Read))
                                {
                                    using (var reader = new System.IO.StreamReader(from))
                                    {
                                        using (var to = new System.IO.FileStream(
                                            fullName, System.IO.FileMode.Append,
                                            System.IO.FileAccess.Write, System.IO.FileShare.None))
                                        {
                                            using (var writer = new System.IO.StreamWriter(to))
                                            {
                                                string textLine;
                                                while ((textLine = reader.ReadLine()) != null)
                                                {
                                                    writer.WriteLine(textLine);
                                                }
                                            }
                                        }
                                    }
                                }
                                System.IO.File.Delete(fullFileName);
                            }
                            else
                            {
                                // With no existing target, a copy followed by a delete moves the
                                // file.
                                System.IO.File.Copy(fullFileName, fullName);
                                System.IO.File.Delete(fullFileName);
                            }
                            // Reached only after the move succeeded; an exception earlier skips
                            // this, and the catch leaves the old path in use.
                            fullFileName = fullName;
                        }
                    }
                }
            }
            catch
            {
                // not an error
            }
        }

        #region Methods - public

        public void WriteLog(string message)
        {
            try
            {
                // check file size
                if (System.IO.File.Exists(fullFileName) &&
                    new System.IO.FileInfo(fullFileName).Length > maxFileLength)
                {
                    // The limit is 5,000,000 bytes. The whole old log is discarded rather than
                    // rotated, and because the check runs before writing, the file can exceed the
                    // limit by one message.
                    System.IO.File.Delete(fullFileName);
                }

                // normalize the string - remove diacritics
                string normalized = message.Normalize(System.Text.NormalizationForm.FormD);
                // FormD splits an accented letter into a base letter plus a combining mark, and
                // dropping NonSpacingMark characters keeps only the base, so "č" becomes "c".
                message = new string(normalized.Where(c => System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c)
                    != System.Globalization.UnicodeCategory.NonSpacingMark).ToArray());

                using (var fileStream = new System.IO.FileStream(fullFileName, System.IO.FileMode.Append, System.IO.FileAccess.Write))
                {
                    using (var sw = new System.IO.StreamWriter(fileStream))
                    {
                        // Write adds no line break, so the caller must end the message with one.
                        // DateTime.Now is formatted with the current culture.
                        sw.Write(string.Format(@"{0}: {1}", DateTime.Now, message));
                    }
                }
            }
            catch
            {
               // not an error
            }
        }

        public void WriteLog(byte[] data, string prefix)
        {
               // For example, bytes 0x0A and 0xFF with prefix "RX:" give "RX: 0A FF" plus a
               // newline, written through the text overload.
               WriteLog(prefix + string.Concat(Array.ConvertAll(data, byteHex => " " + byteHex.ToString(@"X2"))) + Environment.NewLine);
        }
        #endregion
    }
}
