// Stand-in for LicenceClientSource.BinaryFormatterSimple, outside code not in the repo. Its format is not in the repo
// either: this one is self-describing (a type tag, then lengths and UTF-8 text) and reads back what it wrote, in the same
// order; data written by the original library will not read.
using System;
using System.IO;
using System.Text;

namespace LicenceClientSource
{
    public class BinaryFormatterSimple
    {
        const byte BYTES = 1, BYTES2D = 2, STRING = 3, STRINGS = 4;

        public void Serialize(Stream stream, byte[] value) => Write(stream, BYTES, w => Bytes(w, value));
        public void Serialize(Stream stream, string value) => Write(stream, STRING, w => Text(w, value));

        public void Serialize(Stream stream, byte[][] value) => Write(stream, BYTES2D, w =>
        {
            w.Write(value?.Length ?? -1);
            foreach (var item in value ?? new byte[0][]) Bytes(w, item);
        });

        public void Serialize(Stream stream, string[] value) => Write(stream, STRINGS, w =>
        {
            w.Write(value?.Length ?? -1);
            foreach (var item in value ?? new string[0]) Text(w, item);
        });

        public object Deserialize(Stream stream)
        {
            var r = new BinaryReader(stream, Encoding.UTF8, true);
            switch (r.ReadByte())
            {
                case BYTES: return Bytes(r);
                case STRING: return Text(r);
                case BYTES2D: return Array(r, Bytes);
                case STRINGS: return Array(r, Text);
                default: throw new InvalidDataException("Unknown type tag.");
            }
        }

        static void Write(Stream stream, byte tag, Action<BinaryWriter> body)
        {
            using (var w = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                w.Write(tag);
                body(w);
            }
        }

        static void Bytes(BinaryWriter w, byte[] value)
        {
            w.Write(value?.Length ?? -1);
            if (value != null) w.Write(value);
        }

        static void Text(BinaryWriter w, string value)
        {
            w.Write(value != null);
            if (value != null) w.Write(value);
        }

        static byte[] Bytes(BinaryReader r)
        {
            int length = r.ReadInt32();
            return length < 0 ? null : r.ReadBytes(length);
        }

        static string Text(BinaryReader r) => r.ReadBoolean() ? r.ReadString() : null;

        static T[] Array<T>(BinaryReader r, Func<BinaryReader, T> item)
        {
            int length = r.ReadInt32();
            if (length < 0) return null;
            var result = new T[length];
            for (int i = 0; i < length; i++) result[i] = item(r);
            return result;
        }
    }
}
