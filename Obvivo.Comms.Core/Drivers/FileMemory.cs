/*
 * Reads and writes text lines from a source given as either a file path or an open Stream; any
 * other object makes both methods throw ArgumentException. ReadAllLines yields lines lazily from
 * the source. WriteAllLines writes all lines at once and, for a seekable stream, rewinds it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Obvivo.Comms.Core.Drivers
{
    public class FileMemory
    {
        private readonly object _source;

        public FileMemory(object source)
        {
            _source = source;
        }

        /// <summary>
        ///
        /// </summary>
        /// <returns>IEnumerable<string></returns>
        public IEnumerable<string> ReadAllLines()
        {
            // This is an iterator, so no check or file access happens until enumeration starts. A
            // wrong source type therefore throws on the first MoveNext, not at the call.
            object source = _source;
            Stream stream = source as Stream;
            if (stream != null)
            {
                // Disposing the StreamReader also closes a caller's stream, so a stream source can
                // be enumerated only once, and stopping enumeration early closes it as well.
                using (StreamReader reader = new StreamReader(stream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        yield return line;
                    }
                }
            }
            else
            {
                string path = source as string;
                if (path == null)
                {
                    throw new ArgumentException("The object does not refer to a valid file name or stream.", "Source");
                }
                // A path source opens the file again for each enumeration, so it can be read
                // repeatedly.
                using (Stream fileStream = File.OpenRead(path))
                {
                    using (StreamReader reader = new StreamReader(fileStream))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            yield return line;
                        }
                    }
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="lines">System.Collections.Generic.IEnumerable<string></param>
        public void WriteAllLines(IEnumerable<string> lines)
        {
            if (lines == null)
            {
                // Unlike ReadAllLines, this method is not an iterator, so a null argument throws
                // at once.
                throw new ArgumentNullException("lines");
            }
            object source = _source;
            string path = source as string;
            if (path != null)
            {
                // File.WriteAllLines creates or overwrites the whole file.
                File.WriteAllLines(path, lines);
            }
            else
            {
                Stream stream = source as Stream;
                if (stream != null)
                {
                    // The writer is flushed but not disposed, so the caller's stream stays open.
                    // Without the flush, buffered lines would never reach the stream.
                    StreamWriter writer = new StreamWriter(stream);
                    foreach (string line in lines)
                    {
                        writer.WriteLine(line);
                    }
                    writer.Flush();
                    // Rewinding lets a later ReadAllLines on the same stream start from the
                    // beginning. A non-seekable stream keeps its position at the end.
                    if (stream.CanSeek)
                    {
                        stream.Position = 0L;
                    }
                }
                else
                {
                    throw new ArgumentException("The object does not refer to a valid file name or stream.", "Source");
                }
            }
        }
    }
}
