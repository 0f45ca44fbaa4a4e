/*
 * Packs an operator priority into 16 bits: bits 10–15 are Brackets, bits 6–9 are Prior and bits
 * 0–5 are Val. Every comparison uses the raw value, so the bracket depth outranks Prior, and Prior
 * outranks Val. For example, Brackets 1 with Prior 0 (raw 1024) is greater than Brackets 0 with
 * Prior 15 and Val 63 (raw 1023). Setting a field keeps the other fields' bits.
 */
using System;
using System.Xml.Serialization;
// ReSharper disable NonReadonlyMemberInGetHashCode
// ReSharper disable UnusedMember.Global

// ReSharper disable once CheckNamespace
namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        [Serializable]
        public class TYPPRIORITA : ICloneable
        {
            #region Fileds

            [XmlIgnore]
            public ushort PrioritaRaw;

            #endregion

            #region Properties
            
            public byte Brackets
            {
                get { return (byte)((PrioritaRaw & 0b1111_1100_0000_0000) >> 10); }
                // Brackets is not masked, but the shifted bits above 16 are dropped by the ushort
                // cast, so only six bits are stored and 65 becomes 1.
                set { PrioritaRaw = (ushort)((PrioritaRaw & 0b11_1111_1111) + (value << 10)); }
            }
            
            public Enums.TYPPRIORITA Prior
            {
                get { return (Enums.TYPPRIORITA)((PrioritaRaw & 0b00_0011_1100_0000) >> 6); }
                // Prior is limited to four bits, values 0 to 15, before it is shifted into place.
                set { PrioritaRaw = (ushort)((PrioritaRaw & 0b1111_1100_0011_1111) + (((ushort)value & 0b000_1111) << 6)); }
            }

            public byte Val
            {
                get { return (byte)(PrioritaRaw & 0b11_1111); }
                // Val is limited to six bits, so 70 is stored as 6.
                set { PrioritaRaw = (ushort)((PrioritaRaw & 0b1111_1111_1100_0000) + (value & 0b11_1111)); }
            }
            #endregion

            #region Constructors and destructors

            public TYPPRIORITA()
            {
                Brackets = 0;
                Prior = 0;
                Val = 0;
            }

            public TYPPRIORITA(byte _Brackets, Enums.TYPPRIORITA _Prior, byte _Val = 0)
            {
                Brackets = _Brackets;
                Prior = _Prior;
                Val = _Val;
            }
            
            #endregion

            #region Methods

            public override int GetHashCode()
            {
                return PrioritaRaw;
            }

            public override bool Equals(object lhs)
            {
                // The argument is cast directly, so an object of another type throws
                // InvalidCastException.
                return PrioritaRaw == ((TYPPRIORITA)lhs).PrioritaRaw;
            }

            /// <summary>
            /// These operators dereference both operands, so comparing with null throws
            /// NullReferenceException rather than returning a result.
            /// </summary>
            public static bool operator ==(TYPPRIORITA lhs, TYPPRIORITA rhs)
            {
                return lhs.PrioritaRaw == rhs.PrioritaRaw;
            }

            public static bool operator !=(TYPPRIORITA lhs, TYPPRIORITA rhs)
            {
                return lhs.PrioritaRaw != rhs.PrioritaRaw;
            }

            public static bool operator >(TYPPRIORITA lhs, TYPPRIORITA rhs)
            {
                return lhs.PrioritaRaw > rhs.PrioritaRaw;
            }

            public static bool operator >=(TYPPRIORITA lhs, TYPPRIORITA rhs)
            {
                return lhs.PrioritaRaw >= rhs.PrioritaRaw;
            }

            public static bool operator <(TYPPRIORITA lhs, TYPPRIORITA rhs)
            {
                return lhs.PrioritaRaw < rhs.PrioritaRaw;
            }

            public static bool operator <=(TYPPRIORITA lhs, TYPPRIORITA rhs)
            {
                return lhs.PrioritaRaw <= rhs.PrioritaRaw;
            }

            public override string ToString()
            {
                return "Brackets=" + Brackets + ", Prior=" + Prior + ", Val=" + Val;
            }

            #endregion

            #region Interface implementation

            public object Clone()
            {
                // The class holds only the ushort, so the memberwise copy is fully independent of
                // the original.
                return MemberwiseClone();
            }

            #endregion
        }
    }
}
