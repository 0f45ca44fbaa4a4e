using KeyManager;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver: IDeviceDriver
    {
        /// <summary>
        /// Ulozi sktruktoru modulu v Eval resp. do paketu pro flash
        /// </summary>
        public void SaveModulDT(ContentDT souborDT, ZARIZENIDATA zarizeni)
        {
            // Runtime pameti
            souborDT.otvorPodblok();

            // The module RAM goes under the device's own group rather than a fixed ID, followed by
            // the encoder RAM.
            souborDT.zapisPodblok(zarizeni.Group, zarizeni.RamModulu);
            souborDT.zapisPodblok(Enums.ID_Group.ID_FlashEncoderGWF, zarizeni.RamEncoder);

            // The runtime temperature block writes its Data only when present, otherwise null,
            // like the null-conditional writes below.
            souborDT.zapisPodblok(Enums.ID_Group.ID_FlashTeplotaPico, zarizeni.AnalogFlashTeplota == null ? null : zarizeni.AnalogFlashTeplota.Data);

            // Konfiguracni pameti
            souborDT.zapisPodblok(Enums.ID_Group.ID_EepromTeplota, zarizeni.FlashTeplotaLiteELCOR3?.Data);
            // Missing configuration modules pass null for their sub-block instead of being
            // skipped, so every group ID is still written in this fixed order.
            souborDT.zapisPodblok(Enums.ID_Group.ID_EepromTlak, zarizeni.AnalogEepromTlak?.Data);
            souborDT.zapisPodblok(Enums.ID_Group.ID_EepromTlakTeplotaPico, zarizeni.AnalogEepromTlakTeplota?.Data);

            souborDT.zapisPodblok(Enums.ID_Group.ID_FlashBaromTlak, zarizeni.FlashBaromTlak?.Data);
            
            souborDT.zapisPodblok(Enums.ID_Group.ID_AnalogFlashProud1, zarizeni.AnalogFlashProud1?.Data);
            souborDT.zapisPodblok(Enums.ID_Group.ID_AnalogFlashProud2, zarizeni.AnalogFlashProud2?.Data);
            souborDT.zapisPodblok(Enums.ID_Group.ID_AnalogFlashProud3, zarizeni.AnalogFlashProud3?.Data);
            souborDT.zapisPodblok(Enums.ID_Group.ID_AnalogFlashProud4, zarizeni.AnalogFlashProud4?.Data);

            souborDT.zapisPodblok(Enums.ID_Group.ID_VerzeFW_Klavesnice, zarizeni.Klavesnice?.Data);

            souborDT.zapisPodblok(Enums.ID_Group.ID_FlashKorekcniCitac1, zarizeni.FlashKorekcniCitac1?.Data);
            souborDT.zapisPodblok(Enums.ID_Group.ID_FlashKorekcniCitac2, zarizeni.FlashKorekcniCitac2?.Data);
            
            souborDT.zapisPodblok(Enums.ID_Group.ID_KonfiguraceModulu, zarizeni.KonfiguraceModulu?.Data);
            
            // The sub-block is closed under the packet group and device type before Parse, so all
            // writes above must come first and Parse sees only the finished sub-block.
            souborDT.zatvorPodblok(PacketGroup.InternalModbus80, zarizeni.Typ);
            souborDT.Parse(PacketGroup.InternalModbus80);
        }


        /// <summary>
        /// Prihlaseni
        /// </summary>
        public void Login(COMMAND command, SUB_COMMAND subCommand)
        {
            // checkParam runs before any protocol command is sent.
            checkParam();

            // Spusteni prikazu
            if (this.requestFactory.pelmelioIIDevice.ProtocolType == Enums.PROTOCOLS.DSFG)
                VanillaExecute(COMMAND.DSFG_LOGIN, SUB_COMMAND.NONE, null);

            // Only the DSFG and DLMS protocol types log in here; for any other protocol type
            // nothing is sent, and the command and subCommand arguments are not used.
            if (this.requestFactory.pelmelioIIDevice.ProtocolType == Enums.PROTOCOLS.DLMS)
                VanillaExecute(COMMAND.DLMS_LOGIN, SUB_COMMAND.NONE, null);
        }


        /// <summary>
        /// Odhlaseni
        /// </summary>
        public void Logout(COMMAND command, SUB_COMMAND subCommand)
        {
            // Zarizeni budem odhlasovat? Pokud je to Logout v ramci zapisu, tak ne.
            if (this.requestFactory.pelmelioIIDevice.ProtocolType == Enums.PROTOCOLS.DSFG
                && command != COMMAND.WRITE_PARAMETERS)
                VanillaExecute(COMMAND.DSFG_LOGOUT, SUB_COMMAND.NONE, null);

            // Neither DSFG nor DLMS logs out when the caller is WRITE_PARAMETERS, so the session
            // stays open across the write; any other command logs out.
            if (this.requestFactory.pelmelioIIDevice.ProtocolType == Enums.PROTOCOLS.DLMS
                && command != COMMAND.WRITE_PARAMETERS)
                VanillaExecute(COMMAND.DLMS_LOGOUT, SUB_COMMAND.NONE, null);
        }
    }
}
