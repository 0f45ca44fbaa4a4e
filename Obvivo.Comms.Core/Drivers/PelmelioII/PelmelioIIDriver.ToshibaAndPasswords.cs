/*
 * Private driver operations that each send one protocol packet and return what the device
 * answered, covering Toshiba write commands, factory and internal commands, single and group
 * passwords, encryption keys and modem info. Every method follows the same sequence: set the
 * shared progressInfo.Action text from a resource key (the internal commands skip this), create a
 * typed response object, build the request with requestFactory for a PacketGroup, wrap it with
 * commandDataFactory under the same PacketGroup, and run it through deviceCommandExecutor, which
 * fills the response. The result is read from the response only after Execute returns. The byte
 * and prefix Toshiba overloads both funnel into the MemoryStream overload, so its progress-text
 * lookup applies to all three.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using System.Linq;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {
        /// <summary>
        /// Sends the whole stream as a Toshiba command packet and returns the raw response bytes.
        /// </summary>
        private byte[] PelmelioIIWriteCommandToshiba72Response(MemoryStream toshibaCommandStream)
        {
            // Progress resource keys indexed by the command byte. Codes 0x10 and 0x01 use the same
            // key as the fallback below.
            var dicCommandMessages = new Dictionary<int, string>
            {
                {0x10, "LID_ZAPIS_V_TOSHIBA"},
                {0x01, "LID_ZAPIS_V_TOSHIBA"},
                {0x04, "LID_NASTAVE_NOVE_KALIBRACNI_TEPLOTY"},
                {0x0C, "LID_ZAPIS_ZACATKU_ENERGETICKEHO_AUDITU"},
                {0x0B, "LID_ZAPIS_KONCE_ENERGETICKEHO_AUDITU"},
                {0x13, "LID_ZAPIS_EPROMU_V_PAMETI_TOSHIBA"},
                {0x18, "LID_ZAPIS_DO_HISTORIE_PAMETI"},
                {0x00, "LID_ZAPSI_USTAVENI_HODIN"},
                {0x02, "LID_ZAPIS_USTAVENI_DATA"},
                {0x09, "LID_POCITADLO_POTE_V_TOSHIBE"},
                {0x1A, "LID_ZAPIS_PARAMETRU_MERENI"}
            };

            // -1 matches no key in the table, so an empty stream falls through to the default
            // progress text.
            var com = -1;

            // ToArray copies the whole buffer whatever the stream's Position is, so the first byte
            // written is always the one inspected. For example, a stream beginning with 0x04
            // selects the entry at key 0x04, while a first byte such as 0x05 has no entry and
            // takes the default.
            if (toshibaCommandStream.Length > 0)
                com = toshibaCommandStream.ToArray()[0];

            if (dicCommandMessages.ContainsKey(com))
                progressInfo.Action = ResourceString.GetString(dicCommandMessages[com]);
            else
                progressInfo.Action = ResourceString.GetString("LID_ZAPIS_V_TOSHIBA");

            var response = new PelmelioIIWriteCommandToshiba72Response();
            var request = requestFactory.CreatePelmelioIIProtocol(toshibaCommandStream, PacketGroup.WriteCommandToshiba72);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.WriteCommandToshiba72);
            // Execute must finish before response.Data is read, because the executor is what fills
            // the response.
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            return response.Data;
        }

        /// <summary>
        /// Convenience form for a one-byte command. It wraps the byte in a one-element stream, so
        /// the progress text is chosen by that same byte.
        /// </summary>
        private byte[] PelmelioIIWriteCommandToshiba72Response(byte toshibaCommand)
        {
            return PelmelioIIWriteCommandToshiba72Response(new MemoryStream(new[] { toshibaCommand }));
        }

        /// <summary>
        /// Builds the payload as preData followed by the remaining bytes of toshibaCommandStream,
        /// so the prefix byte decides the progress text shown.
        /// </summary>
        private byte[] PelmelioIIWriteCommandToshiba72Response(byte[] preData, MemoryStream toshibaCommandStream)
        {
            var data = new MemoryStream();
            data.Write(preData, 0, preData.Length);

            // A null stream is allowed, and then only preData is sent. CopyTo reads from the
            // source stream's current Position, so the caller must leave it at the bytes meant to
            // be appended.
            if (toshibaCommandStream != null)
                toshibaCommandStream.CopyTo(data);
            return PelmelioIIWriteCommandToshiba72Response(data);
        }

        /// <summary>
        /// Passes arg unchanged as the payload of a factory command and returns the device's
        /// response bytes.
        /// </summary>
        private byte[] PelmelioIIWriteFactoryCommand05Response(byte[] arg)
        {
            progressInfo.Action = ResourceString.GetString("LID_TOVARNI_PRIKAZ");
            var response = new PelmelioIIWriteFactoryCommand05Response();
            var request = requestFactory.CreatePelmelioIIProtocol(arg, PacketGroup.WriteFactoryCommand05);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.WriteFactoryCommand05);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            return response.Data;
        }

        /// <summary>
        /// Runs an internal command with no progress text of its own, so whatever Action was set
        /// last stays visible.
        /// </summary>
        private byte[] PelmelioIIInternalPelmelioResponse81(byte[] arg)
        {
            var response = new PelmelioIIInternalPelmelio82Response();
            var request = requestFactory.CreatePelmelioIIProtocol(arg, PacketGroup.InternalPelmelio1_81);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.InternalPelmelio1_81);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            return response.Data;
        }

        private byte[] PelmelioIIInternalPelmelioResponse82(byte[] arg)
        {
            var response = new PelmelioIIInternalPelmelio82Response();
            var request = requestFactory.CreatePelmelioIIProtocol(arg, PacketGroup.InternalPelmelio82);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.InternalPelmelio82);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            return response.Data;
        }

        /// <summary>
        /// Reads the device password with an empty request and converts the response bytes to a
        /// string using EntityFabric.GetString.
        /// </summary>
        private Password_ID PelmelioIIReadPasswordResponse6D()
        {
            progressInfo.Action = ResourceString.GetString("LID_CTENI_HESLA");
            var response = new PelmelioIIReadPassword6DResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadPassword6D);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadPassword6D);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            return new Password_ID(EntityFabric.GetString(response.Data), 0);
        }

        /// <summary>
        /// Sends the password in its SerializeOld form. No result is returned, and any failure is
        /// left to the executor.
        /// </summary>
        private void PelmelioIIWritePasswordResponse6E(DataFabric.Password_ID arg)
        {
            progressInfo.Action = ResourceString.GetString("LID_ZAPIS_HESLA");

            var response = new PelmelioIIWritePassword6EResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(arg.SerializeOld(), PacketGroup.WritePassword6E);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.WritePassword6E);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
        }

        /// <summary>
        /// Same flow as the 6E write but under PacketGroup.WritePasswordRead6F, with the same
        /// progress text.
        /// </summary>
        private void PelmelioIIWritePasswordReadResponse6F(DataFabric.Password_ID arg)
        {
            progressInfo.Action = ResourceString.GetString("LID_ZAPIS_HESLA");

            var response = new PelmelioIIWritePassword6FResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(arg.SerializeOld(), PacketGroup.WritePasswordRead6F);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.WritePasswordRead6F);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
        }

        private PasswordsFabric PelmelioIIReadGroupPasswordResponse73(byte[] arg)
        {
            progressInfo.Action = ResourceString.GetString("LID_CTENI_HESLA");

            // If the device constants report Umi_HeslaSkupin as false, the caller's argument is
            // dropped and the request goes out with an empty payload.
            if (!requestFactory.pelmelioIIDevice.ConstParam.Umi_HeslaSkupin)
                arg = new byte[] {};
            var response = new PelmelioIIReadGroupPassword73Response();
            var request = requestFactory.CreatePelmelioIIProtocol(arg, PacketGroup.ReadGroupPassword73);
            var commandData = commandDataFactory.CreateCommandData(request,
                PacketGroup.ReadGroupPassword73);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            // Returns the parsed PasswordsFabric that the response produced, not the raw bytes.
            return response.Passw;
        }

        private void PelmelioIIWriteGroupPasswordResponse74(PasswordsFabric arg)
        {
            progressInfo.Action = ResourceString.GetString("LID_ZAPIS_HESLA");

            var response = new PelmelioIIWriteGroupPassword74Response();
            // Serializes the whole PasswordsFabric into the payload, so it mirrors the structure
            // returned by the 73 read.
            var request = requestFactory.CreatePelmelioIIProtocol(arg.Serialize(), PacketGroup.WriteGroupPassword74);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.WriteGroupPassword74);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
        }

        private void PelmelioIIWriteEncriptionKeys76Response(CryptKeysFabric arg)
        {
            progressInfo.Action = ResourceString.GetString("LID_ZAPIS_SIFROVACICH_KLICU");

            var response = new PelmelioIIWriteEncriptionKeys76Response();
            // The key set goes out as its own serialized bytes. Nothing is read back.
            var request = requestFactory.CreatePelmelioIIProtocol(arg.Serialize(), PacketGroup.WriteEncryptKeys76);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.WriteEncryptKeys76);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
        }

        private PelmelioIIReadModemInfo87Response PelmelioIIReadModemInfoResponse87()
        {
            progressInfo.Action = ResourceString.GetString("LID_CTU_VERZIM");
            var response = new PelmelioIIReadModemInfo87Response();
            var request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadModemInfo87);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadModemInfo87);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            // Once the reply arrives, the device serial number from its registration block is
            // passed to the executor's LogUniqueFileName. The whole response object is then
            // returned to the caller.
            deviceCommandExecutor.LogUniqueFileName(response.Registrace.VyrobniCisloPristroje);
            return response;
        }
    }
}
