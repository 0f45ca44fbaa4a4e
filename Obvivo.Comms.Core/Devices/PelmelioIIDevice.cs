using static AHoHASP.HASP;
using KeyManager;
using System;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Protocols;
using static AHoHASP.HASP.HASP_Info;
using static Obvivo.Comms.Core.Enums;
using PROTOCOLS = Obvivo.Comms.Core.Enums.PROTOCOLS;
using OEM_Version = Obvivo.Comms.Core.Enums.OEM_Version;
using static Obvivo.Comms.Core.Protocols.PelmelioIIProtocol;

namespace Obvivo.Comms.Core.Devices
{
    /// <summary>
    /// Settings for one device plus an optional parent device (Tunel) it is reached through.
    /// Reference-typed members are shared, not duplicated, by both Copy and Clone.
    /// </summary>
    public class PelmelioIIDevice : ICloneable
    {
        public ushort PasswordID; // ID pro hesla v sfc220

        public bool AutoConnect { get; set; } = true; // true = AUTOCONNECT_ON  (true/false) (1) (false pro AC220, ostatní nastavují v SFC, u DLMS je to vypnuté natvrdo v DLMSProtocol a je to true)
        public bool AutoLogout { get; set; } = true; // true = AUTOLOGOUT_ON   (true/false) (2) (not used in all protocol implementation)(false pro AC220, HIB, DLMS, EflowSPD?, ostatní nastavují v SFC)

        /// <summary>
        /// Nullable so that "no address set" differs from address 0.
        /// </summary>
        public ushort? Address { get; set; } // Počítaná ze 4 byte adresy na cílovém zařízení // (0-65 536)         (2) /* adresa pro PG */
        /// <summary>
        /// Nullable so that "no port set" differs from port 0.
        /// </summary>
        public byte? Port { get; set; } // (0 - 10)             (3) (0/1/2/4/10 COM1/COM2/PP1(all BUSSes)/M_BUS/EMPTY)    /* port pro PG přenosový */ default TXP


        /// <summary>
        /// Starts as an empty string rather than null, so string use does not need a null check.
        /// </summary>
        public string Password = "";  // (četba)            (4) (0/null-4294967296)/receiverkey /* password pro PG, password = root pro HIE&HIB */
        public string PasswordPGP = "";   // (heslo zapisu, true, pokud jsou to pisatelné PL(AC),PL(VZD),PL(VZT),EP)
        public string UserAccesToSourcePasswordsKeys { get; set; } = ""; // Zdroje hesel a klíčů přístupné pro UŽIVATELE (byte ve formě string "0x00")
        public string FactoryAccesToSourcePasswordsKeys { get; set; } = ""; // Zdroje hesel a klíčů přístupné pro VÝROBU (byte ve formě string "0xFF")

        /// <summary>
        /// Default 1 means a single IO error ends reading on that connection.
        /// </summary>
        public int MaxReadingErrorsCountInLine { get; set; } = 1; // Max IO errors during reading on one stable connection
        public int MaxDataLength { get; set; } = 1024; // Maximalní délka dat komunikačního bloku například Stream 1024-(Hlavice + Pata)

        public PROTOCOLS ProtocolType { get; set; }

        public DATETIMEFabric TimeDevice { get; set; } // Čas na přístroji v době připojení
        public DateTime TimeFirstPC { get; set; } // Čas na PC v době připojení
        public INFORMACE_ZABEZPECENY_PRISTROJ InformaceZabezpeceniPristroj { get; set; }
        public Obvivo.Comms.Core.DataFabric.HlaviceHIE hlaviceHIE { get; set; } = new DataFabric.HlaviceHIE();


        public EnumKey ID_KEY { get; set; }
        /// <summary>
        /// Stored as given; the length is not checked here.
        /// </summary>
        public byte[] KEY { get; set; } // klíč klienta [32]
        public bool Kryptuj { get; set; }

        public VARIANT_SW VariantSW { get; set; }
        public OEM_Version ProgramOEM { get; set; }

        public EnumSourcePasswordsKeys SourceUserPasswordsKeys { get; set; }
        public EnumSourcePasswordsKeys SourceFactoryPasswordsKeys { get; set; }

        public bool smartRead { get; set; } = true; // pro Pelmelio 2 online.dat jen první a poslední

        public ContentDT souborDT { get; set; }
        /// <summary>
        /// Null when souborDT has not been loaded.
        /// </summary>
        public SYSTEMDATAKONST ConstParam
        {
            get
            {
                return souborDT?.constParam;
            }
        }
        /// <summary>
        /// Null when souborDT has not been loaded.
        /// </summary>
        public TreeStructure Parameters
        {
            get
            {
                return souborDT?.treeStructure;
            }
        }
        public DLMSProtocol DLMS { get; set; }



