/*
 * Lets the DataFabric code write conversions as calls on the value itself (a byte array, a string,
 * a byte or a ushort), while all the work stays in the static EntityFabric and Enums helpers. The
 * wrappers keep no state and add no checks, so null, short or out-of-range input behaves exactly
 * as it does in the helper each one calls.
 */
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Extension forms that the DataFabric files call (byte[].GetString, string.StringToArray, byte.HexToBcd, GetBool, ...);
    /// each one hands over to the EntityFabric helper of the same name.
    /// </summary>
    public static class EntityFabricExtensions
    {
        public static string GetString(this byte[] byteArray, Encoding LocaleEncoding = null) => EntityFabric.GetString(byteArray, LocaleEncoding);
        public static void StringToArray(this string value, byte[] byteArray, Encoding LocaleEncoding = null) => EntityFabric.StringToArray(value, byteArray, LocaleEncoding);
        public static void StringToArray(this string value, byte[] byteArray, int myCodePage) => EntityFabric.StringToArray(value, byteArray, myCodePage);
        public static byte HexToBcd(this byte Value) => EntityFabric.HexToBcd(Value);
        public static byte BcdToHex(this byte Value) => EntityFabric.BcdToHex(Value);
        public static bool GetBool(this byte bitControl, byte mask) => EntityFabric.GetBool(bitControl, mask);
        public static byte SetBool(this byte bitControl, byte mask, bool value) => EntityFabric.SetBool(bitControl, mask, value);
        public static bool GetBool(this ushort bitControl, byte mask) => EntityFabric.GetBool(bitControl, mask);
        public static ushort SetBool(this ushort bitControl, ushort mask, bool value) => EntityFabric.SetBool(bitControl, mask, value);
        public static byte[] Align(this byte[] ArrayResize, int Length) => EntityFabric.Align(ArrayResize, Length);
        /// <summary>
        /// The argument order flips here: the array is the receiver, but Enums.In takes the value
        /// first and the array second, so arr.In(x) asks whether x is one of the elements of arr.
        /// </summary>
        public static bool In<T>(this T[] input, T value) => Enums.In(value, input);
    }
}
