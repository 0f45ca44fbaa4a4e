// Stand-in for the licence dongle API (HASP), which is outside code not in the repo. One API under its three root names
// AHoHASP, VallaVio and ZalraNexHASP, with only the members this code calls. It always answers "no dongle": the software
// variant is None (below every named value), the key serial is 0, both flags are false, Upgrade never raises the level,
// the Dekoduj* calls return null and ClassCryptKeys refuses. Enum numbers are not in the repo: where the 004 and 006
// renditions of one line compare with a number in one and a name in the other, the name takes that number; every other
// name gets 1, the lowest value above None.
using System;

namespace AHoHASP
{
    public class HASP
    {
        protected HASP() { }

        public static HaspInfo HaspInfo { get; } = new HaspInfo();

        public class HASP_Info
        {
            public enum VARIANT_SW { None = 0, CUSTOMER = 1, INTERENI_BUDOV = 1, FCGNet = 3, FACTORY = 4 }
        }

        public enum DEF_KEY { PRIVATE_KEYPARFILE_12_1, PRIVATE_KEYPARFILE_1_2, Sign_PP, Sign_Service }
        public enum SIGN_KEY { KEY_RSA_0 }
        public enum TypeOfSW { PROGRAM_ACVITECH = 1 }
        public enum VARIANTA_SW { PICO20 = 4 }
        public enum enmVerze { CmppMa50 = 4 }

        public class HaspVariants
        {
            public enum ELCORModularVariant { PROFI = 4 }
        }

        public static byte[] DekodujHWKlicAutorizacni(DEF_KEY key) => null;
        public static byte[] DekodujHWKlicPodpisovy(SIGN_KEY key) => null;
    }

    public enum HaspOption { SoftBasic = 1 }

    /// <summary>
    /// The type of HASP.HaspInfo. Code reaches <c>HaspInfo.Varianty.REED</c> through the value where no type named
    /// HaspInfo is in scope, so Varianty is a property.
    /// </summary>
    public class HaspInfo
    {
        public Variant VariantaSW => default;
        public HASP.HASP_Info.VARIANT_SW VariantaSWProPouzitiHesla => HASP.HASP_Info.VARIANT_SW.None;
        public ushort PoradoveCisloKlice => 0;
        public bool jeTovarniKlic => false;
        public bool Je_VYVOJ_CELY => false;
        public VariantyList Varianty => default;

        public void RestoreHASPFromFactory() { }
        public void UpgradeHASPToFactory() { }

        public struct VariantyList
        {
            public int REED => 1;
        }
    }

    /// <summary>
    /// The software variant. The code compares it with values of several enums and casts it to int.
    /// </summary>
    public struct Variant
    {
        readonly int value;

        public static implicit operator int(Variant v) => v.value;
        public static bool operator <(Variant a, Enum b) => a.value < Convert.ToInt32(b);
        public static bool operator >(Variant a, Enum b) => a.value > Convert.ToInt32(b);
        public static bool operator <=(Variant a, Enum b) => a.value <= Convert.ToInt32(b);
        public static bool operator >=(Variant a, Enum b) => a.value >= Convert.ToInt32(b);
        public static bool operator ==(Variant a, Enum b) => a.value == Convert.ToInt32(b);
        public static bool operator !=(Variant a, Enum b) => a.value != Convert.ToInt32(b);
        public override string ToString() => ((HASP.HASP_Info.VARIANT_SW)value).ToString();
    }

    public class ClassCryptKeys
    {
        public byte[] DecryptAES_ECB(byte[] data) => throw new NotSupportedException("No dongle.");
        public byte[] DekryptujHWKlicAutorizacni(byte[] data) => throw new NotSupportedException("No dongle.");
        public byte[] KryptujHWKlicAutorizacni(byte[] data) => throw new NotSupportedException("No dongle.");
    }
}

namespace VallaVio
{
    public class HASP : AHoHASP.HASP { }
}

namespace ZalraNexHASP
{
    public class HASP : AHoHASP.HASP { }
}