        public PelmelioIIDevice Tunel { get; set; }
        public PROTOCOLS typTunelu { get; set; }
        /*      
        pro PG.TXP pouze : 0x00 - HW , 0x01 - SW , 0x02 - virtuální (EXT)
        pro PG.TXM : 0x00 - HW , 0x01 - SW , 0x02 - virtuální (EXT) , 0x03 - GSM
        pro PG.TXP Lora : 0x10 - LoraWan SW , 0x11 - LoraWan Pod , 0x12 - Lo Pod
        pro PG.TXM Lora : 0x10 - LoraWan SW , 0x11 - LoraWan Pod , 0x12 - Lo Pod
        pro PG.TXP Hart : 0x20 - Hart SW , 0x21 - Hart Pod
        pro PG.TXP Flowbus : 0x30 - FB SW , 0x31 - FB Pod
     
    */
        public ZARIZENIPORT whatBus { get; set; } // Jaký port do PelmeLio primárního zařízení NR od EL (COM1, COM2, PP1-4, M-BUS, EMPTY)
        public string TunelNazev { get; set; } // Podle čeho hledat zařízení (SN) v tunelování - SN nebo ID (viz jaké zařízení)
        public byte speed { get; set; } // Rychlost komunikace na přípojném kablu

        public bool RaiseException { get; set; }



        /// <summary>
        /// Address and Port are nullable, so a missing value prints as an empty field, e.g. "[X, ,
        /// 3, ...". The Tunel part recurses through the parent chain and is empty when there is no
        /// parent.
        /// </summary>
        public override string ToString()
        {
            // The ", , " after the first bracket leaves an empty field between whatBus and
            // TunelNazev.
            return "[" + ProtocolType.ToString() + ", " + Address.ToString() + ", " + Port.ToString() + ", " + typTunelu.ToString() + ", " + speed.ToString() + ", " + whatBus.ToString() + "], , " + TunelNazev + ", [Varianta=" + VariantSW.ToString() + ", OEM=" + ProgramOEM.ToString() + ", Key=" + ID_KEY.ToString() + "], Tunel=" + Tunel?.ToString();
        }


        /// <summary>
        /// Overwrites every setting with those of oldDevice, by reference for arrays and objects,
        /// so KEY bytes, souborDT, DLMS and Tunel stay shared with oldDevice. A null oldDevice
        /// throws NullReferenceException before anything is assigned.
        /// </summary>
        public void Copy(PelmelioIIDevice oldDevice)
        {
            AutoConnect = oldDevice.AutoConnect;
            AutoLogout = oldDevice.AutoLogout;

            Address = oldDevice.Address;
            Port = oldDevice.Port;
            Password = oldDevice.Password;
            PasswordID = oldDevice.PasswordID;
            PasswordPGP = oldDevice.PasswordPGP;
            ProtocolType = oldDevice.ProtocolType;
            MaxReadingErrorsCountInLine = oldDevice.MaxReadingErrorsCountInLine;
            MaxDataLength = oldDevice.MaxDataLength;
            TimeDevice = oldDevice.TimeDevice; // Čas na přístroji v době připojení
            TimeFirstPC = oldDevice.TimeFirstPC; // Čas na PC v době připojení
            InformaceZabezpeceniPristroj = oldDevice.InformaceZabezpeceniPristroj;
            hlaviceHIE = oldDevice.hlaviceHIE;
            ID_KEY = oldDevice.ID_KEY;
            KEY = oldDevice.KEY;
            Kryptuj = oldDevice.Kryptuj;
            VariantSW = oldDevice.VariantSW; // proměnná
            ProgramOEM = oldDevice.ProgramOEM;
            SourceUserPasswordsKeys = oldDevice.SourceUserPasswordsKeys;
            SourceFactoryPasswordsKeys = oldDevice.SourceFactoryPasswordsKeys;

            UserAccesToSourcePasswordsKeys = oldDevice.UserAccesToSourcePasswordsKeys;
            FactoryAccesToSourcePasswordsKeys = oldDevice.FactoryAccesToSourcePasswordsKeys;

            smartRead = oldDevice.smartRead;


            souborDT = oldDevice.souborDT;
            DLMS = oldDevice.DLMS;


            // The whole tunnel chain is shared, not copied; a later change to the parent device is
            // seen by both devices.
            Tunel = oldDevice.Tunel;

            typTunelu = oldDevice.typTunelu;
            whatBus = oldDevice.whatBus;
            TunelNazev = oldDevice.TunelNazev;
            speed = oldDevice.speed;

            RaiseException = oldDevice.RaiseException;
        }

        /// <summary>
        /// MemberwiseClone is shallow: the clone shares KEY, souborDT, DLMS, hlaviceHIE and the
        /// Tunel chain with this instance, so changing the contents of one changes the other. Only
        /// value-type and string fields become independent.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
