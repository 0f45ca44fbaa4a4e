/*
 * Packs, sends and reads actual values for the device protocol, and turns write-status replies
 * into message text. PrepareWriteActualValue takes the edit code from PARAM.TypeEditActualValue,
 * scales the user value by the quantity's Digit (and Offset for analog), checks its range and
 * builds a byte frame whose length must equal the total expected for that code. _WriteActVal sends
 * a frame as a WriteActualValue65 packet, first reading device constants through ExecuteOperation
 * when none are cached, and _getActualValues reads the ReadActualValues64 block.
 * DejTypChybyDoplneniKontrola builds text from a StatusParam, and the two stream helpers work on a
 * MemoryStream and put its position back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Communication;
using System.Data;
using System.IO;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    /// <summary>
    /// Driver, který se používá pro komunikaci s elgasovskými přístroji. Je použit pro zpětnou kompatibilitu komunikačního systému
    /// </summary>
    public partial class PelmelioIIDriver : IDeviceDriver
    {
        /// <summary>
        /// Control of written parameter
        /// </summary>
        public static string DejTypChybyDoplneniKontrola(StatusParam status, PARAM.TreeStructure treeStructure)
        {   // Control of written parameter
            // typzprava collects the reason part of the not-processed message, while prop is the
            // text finally returned.
            string typzprava = "";

            string prop = String.Empty;
            // The checks below are not exclusive: every matching branch overwrites prop, so the
            // last match wins. For example, a KOMUNIKACE status whose Attrib has Systemy set ends
            // with the system archive text. An exception inside the try, such as an index outside
            // a text table, is swallowed. prop then keeps what the last completed branch set, or
            // stays empty and reaches the fallback.
            try
            {
                // In this branch Hodnota indexes the parameter-check text table.
                if (status.Typ == Enums.TYP.KOMUNIKACE && status.Cislo == (byte)Enums.POLEKOMUNIKACE.STATUSPARAM)
                {   // Description of parameter
                    prop = string.Format("{0}: {1}.", ResourceString.GetString(ResourcesText.TxtParameter), ResourceString.GetString(Constants.TXTPoleSKontrolaParametru[status.Hodnota]));
                }

                // Here the roles swap: Cislo indexes the compression error texts and is also
                // printed as the error number.
                if (status.Typ == Enums.TYP.KOMUNIKACE && status.Hodnota == (byte)Enums.DATACHYBA.ERRORKOMPRESS)
                {   // Compression error info
                    prop = string.Format("{0}: {1} - {2}.", ResourceString.GetString(ResourcesText.TxtErrorInCompress), status.Cislo, ResourceString.GetString(Constants.TxtErrorKompressStrings[status.Cislo]));
                }

                // Cislo picks the system archive setup name and Hodnota picks the check reason, so
                // one line names both the item and the reason.
                if (status.Attrib.Systemy || status.Attrib.JeSystemElcor3)
                {   // Info about system archive setup
                    prop = string.Format("{0}: {1} - {2}.", ResourceString.GetString(ResourcesText.TxtParameter), ResourceString.GetString(Constants.TxtPoleSetupArchiveSystem[status.Cislo]), ResourceString.GetString(Constants.TXTPoleSKontrolaParametru[status.Hodnota]));
                }

                if (status.Attrib.MajiArchivniNeboOkamzitouHodnotu || status.Attrib.VelicinyBezHodnoty)
                {   // Writing error, when data does not have his own value
                    // The generic reason comes from Hodnota. When Hodnota is CHYBATYP, the switch
                    // below replaces it with a text chosen by object type.
                    typzprava = ResourceString.GetString(Constants.TXTPoleSKontrolaParametru[status.Hodnota]);
                    if (status.Hodnota == (byte)Enums.ODPOVEDSTAVUWRITE.CHYBATYP)
                    {
                        // Types in the long list get the write-from-object text, BINSTAV gets the
                        // write-to-object text and DIAGNOSTIKA gets the diagnostic-read text. Any
                        // other type keeps the generic reason set above.
                        switch (status.Typ)
                        {
                            case Enums.TYP.ANALOG:
                            case Enums.TYP.CITAC:
                            case Enums.TYP.CITACPREP:
                            case Enums.TYP.KOEFPREP:
                            case Enums.TYP.CITACNAHR:
                            case Enums.TYP.CITACPREPNAHR:
                            case Enums.TYP.KOMPRES:
                            case Enums.TYP.OKNO:
                            case Enums.TYP.CITACKOR:
                            case Enums.TYP.BINARVYSTUP:
                            case Enums.TYP.CITACDOUBLE:
                            case Enums.TYP.CITACNAHRDOUBLE:
                            case Enums.TYP.OKNOTARIF:
                            case Enums.TYP.CITONTIMESCHEDULEACT:
                            case Enums.TYP.ARCHIVORLOGHEADERSTR:
                            case Enums.TYP.PRUTOKMOL:
                            case Enums.TYP.PRUTOKMOLPREP:
                            case Enums.TYP.VOLANIMAPA:
                            case Enums.TYP.QUICKBUTTONMAPA:
                            case Enums.TYP.SMSCTRMAPA:
                            case Enums.TYP.SMSTXTMAPA:
                            case Enums.TYP.MODEM:
                            case Enums.TYP.MODBUSMAPA_E3:
                                typzprava = ResourceString.GetString(ResourcesText.TxtWriteDataFromObject);
                                break;

                            case Enums.TYP.BINSTAV:
                                typzprava = ResourceString.GetString(ResourcesText.TxtWriteDataToObject);
                                break;

                            case Enums.TYP.DIAGNOSTIKA:
                                typzprava = ResourceString.GetString(ResourcesText.TxtReadDiagnostic);
                                break;

                            default:
                                break;
                        }
                    }
                    // A zero Hodnota on a status with PRISTUPODEPREN set appends the
                    // TxtPrazdnaPaternaOdpreni text to the reason.
                    if (status.Hodnota == 0 && status.PRISTUPODEPREN)
                    {
                        typzprava += ResourceString.GetString(ResourcesText.TxtPrazdnaPaternaOdpreni);
                    }
                    // treeStructure may be null. When no object is found, the label is generated
                    // from a fresh OBJEKTCISLODATA with ZNACKA_PORADI and the name stays empty.
                    // The result has the form " notprocessed; label - name", a line break, then
                    // the reason.
                    OBJEKTCISLODATA objektcislodata = treeStructure?.FindObjectTypCislo(status.Typ, status.Cislo);
                    prop = string.Format(" {0}; {1} - {2}\r\n{3}", ResourceString.GetString(ResourcesText.TxtOperationNotProcessed), objektcislodata?.Oznaceni ?? (new OBJEKTCISLODATA(status.Typ, status.Cislo)).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI), objektcislodata?.Nazev ?? string.Empty, typzprava);
                }

            }
            catch { }
            // This fallback runs when no branch applied or the try threw. If Hodnota lies past the
            // text table, the code is shown twice in hex: a status ANALOG, 3, 0xC8 gives "ANALOG
            // 3; 0xC8(0xC8)".
            if (string.IsNullOrEmpty(prop))
            {
                string prtyp = (status.Hodnota < Constants.TXTPoleSKontrolaParametru.Length) ? ResourceString.GetString(Constants.TXTPoleSKontrolaParametru[status.Hodnota]) : "0x" + status.Hodnota.ToString("X2"); ;
                prop = string.Format("{0} {1}; {2}(0x{3:X2})", status.Typ, status.Cislo, prtyp, status.Hodnota);
            }

            return prop;
        }

        /// <summary>
        /// Read and create data to write
        /// </summary>
        public static byte[] PrepareWriteActualValue(PARAM.ActualNodeStructure actualNode, double value, ActualValueSetup.TYPEVALUE typeValue = ActualValueSetup.TYPEVALUE.Absolute)
        {
            // value are values val_edit * velicina.digit
            double hodnota_tmp;
            short edittyp = -1;
            ushort modbusnapocet;
            uint scitacvelicin;
            double max = 1000000000.0;

            // Negative results are refusal codes, not types: -3 break, -1 refused, -2 no access
            // rights. Any other value is the edit code TypeEditActualValue gives (the type byte sent), compared below.
            edittyp = PARAM.TypeEditActualValue(actualNode, typeValue);

            if (edittyp == -3)
            {
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
            }
            else if (edittyp == -1)
            {
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.REFUSED_EXECUTE);
            }
            else if (edittyp == -2)
            {
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.HAVE_NOT_ACCSESS_AUTHORITY);
            }

            // The frame starts with a five-byte header: a random byte, the edit code, the
            // quantity's Cislo and the AdrOkam bytes in BitConverter's byte order. modbusnapocet
            // holds the expected total length, which is the header plus the width of the value
            // that follows.
            var data = new List<byte>();

            Random random = new Random();
            // Random.Next(255) excludes its upper bound, so this byte ranges from 0 to 254.
            int r = random.Next(255);
            data.Add((byte)r);
            data.Add((byte)edittyp);
            data.Add(actualNode.Velicina.Cislo);
            data.AddRange(BitConverter.GetBytes(actualNode.Velicina.AdrOkam));
            modbusnapocet = 5;
            // An edit code matched by none of the branches below adds no value bytes. It keeps the
            // count at 5, so only the header is returned.
            if (edittyp == 0)
            {   // ANALOG
                modbusnapocet = 7;
                double vstup = value;
                // The analog raw value is (value - Offset) / Digit, truncated rather than rounded.
                // With Offset 0 and Digit 0.1, a value of 12.37 gives 123.7, which is sent as the
                // two-byte 123. Raw values outside [0, 65536) are rejected.
                hodnota_tmp = (vstup - ((PARAM.ANALOGDATA)actualNode.Velicina).Offset) / ((PARAM.ANALOGDATA)actualNode.Velicina).Digit;
                var hodnota = (ushort)(hodnota_tmp);

                if (hodnota_tmp >= 0 && hodnota_tmp < 65536)
                {
                    data.AddRange(BitConverter.GetBytes(hodnota));
                }
                else
                {

                    double offset = ((PARAM.ANALOGDATA)actualNode.Velicina).Offset;
                    max = (ushort.MaxValue) * ((PARAM.ANALOGDATA)actualNode.Velicina).Digit + ((PARAM.ANALOGDATA)actualNode.Velicina).Offset;
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.VALUE_OVER_RANGE);
                }
            }
            if (edittyp == 4 || edittyp == 1 || edittyp == 2)
            {   // IMPULS
                modbusnapocet = 9;
                // Adding 0.5 before the uint cast rounds to the nearest step: value 2.506 with
                // Digit 0.01 gives 251.1, which becomes 251. For edit code 2 the raw value is
                // clamped to 65535 before the range check, so oversized inputs are sent as 65535
                // instead of failing.
                hodnota_tmp = 0.5 + value / ((PARAM.IMPVYSTUPDATA)(actualNode.Velicina)).Digit;
                if (edittyp == 2 && hodnota_tmp > ushort.MaxValue)
                    hodnota_tmp = ushort.MaxValue;
                var vel_ima = (uint)(hodnota_tmp);

                if (hodnota_tmp >= 0 && hodnota_tmp <= 999999999.9)
                {
                    data.AddRange(BitConverter.GetBytes(vel_ima));
                }
                else
                {
                    max = 999999999 * ((PARAM.IMPVYSTUPDATA)(actualNode.Velicina)).Digit;
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.VALUE_OVER_RANGE);
                }
            }
            // These types send value / Digit as an eight-byte double. The upper limit depends on
            // the type and on what the device reports.
            if (edittyp == (byte)Enums.TYP.ANALOGVYSTUP || edittyp == (byte)Enums.TYP.COUNTCALCHALL || edittyp == (byte)Enums.TYP.COUNTCALCHALLPREP)
            {   // DOUBLE - ANALOG VYSTUP
                modbusnapocet = 13;
                hodnota_tmp = value / ((PARAM.VELICINADIGITDOUBLEDATA)actualNode.Velicina).Digit;    // velicinu do prenasene hodnoty
                if (edittyp == (byte)Enums.TYP.COUNTCALCHALL)
                {
                    // On Umi_ELCOR3 devices, COUNTCALCHALL sends the unscaled value, and its limit
                    // is 10^Pretoceni - 1. For example, Pretoceni 8 allows up to 99999999.
                    if (actualNode.Velicina.OwnerTreeStructure.ConstParam.Umi_ELCOR3)
                    {   // minimalni verze pro TS3N, AC74 => souvisi s TS3-ressources/ts3-comm-1643-reading-data-bug-timestamp-and-hdo.pdf
                        hodnota_tmp = value;
                        max = Math.Pow(10, ((PARAM.CITACKORDATA)actualNode.Velicina).Pretoceni) - 1;
                    }
                    else
                    {
                        max = 999999999;
                    }
                }
                else if (actualNode.Velicina.OwnerTreeStructure.ConstParam.UmiPocetMistObjemuPrep)
                {
                    // PocetCelychMistObjemPrep gives the number of whole digits, and zero falls
                    // back to the eleven-digit limit. For example, 6 allows up to 999999.
                    if (actualNode.SystemTag.PocetCelychMistObjemPrep == 0)
                    {
                        max = 99999999999;
                    }
                    else
                    {
                        max = (Math.Pow(10, actualNode.SystemTag.PocetCelychMistObjemPrep) - 1);
                    }
                }
                else
                {
                    // Without either capability, the system type picks the digit limit, and types
                    // not listed get nine digits.
                    switch (actualNode.SystemTag.Typ)
                    {
                        case Enums.TYP.SYSTEMNANOELCOR:
                            max = 9999999999;
                            break;

                        case Enums.TYP.SYSTEMMELCOR2:
                        case Enums.TYP.SYSTEMMAXELCOR2:
                            max = 99999999999;
                            break;

                        default:
                            max = 999999999;
                            break;
                    }
                }

                // The check applies to the value actually written, which is scaled except in the
                // ELCOR3 COUNTCALCHALL case.
                if (hodnota_tmp >= 0 && hodnota_tmp <= max)
                {
                    data.AddRange(BitConverter.GetBytes(hodnota_tmp));
                }
                else
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.VALUE_OVER_RANGE);
                }
            }
            if (edittyp == 15)
            {   // DOUBLE - ENERGIE VYSTUP
                modbusnapocet = 13;
                hodnota_tmp = value / ((PARAM.ENERGIEDATA)actualNode.Velicina).Digit;   // velicinu do prenasene hodnoty
                // The scaled value is written. No range is
                // checked for this type.
                data.AddRange(BitConverter.GetBytes(hodnota_tmp));
            }
            if (edittyp == 3)
            {   // CITAC 
                modbusnapocet = 9;
                // The counter is rounded like the impulse branch and accepted while the rounded
                // raw value stays below Pretoceni + 0.1. With Pretoceni 1000000, value / Digit =
                // 999999.5 becomes 1000000.0 and is sent as 1000000.
                hodnota_tmp = 0.5 + value / ((PARAM.CITACDATA)(actualNode.Velicina)).Digit;
                scitacvelicin = (uint)(hodnota_tmp);

                if (hodnota_tmp >= 0 && hodnota_tmp < (((PARAM.CITACDATA)(actualNode.Velicina)).Pretoceni + 0.1))
                {
                    data.AddRange(BitConverter.GetBytes(scitacvelicin));
                }
                else
                {
                    max = ((((PARAM.CITACDATA)(actualNode.Velicina)).Pretoceni) - 1) * ((PARAM.CITACDATA)(actualNode.Velicina)).Digit;
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.VALUE_OVER_RANGE);
                }
            }
            if (edittyp == 10)
            {   // CITAC 
                modbusnapocet = 9;
                // This branch has the same rounding and limit as edit code 3, but takes Digit and
                // Pretoceni from the tariff counter data.
                hodnota_tmp = 0.5 + value / ((PARAM.CITACTARIFDATA)(actualNode.Velicina)).Digit;
                scitacvelicin = (uint)(hodnota_tmp);

                if (hodnota_tmp >= 0 && hodnota_tmp < (((PARAM.CITACTARIFDATA)(actualNode.Velicina)).Pretoceni + 0.1))
                {
                    data.AddRange(BitConverter.GetBytes(scitacvelicin));
                }
                else
                {
                    max = ((((PARAM.CITACTARIFDATA)(actualNode.Velicina)).Pretoceni) - 1) * ((PARAM.CITACTARIFDATA)(actualNode.Velicina)).Digit;
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.VALUE_OVER_RANGE);
                }
            }
            if (edittyp == 6)
            {   // BIN OUT
                modbusnapocet = 6;
                // Any nonzero value, negative values included, is sent as 1, so only 0 and 1 ever
                // leave this branch.
                if (value == 0.0)
                {   // ELCOR2 - pouze 0 nebo 1
                    data.Add(0);
                }
                else
                {   // ELCOR2 - pouze 0 nebo 1
                    data.Add(1);
                }
            }
            if (edittyp == 16)
            {   // CITAC DOUBLE
                modbusnapocet = 9;
                hodnota_tmp = 0.5 + value / ((PARAM.CITACDATA)(actualNode.Velicina)).Digit;
                scitacvelicin = (uint)(hodnota_tmp);

                // The limit depends on Bit_Nepretacet. When it is false, the raw value must stay
                // within nine digits. When it is true, the limit is the full uint range, and
                // 4294967295.9 still casts to 4294967295.
                if (actualNode.Velicina.Bit_Nepretacet == false && (hodnota_tmp < 0 || hodnota_tmp > 999999999.9))
                {
                    max = 999999999 * ((PARAM.CITACDATA)(actualNode.Velicina)).Digit;
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.VALUE_OVER_RANGE);
                }
                if (actualNode.Velicina.Bit_Nepretacet == true && (hodnota_tmp < 0 || hodnota_tmp > 4294967295.9))
                {
                    max = 4294967295 * ((PARAM.CITACDATA)(actualNode.Velicina)).Digit;
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.VALUE_OVER_RANGE);
                }
                data.AddRange(BitConverter.GetBytes(scitacvelicin));
            }
            if (edittyp == (byte)Enums.TYP.VIRTUALINT)
            {   // VIRTUAL INT ELCOR3N
                modbusnapocet = 9;
                // VIRTUALINT is not divided by any Digit. The value itself is rounded to the
                // nearest integer and limited to nine digits.
                hodnota_tmp = 0.5 + value;
                uint virtual_int = (uint)(hodnota_tmp);
                if (hodnota_tmp >= 0 && hodnota_tmp <= 999999999.9)
                {
                    data.AddRange(BitConverter.GetBytes(virtual_int));
                }
                else
                {
                    max = 999999999;
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.VALUE_OVER_RANGE);
                }
            }
            if (edittyp == 17)
            {   // CITAC DOUBLE
                modbusnapocet = 9;
                // This branch has the same rounding and nine-digit limit as the impulse branch,
                // using the Digit of CITACNAHRDATA.
                hodnota_tmp = 0.5 + value / ((PARAM.CITACNAHRDATA)(actualNode.Velicina)).Digit;
                scitacvelicin = (uint)(hodnota_tmp);

                if (hodnota_tmp >= 0 && hodnota_tmp <= 999999999.9)
                {
                    data.AddRange(BitConverter.GetBytes(scitacvelicin));
                }
                else
                {
                    max = 999999999 * ((PARAM.CITACNAHRDATA)(actualNode.Velicina)).Digit;
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.VALUE_OVER_RANGE);
                }
            }
            if (edittyp == 14 || edittyp == (byte)Enums.TYP.CITACKORPREP)
            {   // CITAC CORRECTION
                modbusnapocet = 13;
                double pomocna;
                // On ELCOR3 devices Pretoceni counts digits and the limit is 10^Pretoceni. On
                // other devices Pretoceni is the limit itself.
                if (((PARAM.CITACPRETOCENIDATA)actualNode.Velicina).OwnerTreeStructure.ConstParam.Umi_ELCOR3)
                {
                    pomocna = Math.Pow(10, ((PARAM.CITACPRETOCENIDATA)actualNode.Velicina).Pretoceni);
                }
                else
                {
                    pomocna = ((PARAM.CITACPRETOCENIDATA)actualNode.Velicina).Pretoceni;
                }
                hodnota_tmp = value / ((PARAM.VELICINADIGITDOUBLEDATA)actualNode.Velicina).Digit;  // pozor hodnota se do pole ukladá 'double'

                // Unlike the other branches, the range test uses the unscaled value while the
                // scaled double is written. With Pretoceni 6 on ELCOR3, any value below 1000000.1
                // passes.
                if (value >= 0 && value < pomocna + 0.1)
                {
                    data.AddRange(BitConverter.GetBytes(hodnota_tmp));
                }
                else
                {
                    max = (pomocna - 1) * ((PARAM.VELICINADIGITDOUBLEDATA)actualNode.Velicina).Digit;
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.VALUE_OVER_RANGE);
                }
            }
            if (edittyp == 11)
            {   // CITAC TARIFF
                modbusnapocet = 13;
                double pomocna;
                // This is the tariff counter version of the limit rule above, with the same ELCOR3
                // split.
                if (((PARAM.CITACTARIFDATA)actualNode.Velicina).OwnerTreeStructure.ConstParam.Umi_ELCOR3)
                {
                    pomocna = Math.Pow(10, ((PARAM.CITACTARIFDATA)actualNode.Velicina).Pretoceni);
                }
                else
                {
                    pomocna = ((PARAM.CITACTARIFDATA)actualNode.Velicina).Pretoceni;
                }
                hodnota_tmp = value / ((PARAM.VELICINADIGITDOUBLEDATA)actualNode.Velicina).Digit;  // pozor hodnota se do pole ukladá 'double'

                if (value >= 0 && value < pomocna + 0.1)
                {
                    data.AddRange(BitConverter.GetBytes(hodnota_tmp));
                }
                else
                {
                    max = (pomocna - 1) * ((PARAM.VELICINADIGITDOUBLEDATA)actualNode.Velicina).Digit;
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.VALUE_OVER_RANGE);
                }
            }
            // Every branch sets the expected total, and a mismatch between that total and the
            // bytes appended raises a plain Exception carrying the setup-change and wrong-length
            // texts. It is not a NackException.
            if (modbusnapocet != data.Count)
            {
                throw new Exception(ResourceString.GetString(ResourcesText.TxtChangingSetup) + ". " + ResourceString.GetString(ResourcesText.TxtWrongLengthOfAnswer));
            }

            return data.ToArray();  // cislo typ adr1 adr2 adr3 adr4 hodnota1
        }

        #region Private Methods

        private byte[] _getActualValues()
        {   // Read 64 actual values from device
            // The progress action is set before sending. Finish runs only if Execute returns
            // without throwing.
            progressInfo.Action = ResourceString.GetString(ResourcesText.TxtReadingData);
            var pResponse = new PelmelioIIReadActualValues64Response();
            // The request and the command data are both built for ReadActualValues64, so the
            // factories must agree on the packet group. After Execute, the response object holds
            // ArrayActualValues.
            var cRequest = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadActualValues64);
            var commandData = commandDataFactory.CreateCommandData(cRequest, PacketGroup.ReadActualValues64);

            // Executing the command
            deviceCommandExecutor.Execute(pResponse, commandData, progressInfo);
            progressInfo.Finish();
            return pResponse.ArrayActualValues;
        }

        private void _WriteActVal(byte[] data)
        {   // Write actual value to device
            // When no device constants are cached yet, they are read first through
            // ExecuteOperation with READ_PARAMETERS_KONST, before this write is built.
            if (requestFactory.pelmelioIIDevice.ConstParam == null)
            {   // Read general constants of device
                ExecuteOperation(COMMAND.READ_PARAMETERS_KONST, SUB_COMMAND.NONE, null);
            }

            progressInfo.Action = ResourceString.GetString(ResourcesText.TxtWritingActualValue);
            var pResponse = new PelmelioIIWriteActualValue65Response();
            // The given bytes go into the request as they are. The response is not inspected here,
            // and the method returns nothing.
            var cRequest = requestFactory.CreatePelmelioIIProtocol(data, PacketGroup.WriteActualValue65);
            var commandData = commandDataFactory.CreateCommandData(cRequest, PacketGroup.WriteActualValue65);

            // Executing the command
            deviceCommandExecutor.Execute(pResponse, commandData, progressInfo);
            progressInfo.Finish();
        }

        private void _ZapisostrPS(MemoryStream mem, HLAVICKAARCHIVUDT hla)
        {
            // The header is serialized over the start of the stream, then the saved position is
            // restored, so later writes continue where they were.
            long savehla = mem.Position;
            mem.Position = 0;
            hla.Serialize(mem);
            mem.Position = savehla;
        }

        /// <summary>
        /// Walks records starting at offset akt. Each record is a uint count, two ignored uints and
        /// a uint length L, followed by 4 + L further bytes. The method returns the count of the
        /// last record visited, or 0 if none fits, and sets akt to the offset just past that
        /// record.
        /// </summary>
        private UInt32 _ZjistiPocetZalohOstr(MemoryStream mem, ref uint akt)        // akt je pozice aktivni ostrovni zalohy
        {
            // The reader is left undisposed, because disposing a BinaryReader closes the stream
            // under it.
            BinaryReader binRead = new BinaryReader(mem);
            long savepos = mem.Position;
            UInt32 m_pocetzaloh = 0;
            mem.Position = akt;

            // A record is read only while more than 16 bytes remain from its start. For example,
            // with akt 0, length 100 and first L 20, the next record starts at 16 + 4 + 20 = 40.
            while (mem.Position + 16 < mem.Length)
            {
                m_pocetzaloh = binRead.ReadUInt32();
                binRead.ReadUInt32();
                binRead.ReadUInt32();
                mem.Position += 4 + binRead.ReadUInt32();
            }

            akt = (uint)mem.Position;
            // The caller's stream position is restored, so only akt reports where the walk ended.
            mem.Position = savepos;
            return m_pocetzaloh;
        }
        #endregion 

    }
}
