/*
 * Keeps the connection, protocol and key settings for one device as a set of properties, each
 * backed by a private field whose default is set where the field is declared. Settings go in
 * through the setters or all at once through Copy, and come out through the getters, ToString and
 * Clone. ConstParam and Parameters have no field of their own: they read through souborDT, so they
 * follow whatever souborDT currently holds. A device can point to another instance through Tunel,
 * and ToString walks that chain. Copy and Clone share reference members such as the KEY array,
 * souborDT and Tunel with the source instead of duplicating them.
 */
using static AHoHASP.HASP;
using KeyManager;
using System;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Protocols;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Devices
{
    /// <summary>
    /// Implements ICloneable through a shallow member copy, and also offers Copy to overwrite an
    /// existing instance in place from another one.
    /// </summary>
    public class PelmelioIIDevice: ICloneable
    {
        public bool AutoConnect
        {
            get
            {
                return this._autoConnect;
            }
            set
            {
                this._autoConnect = value;
            }
        }
        public bool AutoLogout
        {
            get
            {
                return this._autoLogout;
            }
            set
            {
                this._autoLogout = value;
            }
        }
        /// <summary>
        /// Nullable with a default of null; when null, ToString writes an empty string between its
        /// arrows.
        /// </summary>
        public ushort? Address
        {
            get
            {
                ushort? result = this._address;
                return result;
            }
            set
            {
                this._address = value;
            }
        }
        /// <summary>
        /// Nullable like Address and null by default, so a port is set only when a caller assigns
        /// one.
        /// </summary>
        public byte? Port
        {
            get
            {
                var result = this._port;
                return result;
            }
            set
            {
                this._port = value;
            }
        }
        public Enums.PROTOCOLS ProtocolType
        {
            get
            {
                Enums.PROTOCOLS result = this._protocolType;
                return result;
            }
            set
            {
                this._protocolType = value;
            }
        }
        /// <summary>
        /// A plain public field rather than a property, empty by default; Copy carries it and
        /// PasswordPGP across along with the properties.
        /// </summary>
        public string Password = string.Empty;
        public string PasswordPGP = string.Empty;
        /// <summary>
        /// Defaults to 1; the setter stores any int without a range check.
        /// </summary>
        public int MaxReadingErrorsCountInLine
        {
            get
            {
                int result = this._maxReadingErrorsCountInLine;
                return result;
            }
            set
            {
                this._maxReadingErrorsCountInLine = value;
            }
        }
        /// <summary>
        /// Defaults to 1024; like the error count, any value is stored as given.
        /// </summary>
        public int MaxDataLength
        {
            get
            {
                int result = this._maxDataLength;
                return result;
            }
            set
            {
                this._maxDataLength = value;
            }
        }
        public DATETIMEFabric TimeDevice
        {
            get
            {
                var result = this._timeDevice;
                return result;
            }
            set
            {
                this._timeDevice = value;
            }
        }
        public DateTime TimeFirstPC
        {
            get
            {
                var result = this._timeFirstPC;
                return result;
            }
            set
            {
                this._timeFirstPC = value;
            }
        }
        public INFORMACE_ZABEZPECENY_PRISTROJ InformaceZabezpeceniPristroj
        {
            get
            {
                var result = this._informaceZabezpeceniPristroj;
                return result;
            }
            set
            {
                this._informaceZabezpeceniPristroj = value;
            }
        }
        /// <summary>
        /// Public field that defaults to 0 until assigned; Copy transfers it along with Password.
        /// </summary>
        public ushort PasswordID;
        public HlaviceHIE hlaviceHIE
        {
            get
            {
                var result = this._hlaviceHIE;
                return result;
            }
            set
            {
                this._hlaviceHIE = value;
            }
        }
        public EnumKey ID_KEY
        {
            get
            {
                var result = this._idKey;
                return result;
            }
            set
            {
                this._idKey = value;
            }
        }
        /// <summary>
        /// The getter hands back the stored array itself, so changes a caller makes to its elements
        /// change this device's key and that of any instance that received it through Copy or
        /// Clone. It is null until set.
        /// </summary>
        public byte[] KEY
        {
            get
            {
                var result = _key;
                return result;
            }
            set
            {
                this._key = value;
            }
        }

        public bool Kryptuj
        {
            get
            {
                var result = this._kryptuj;
                return result;
            }
            set
            {
                this._kryptuj = value;
            }
        }
        public HASP_Info.VARIANT_SW VariantSW
        {
            get
            {
                var result = this._variantSW;
                return result;
            }
            set
            {
                this._variantSW = value;
            }
        }
        public Enums.OEM_Version ProgramOEM
        {
            get
            {
                var result = this._programOEM;
                return result;
            }
            set
            {
                this._programOEM = value;
            }
        }
        public EnumSourcePasswordsKeys SourceUserPasswordsKeys
        {
            get
            {
                var result = this._sourceUserPasswordsKeys;
                return result;
            }
            set
            {
                this._sourceUserPasswordsKeys = value;
            }
        }
        public EnumSourcePasswordsKeys SourceFactoryPasswordsKeys
        {
            get
            {
                var result = this._sourceFactoryPasswordsKeys;
                return result;
            }
            set
            {
                this._sourceFactoryPasswordsKeys = value;
            }
        }
        public string UserAccesToSourcePasswordsKeys
        {
            get
            {
                var result = this._userAccesToSourcePasswordsKeys;
                return result;
            }
            set
            {
                this._userAccesToSourcePasswordsKeys = value;
            }
        }
        public string FactoryAccesToSourcePasswordsKeys
        {
            get
            {
                var result = this._factoryAccesToSourcePasswordsKeys;
                return result;
            }
            set
            {
                this._factoryAccesToSourcePasswordsKeys = value;
            }
        }
        public bool smartRead
        {
            get
            {
                var result = this._smartRead;
                return result;
            }
            set
            {
                this._smartRead = value;
            }
        }
        public ContentDT souborDT
        {
            get
            {
                var result = this._souborDT;
                return result;
            }
            set
            {
                this._souborDT = value;
            }
        }
        /// <summary>
        /// Read-only and derived: returns null while souborDT is null, and otherwise the constParam
        /// of the current souborDT, so replacing souborDT changes it too.
        /// </summary>
        public SYSTEMDATAKONST ConstParam
        {
            get
            {
                var result = souborDT?.constParam;
                return result;
            }
        }
        /// <summary>
        /// Same pattern as ConstParam: null while souborDT is null, otherwise the treeStructure of
        /// the current souborDT.
        /// </summary>
        public TreeStructure Parameters
        {
            get
            {
                var result = souborDT?.treeStructure;
                return result;
            }
        }
        public DLMSProtocol DLMS
        {
            get
            {
                var result = this._dlms;
                return result;
            }
            set
            {
                this._dlms = value;
            }
        }
        /// <summary>
        /// Links to another device instance; ToString follows this link recursively, so the chain
        /// has to end in a null Tunel for ToString to finish.
        /// </summary>
        public PelmelioIIDevice Tunel
        {
            get
            {
                var result = _tunel;
                return result;
            }
            set
            {
                this._tunel = value;
            }
        }
        public Enums.PROTOCOLS typTunelu
        {
            get
            {
                var result = this._typTunelu;
                return result;
            }
            set
            {
                this._typTunelu = value;
            }
        }
        public Enums.ZARIZENIPORT whatBus
        {
            get
            {
                var result = this._whatBus;
                return result;
            }
            set
            {
                this._whatBus = value;
            }
        }
        public string TunelNazev
        {
            get
            {
                var result = this._tunelNazev;
                return result;
            }
            set
            {
                this._tunelNazev = value;
            }
        }
        public byte speed
        {
            get
            {
                var result = this._speed;
                return result;
            }
            set
            {
                this._speed = value;
            }
        }
        public bool RaiseException
        {
            get
            {
                var result = this._raiseException;
                return result;
            }
            set
            {
                this._raiseException = value;
            }
        }
        public override string ToString()
        {
            // Joins the settings with "->" separators and line breaks; string.Concat treats null
            // entries as empty, so a null TunelNazev or null Tunel adds nothing. For example, with
            // Address 12 and Port null the first line starts "->", the protocol name, "->12->->",
            // and the output ends with "->" followed by the tunnel device's own text, if any.
            var parts = new[] { "->",
                ProtocolType.ToString(), "->", Address.ToString(), "->", Port.ToString(), "->",typTunelu.ToString(),"->", speed.ToString(), "->", whatBus.ToString(), Environment.NewLine,TunelNazev, Environment.NewLine,VariantSW.ToString(), " ",ProgramOEM.ToString(), Environment.NewLine, ID_KEY.ToString(), "->", Tunel?.ToString() };
            var text = string.Concat(parts);
            return text;
        }
        /// <summary>
        /// Overwrites each settable member of this instance, assigning through the setters, with
        /// the value from oldDevice; a null oldDevice throws NullReferenceException on the first
        /// read. ConstParam and Parameters are not assigned because they follow souborDT.
        /// </summary>
        public void Copy(PelmelioIIDevice oldDevice)
        {
            this.AutoConnect = oldDevice.AutoConnect;
            this.AutoLogout = oldDevice.AutoLogout;
            this.Address = oldDevice.Address;
            this.Port = oldDevice.Port;
            this.Password = oldDevice.Password;
            this.PasswordID = oldDevice.PasswordID;
            this.PasswordPGP = oldDevice.PasswordPGP;
            this.ProtocolType = oldDevice.ProtocolType;
            this.MaxReadingErrorsCountInLine = oldDevice.MaxReadingErrorsCountInLine;
            this.MaxDataLength = oldDevice.MaxDataLength;
            this.TimeDevice = oldDevice.TimeDevice;
            this.TimeFirstPC = oldDevice.TimeFirstPC;
            this.InformaceZabezpeceniPristroj = oldDevice.InformaceZabezpeceniPristroj;
            this.hlaviceHIE = oldDevice.hlaviceHIE;
            this.ID_KEY = oldDevice.ID_KEY;
            // Assigns the array reference, so both devices then share one key array.
            this.KEY = oldDevice.KEY;
            this.Kryptuj = oldDevice.Kryptuj;
            this.VariantSW = oldDevice.VariantSW;
            this.ProgramOEM = oldDevice.ProgramOEM;
            this.SourceUserPasswordsKeys = oldDevice.SourceUserPasswordsKeys;
            this.SourceFactoryPasswordsKeys = oldDevice.SourceFactoryPasswordsKeys;
            this.UserAccesToSourcePasswordsKeys = oldDevice.UserAccesToSourcePasswordsKeys;
            this.FactoryAccesToSourcePasswordsKeys = oldDevice.FactoryAccesToSourcePasswordsKeys;
            this.smartRead = oldDevice.smartRead;
            // After this assignment, ConstParam and Parameters on this instance return the same
            // objects as on oldDevice.
            this.souborDT = oldDevice.souborDT;
            this.DLMS = oldDevice.DLMS;
            // Shares the tunnel device object rather than copying it, so settings changed on it
            // are seen from both devices.
            this.Tunel = oldDevice.Tunel;
            this.typTunelu = oldDevice.typTunelu;
            this.whatBus = oldDevice.whatBus;
            this.TunelNazev = oldDevice.TunelNazev;
            this.speed = oldDevice.speed;
            this.RaiseException = oldDevice.RaiseException;
        }

        /// <summary>
        /// MemberwiseClone creates a new instance with every field copied as is: value fields are
        /// independent, while reference fields such as _key, _souborDT and _tunel point to the same
        /// objects as the source. The result is typed as object, so callers must cast it back to
        /// PelmelioIIDevice.
        /// </summary>
        public object Clone()
        {
            var result = this.MemberwiseClone();
            return result;
        }

        /// <summary>
        /// Address and port start out unset (null) until a caller assigns them.
        /// </summary>
        private ushort? _address = null;
        private byte? _port = null;
        private Enums.PROTOCOLS _protocolType;
        private DATETIMEFabric _timeDevice;
        private DateTime _timeFirstPC;
        private INFORMACE_ZABEZPECENY_PRISTROJ _informaceZabezpeceniPristroj;
        private EnumKey _idKey;
        /// <summary>
        /// Null until KEY is assigned.
        /// </summary>
        private byte[] _key;
        private bool _kryptuj;
        private HASP_Info.VARIANT_SW _variantSW;
        private DLMSProtocol _dlms;
        /// <summary>
        /// Null by default, which ends both the tunnel chain and the recursion in ToString.
        /// </summary>
        private PelmelioIIDevice _tunel;
        private Enums.PROTOCOLS _typTunelu;
        private Enums.ZARIZENIPORT _whatBus;
        private string _tunelNazev;
        private byte _speed;

        /// <summary>
        /// Both automatic flags start as true for a new instance.
        /// </summary>
        private bool _autoConnect = true;
        private bool _autoLogout = true;

        /// <summary>
        /// Default limits: one reading error and 1024 as the data length, unless a caller changes
        /// them.
        /// </summary>
        private int _maxReadingErrorsCountInLine = 1;
        private int _maxDataLength = 1024;

        /// <summary>
        /// Each new instance starts with its own HlaviceHIE object; Copy and Clone then take over
        /// the source's value instead.
        /// </summary>
        private HlaviceHIE _hlaviceHIE = new HlaviceHIE();
        private Enums.OEM_Version _programOEM = Enums.OEM_Version.PELMELIO;
        /// <summary>
        /// Both password/key sources start at DEFAULT and their access strings start empty rather
        /// than null.
        /// </summary>
        private EnumSourcePasswordsKeys _sourceUserPasswordsKeys = EnumSourcePasswordsKeys.DEFAULT;
        private EnumSourcePasswordsKeys _sourceFactoryPasswordsKeys = EnumSourcePasswordsKeys.DEFAULT;
        private string _userAccesToSourcePasswordsKeys = string.Empty;
        private string _factoryAccesToSourcePasswordsKeys = string.Empty;
        private bool _smartRead = true;
        /// <summary>
        /// Null by default, so ConstParam and Parameters return null until souborDT is assigned.
        /// </summary>
        private ContentDT _souborDT = null;
        /// <summary>
        /// Starts as false for a new instance; Copy and Clone take the source's value.
        /// </summary>
        private bool _raiseException = false;
    }
}
