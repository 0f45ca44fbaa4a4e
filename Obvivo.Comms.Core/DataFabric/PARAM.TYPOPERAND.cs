/*
 * Packs an operand descriptor into one byte: bits 0–1 are Index, bits 2–5 are Oper and bits 6–7
 * are Val. Each setter keeps the other bits and drops the bits of the value that do not fit, so
 * setting Index to 5 stores 1. Equality, the operators and the hash all use the raw byte.
 */
using System;
using System.Xml.Serialization;
// ReSharper disable NonReadonlyMemberInGetHashCode

// ReSharper disable once CheckNamespace
namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        [Serializable]
        public struct TYPOPERAND
        {
            #region Fileds

            [XmlIgnore]
            public byte OperandRaw;

            #endregion

            #region Properties

            public byte Index
            {
                get { return (byte)(OperandRaw & 0b0000_0011); }
                set { OperandRaw = (byte)((OperandRaw & 0b1111_1100) + (value & 0b0000_0011)); }
            }
            
            public Enums.TYPOPER Oper
            {
                get { return (Enums.TYPOPER)((OperandRaw & 0b0011_1100) >> 2); }
                set { OperandRaw = (byte)((OperandRaw & 0b1100_0011) + (((byte)value & 0b000_1111) << 2)); }
            }
            
            public Enums.TYPVAL Val
            {
                get { return (Enums.TYPVAL)((OperandRaw & 0b1100_0000) >> 6); }
                // Val is not masked before the shift, but the cast to byte drops the high bits, so
                // setting 5 stores 1.
                set { OperandRaw = (byte)((OperandRaw & 0b0011_1111) + ((byte)value << 6)); }
            }

            #endregion

            #region Methods

            public override int GetHashCode()
            {
                return OperandRaw;
            }

            /// <summary>
            /// The argument is unboxed directly, so an object of another type throws
            /// InvalidCastException and null throws NullReferenceException.
            /// </summary>
            public override bool Equals(object lhs)
            {
                return OperandRaw == ((TYPOPERAND)lhs).OperandRaw;
            }

            public static bool operator ==(TYPOPERAND lhs, TYPOPERAND rhs)
            {
                return lhs.OperandRaw == rhs.OperandRaw;
            }

            public static bool operator !=(TYPOPERAND lhs, TYPOPERAND rhs)
            {
                return lhs.OperandRaw != rhs.OperandRaw;
            }

            public override string ToString()
            {
                return "Oper=" + Oper + ", Val=" + Val + ", Index=" + Index;
            }

            #endregion
        }
    }
}
