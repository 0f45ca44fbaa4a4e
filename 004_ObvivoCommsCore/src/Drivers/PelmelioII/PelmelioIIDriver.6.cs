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
        private byte[] PelmelioIIReadArchivesResponse91(Enums.ARCHIVETYPE archiveType, ushort offsetParameter, DATETIMEFabric start)
        {
            var dataStream = new MemoryStream();
            dataStream.WriteByte((byte) archiveType);
            // BitConverter uses the machine's byte order. On little-endian hardware, offset 0x0102
            // goes out as 02 01. The payload is the archive type byte, then the 2-byte offset,
            // then the time clamped to the MIN/MAX range.
            dataStream.Write(BitConverter.GetBytes(offsetParameter), 0, 2);
            start.SerializeOnlyRange(dataStream, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);
            var response = new PelmelioIIReadArchives91Response();
            var request = requestFactory.CreatePelmelioIIProtocol(dataStream, PacketGroup.ReadArchives91);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ReadArchives91);
            // Step(-1) is called before the archive read in the 91, 7C and 7D requests, but the 7B
            // request does not call it.
            dje_zT4RKAQWU_ejd.Step(-1);

            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);

            var data = response.Data;

            return data;
        }

        private PelmelioIIReadArchives7BResponse PelmelioIIReadArchivesResponse7B(Enums.ARCHIVETYPE archiveType, DATETIMEFabric from,
            DATETIMEFabric to)
        {
            var dataStream = new MemoryStream();
            dataStream.WriteByte((byte) archiveType);
            // From and to are each clamped to the same MIN/MAX range. If they are swapped, the
            // device receives them in that order.
            from.SerializeOnlyRange(dataStream, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);
            to.SerializeOnlyRange(dataStream, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);

            var response = new PelmelioIIReadArchives7BResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(dataStream, PacketGroup.ReadArchives7B);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ReadArchives7B);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);

            return response;
        }

        private byte[] PelmelioIIReadArchivesResponse7C(Enums.ARCHIVETYPE archiveType, uint startPosParameter, ushort counter)
        {
            // BinaryWriter always writes little-endian. The payload is 7 bytes: type (1), start
            // position (4), count (2).
            var writer = new BinaryWriter(new MemoryStream());
            writer.Write((byte) archiveType);
            writer.Write(startPosParameter);
            writer.Write(counter);
            var response = new PelmelioIIReadArchives7CResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(writer, PacketGroup.ReadArchives7C);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ReadArchives7C);
            dje_zT4RKAQWU_ejd.Step(-1);

            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);

            var data = response.Data;

            return data;
        }

        private byte[] PelmelioIIReadArchivesResponse7D(Enums.ARCHIVETYPE archiveType, ushort offsetParameter, DATETIMEFabric start)
        {
            var dataStream = new MemoryStream();
            dataStream.WriteByte((byte) archiveType);
            // Same layout as the 91 request: type byte, 2-byte offset, clamped time. Only the
            // packet group differs.
            dataStream.Write(BitConverter.GetBytes(offsetParameter), 0, 2);
            start.SerializeOnlyRange(dataStream, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);

            var response = new PelmelioIIReadArchives7DResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(dataStream, PacketGroup.ReadArchives7D);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ReadArchives7D);
            dje_zT4RKAQWU_ejd.Step(-1);

            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);

            var data = response.Data;

            return data;
        }

        private PelmelioIIReadArchives7BResponse PelmelioIIReadArchives7BResponse(Enums.ARCHIVETYPE archiveType, DATETIMEFabric from,
            DATETIMEFabric to, bool useNewMethod)
        {
            PelmelioIIReadArchives7BResponse response;
            // useNewMethod selects the 7B request over the older 67 request. The arguments are the
            // same in both cases.
            if (useNewMethod)
            {
                response = PelmelioIIReadArchivesResponse7B(archiveType, from, to);
            }
            else
            {
                // The old 67 reply is copied field by field into the 7B shape, so callers deal
                // with a single type whichever method is used. Fields not listed keep their
                // defaults.
                var res = PelmelioIIReadArchivesResponse67(archiveType, from, to);
                response = new PelmelioIIReadArchives7BResponse
                {
                    Archiv = res.Archiv,
                    DelkaArchivu = res.DelkaArchivu,
                    PosledniZaznam = res.PosledniZaznam,
                    PrvniChtenyZaznam = res.PrvniChtenyZaznam,
                    PocetChtenychZaznamu = res.PocetChtenychZaznamu
                };
            }
            return response;
        }

        private byte[] PelmelioIIReadArchivesResponse7D(Enums.ARCHIVETYPE archiveType, ushort offsetParameter, DATETIMEFabric start, bool useNewMethod)
        {
            byte[] data;
            // The new 7D request and the older 91 request take identical arguments and return raw
            // data bytes.
            if (useNewMethod)
            {
                data = PelmelioIIReadArchivesResponse7D(archiveType, offsetParameter, start);
            }
            else
            {
                data = PelmelioIIReadArchivesResponse91(archiveType, offsetParameter, start);
            }
            return data;
        }

        private byte[] PelmelioIIReadArchivesResponse7C(Enums.ARCHIVETYPE archiveType, uint startPosParameter, ushort counter, bool useNewMethod)
        {
            byte[] data;
            if (useNewMethod)
            {
                data = PelmelioIIReadArchivesResponse7C(archiveType, startPosParameter, counter);
            }
            else
            {
                // The old read takes a 16-bit start position, so the cast keeps only the low 16
                // bits. For example, 70000 becomes 4464 (70000 - 65536). Positions above 65535 are
                // only correct on the new path.
                data = PelmelioIIReadArchivesResponseOld(archiveType, (ushort) startPosParameter, counter);
            }

            return data;
        }

        private void PelmelioIIInitFtpResponse78(DATETIMEFabric arg)
        {
            var response = new PelmelioIIInitFTP78Response();
            // The full serialized time is sent here, without the range clamping used by the
            // archive reads.
            var request = requestFactory.CreatePelmelioIIProtocol(arg.Serialize(), PacketGroup.InitFTP78);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.InitFTP78);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
        }

        private DATETIMEFabric PelmelioIIWriteTimeResponse69(DATETIMEFabric arg)
        {
            // The message is set before the command is built, so it is in place while the request
            // runs.
            dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_ZAPISI_CAS");
            var response = new PelmelioIIWriteTime69Response();
            var request = requestFactory.CreatePelmelioIIProtocol(arg.Serialize(), PacketGroup.WriteTime69);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.WriteTime69);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);

            // The device time and the PC time are recorded together right after the write command,
            // so they refer to the same moment. They are only stored once Execute has returned.
            requestFactory.pelmelioIIDevice.TimeDevice = arg;
            requestFactory.pelmelioIIDevice.TimeFirstPC = DateTime.Now;

            // The return value is the time the response reports back, not arg itself.
            return response.checkDateTime;
        }

        private void PelmelioIIResetDeviceResponse6B()
        {
            dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_RESET_PRISTROJE");
            var response = new PelmelioIIResetDevice6BResponse();
            // Reset carries no payload, only the packet group.
            var request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ResetDevice6B);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ResetDevice6B);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
        }

        private string[] PelmelioIIReadDSFGKey72Response(byte command)
        {
            // The message is set only when it is empty, so a caller that already set more specific
            // text keeps it.
            if (string.IsNullOrEmpty(dje_zT4RKAQWU_ejd.Action))
                dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_CTENI_V_TOSHIBA");
            var response = new PelmelioIIReadDSFGKey72Response();
            var request = requestFactory.CreatePelmelioIIProtocol(new[] { command }, PacketGroup.WriteCommandToshiba72);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.WriteCommandToshiba72);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
            return response.Data;
        }

        private byte[] PelmelioIIWriteCommandToshiba72Response(MemoryStream toshibaCommandStream)
        {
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

            var com = -1;

            // The first byte of the stream picks the progress message. If the stream is empty, com
            // stays -1, matches no key, and the generic write message is used.
            if (toshibaCommandStream.Length > 0)
                com = toshibaCommandStream.ToArray()[0];

            // Codes 0x10 and 0x01 share the generic message on purpose. Any code not listed here
            // also falls back to it, so adding a new command needs no change here unless it wants
            // its own text.
            if (dicCommandMessages.ContainsKey(com))
                dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(dicCommandMessages[com]);
            else
                dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_ZAPIS_V_TOSHIBA");

            var response = new PelmelioIIWriteCommandToshiba72Response();
            var request = requestFactory.CreatePelmelioIIProtocol(toshibaCommandStream, PacketGroup.WriteCommandToshiba72);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.WriteCommandToshiba72);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);

            var data = response.Data;
            return data;
        }

        private byte[] PelmelioIIWriteCommandToshiba72Response(byte toshibaCommand)
        {
            // A one-byte stream, so the message is chosen by this byte.
            var response = PelmelioIIWriteCommandToshiba72Response(new MemoryStream(new[] { toshibaCommand }));
            return response;
        }

        private byte[] PelmelioIIWriteCommandToshiba72Response(byte[] preData, MemoryStream toshibaCommandStream)
        {
            var data = new MemoryStream();
            // preData must not be null. Write throws on a null array.
            data.Write(preData, 0, preData.Length);

            // CopyTo reads from the current Position of toshibaCommandStream. The caller must
            // rewind the stream after writing it, otherwise only preData is sent. A null stream
            // sends preData alone.
            if (toshibaCommandStream != null)
                toshibaCommandStream.CopyTo(data);
            var response = PelmelioIIWriteCommandToshiba72Response(data);
            return response;
        }

        private byte[] PelmelioIIWriteFactoryCommand05Response(byte[] arg)
        {
            dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_TOVARNI_PRIKAZ");
            var response = new PelmelioIIWriteFactoryCommand05Response();
            var request = requestFactory.CreatePelmelioIIProtocol(arg, PacketGroup.WriteFactoryCommand05);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.WriteFactoryCommand05);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
            var data = response.Data;
            return data;
        }

        private byte[] PelmelioIIInternalPelmelioResponse81(byte[] arg)
        {
            var response = new PelmelioIIInternalPelmelio82Response();
            var request = requestFactory.CreatePelmelioIIProtocol(arg, PacketGroup.InternalPelmelio1_81);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.InternalPelmelio1_81);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
            var data = response.Data;
            return data;
        }

        private byte[] PelmelioIIInternalPelmelioResponse82(byte[] arg)
        {
            var response = new PelmelioIIInternalPelmelio82Response();
            var request = requestFactory.CreatePelmelioIIProtocol(arg, PacketGroup.InternalPelmelio82);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.InternalPelmelio82);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
            var data = response.Data;
            return data;
        }

        private Password_ID PelmelioIIReadPasswordResponse6D()
        {
            dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_CTENI_HESLA");
            var response = new PelmelioIIReadPassword6DResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadPassword6D);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ReadPassword6D);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
            // The password text read from the reply is wrapped with id 0.
            Password_ID password = new Password_ID(EntityFabric.GetString(response.Data), 0);
            return password;
        }

        private void PelmelioIIWritePasswordResponse6E(DataFabric.Password_ID arg)
        {
            dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_ZAPIS_HESLA");

            var response = new PelmelioIIWritePassword6EResponse();
            // The write uses the older serialization of the password.
            var request = requestFactory.CreatePelmelioIIProtocol(arg.SerializeOld(), PacketGroup.WritePassword6E);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.WritePassword6E);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
        }

        private void PelmelioIIWritePasswordReadResponse6F(DataFabric.Password_ID arg)
        {
            dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_ZAPIS_HESLA");

            var response = new PelmelioIIWritePassword6FResponse();
            // Same payload as the 6E write, sent with the 6F packet group.
            var request = requestFactory.CreatePelmelioIIProtocol(arg.SerializeOld(), PacketGroup.WritePasswordRead6F);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.WritePasswordRead6F);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
        }

        private PasswordsFabric PelmelioIIReadGroupPasswordResponse73(byte[] arg)
        {
            dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_CTENI_HESLA");

            // If the device constant says it has no group passwords, the argument is dropped and
            // an empty payload is sent.
            if (!requestFactory.pelmelioIIDevice.ConstParam.Umi_HeslaSkupin)
                arg = new byte[] {};
            var response = new PelmelioIIReadGroupPassword73Response();
            var request = requestFactory.CreatePelmelioIIProtocol(arg, PacketGroup.ReadGroupPassword73);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request,
                PacketGroup.ReadGroupPassword73);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);

            var res = response.Passw;

            return res;
        }

        private void PelmelioIIWriteGroupPasswordResponse74(PasswordsFabric arg)
        {
            dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_ZAPIS_HESLA");

            var response = new PelmelioIIWriteGroupPassword74Response();
            var request = requestFactory.CreatePelmelioIIProtocol(arg.Serialize(), PacketGroup.WriteGroupPassword74);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.WriteGroupPassword74);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
        }

        private void PelmelioIIWriteEncriptionKeys76Response(CryptKeysFabric arg)
        {
            dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_ZAPIS_SIFROVACICH_KLICU");

            var response = new PelmelioIIWriteEncriptionKeys76Response();
            var request = requestFactory.CreatePelmelioIIProtocol(arg.Serialize(), PacketGroup.WriteEncryptKeys76);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.WriteEncryptKeys76);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
        }

        private PelmelioIIReadModemInfo87Response PelmelioIIReadModemInfoResponse87()
        {
            dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_CTU_VERZIM");
            var response = new PelmelioIIReadModemInfo87Response();
            var request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadModemInfo87);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ReadModemInfo87);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
            // The log file name uses the device serial number from the reply, so this must run
            // after Execute has filled in the response.
            deviceCommandExecutor.LogUniqueFileName(response.Registrace.VyrobniCisloPristroje);
            return response;
        }
    }
}
