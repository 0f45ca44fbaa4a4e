using System;
using System.IO;
using System.Linq;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Logs;
using Xunit;

namespace Obvivo.Comms.Tests.Core
{
    public class OfflineFileTests : IDisposable
    {
        readonly string dir = Directory.CreateTempSubdirectory("obvivo-").FullName;

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>Blocks as the driver writes them (zapisBlok per group), the MD5 block last, saved and read back.</summary>
        [Fact]
        public void DtFile_SavedAndReadBack()
        {
            var dt = new ContentDT { destinationDT = dir };
            var time = new DATETIMEFabric(2026, 12, 14, 1, 2, 3).Serialize().ToArray();
            var info = new INFORMACE_ZABEZPECENY_PRISTROJ { Typ = Enums.TYP.SYSTEMMELCOR2, VyrobniCisloDesky = 4321 }.Serialize().ToArray();
            dt.zapisBlok(PacketGroup.ReadTime6C, time.Concat(info).ToArray());
            dt.zapisBlok(PacketGroup.IniFile, new byte[] { (byte)'x' });
            dt.zapisBlok(PacketGroup.IniFile, "[a]\nb=1"u8.ToArray());              // replaces the first IniFile block
            dt.MD5_DtFile();
            dt.SaveToFile("device", ".dt");
            Assert.Equal(Path.Combine(dir, "device.dt"), dt.fullNameDT);

            var back = new ContentDT(dt.fullNameDT);
            Assert.Equal(Enums.TYPEERRORCOMMUNICATION.NONE, back.MD5Check());
            back.Parse(PacketGroup.All);
            Assert.Equal("[a]\nb=1", back.iniFile);
            Assert.Equal(new DateTime(2026, 12, 14, 1, 2, 3), back.timeDevice.GetDateTime());
            Assert.Equal(4321u, back.infoDevice.VyrobniCisloDesky);
            Assert.Equal(3, back.Nodes.Count);

            var bytes = File.ReadAllBytes(dt.fullNameDT);
            bytes[10] ^= 1;
            Assert.Equal(Enums.TYPEERRORCOMMUNICATION.ERROR_FILE_DT_DATA, new ContentDT(new MemoryStream(bytes)).MD5Check());
        }

        /// <summary>The station type written into the header (zapisTyp, as the constants read does) leaves the next block appended.</summary>
        [Fact]
        public void DtFile_ABlockAddedAfterTheTypeIsAppended()
        {
            var dt = new ContentDT();
            dt.zapisBlok(PacketGroup.IniFile, "[a]"u8.ToArray());
            dt.zapisTyp(7);
            dt.zapisBlok(PacketGroup.ReadVersion04, new byte[] { 4, 5, 6, 7 });
            Assert.Equal("[a]"u8.ToArray(), dt.Get(PacketGroup.IniFile).ToArray());
            Assert.Equal(new byte[] { 4, 5, 6, 7 }, dt.Get(PacketGroup.ReadVersion04).ToArray());
        }

        /// <summary>
        /// A parameter tree as a device of the type holds it: read from the 66/60 blocks of a .dt file, and written to a
        /// .par file (WriteParamToFilePar: tree, then constants) and read back.
        /// </summary>
        [Fact]
        public void ParameterTree_ReadFromDtAndParFiles()
        {
            var tree = new PARAM.TreeStructure(Enums.TYP.SYSTEMMELCOR2, 0);
            tree.ConstParam.VyrobniCisloPristroje = 12345;
            var image = tree.CreateParametersToSave().ToArray();
            var dt = new ContentDT { destinationDT = dir };
            dt.zapisBlok(PacketGroup.ReadParamConst66, tree.ConstParam.Serialize().ToArray());
            dt.zapisBlok(PacketGroup.ReadParameters60, image);
            dt.SaveToFile("device", ".dt");
            var fromDt = new FileDT().ReadParamFromFileDT(dt.fullNameDT);
            Assert.Equal(12345u, fromDt.ConstParam.VyrobniCisloPristroje);
            Assert.Equal(image, fromDt.CreateParametersToSave().ToArray());

            var par = Path.Combine(dir, "device.par");
            FilePar.WriteParamToFilePar(fromDt, par);
            var fromPar = FilePar.ReadParamFromFilePar(par);
            Assert.Equal(12345u, fromPar.ConstParam.VyrobniCisloPristroje);
            Assert.Equal(image, fromPar.CreateParametersToSave().ToArray());
        }

        /// <summary>The device menu title of the alarm-on state (0x7C, the last index, as the alarm sum's log text asks it) is in every language's table.</summary>
        [Fact]
        public void MenuTitle_TheAlarmOnIndexIsInEveryLanguagesTable()
        {
            foreach (var language in Enum.GetValues<Enums.JAZYK>())
                Assert.Null(Record.Exception(() => PARAM.menuGetTitle((int)language, 0x7C)));
        }

        /// <summary>Looking a device up by IDZ skips a node that holds no device data (the system node, met first) instead of throwing.</summary>
        [Fact]
        public void TreeNodeLookup_SkipsANodeWithoutDeviceData()
        {
            var tree = new PARAM.TreeStructure(Enums.TYP.SYSTEMMELCOR2, 0);
            Assert.Null(tree.GetTreeNodeByO((PARAM.ZARIZENIDATA)tree.FindObjectTyp(Enums.TYP.HWMELCOR2)));
        }

        /// <summary>A window-rows record read after the reply's type byte (as group 79 reads it) counts only its own bytes.</summary>
        [Fact]
        public void WindowRows_LengthCountsFromTheRecordsStart()
        {
            var stream = new MemoryStream(new byte[] { 9, 1, 0 });      // type 9, then Id 1 and no rows
            stream.ReadByte();
            Assert.Equal(2, new PARAMGROUP.RADKYOKENParam(stream).Delka);
        }

        /// <summary>The parameter block's CRC, stored low byte first at its end, reads back as the value stored.</summary>
        [Fact]
        public void ParameterTree_CrcReadsBackAsStored()
        {
            var tree = new PARAM.TreeStructure(Enums.TYP.SYSTEMMELCOR2, 0);
            var image = tree.CreateParametersToSave().ToArray();
            var back = PARAM.CreateTreeStructureFromArray(tree.ConstParam.Serialize().ToArray(), image);
            Assert.Equal(BitConverter.ToUInt16(image, image.Length - 2), back.StrktParametru.CRC);
        }

        /// <summary>With counter truncation on, a reading that has just its decimals is kept: 0.29 stays 0.29, not 0.28.</summary>
        [Fact]
        public void CounterTruncation_KeepsAReadingWithExactlyItsDecimals()
        {
            var tree = new PARAM.TreeStructure(Enums.TYP.SYSTEMMELCOR2, 0);
            tree.SystemData.Bit_UrezavatCitace = true;
            var counter = (PARAM.VELICINAJEDNDESETINYDATA)tree.Add(Enums.TYP.CITACDOUBLE, 0, tree.FindObjectTyp(Enums.TYP.HWMELCOR2));
            counter.Desetiny = 2;
            Assert.Equal(0.29, counter.UrezatCitac(0.29));
            Assert.Equal(12.34, counter.UrezatCitac(12.349));
        }

        /// <summary>The conversion factor C = p/pb * Tb/T: 202.65 kPa at 20 °C against 101.325 kPa and 0 °C gives 2 * 273.15/293.15.</summary>
        [Fact]
        public void ConversionFactor_ReferenceOverMeasuredTemperature()
        {
            var tree = new PARAM.TreeStructure(Enums.TYP.SYSTEMMELCOR2, 0);
            tree.SystemData.VztaznyTlak = 101.325f;
            tree.SystemData.VztaznaTeplota = 0;
            var koef = (PARAM.KOEFPREPDATA)tree.Add(Enums.TYP.KOEFPREP, 0, tree.FindObjectTyp(Enums.TYP.HWMELCOR2));
            koef.NahradniTlak = 202.65f;
            koef.NahradniTeplota = 20;
            Assert.Equal(2 * 273.15 / 293.15, koef.PrepHodnota, 5);
        }

        /// <summary>A barometric channel of a sensor type other than 0 keeps its Digit and Offset (already in its unit, bar) over repeated rebuilds.</summary>
        [Fact]
        public void BarometricChannel_KeepsItsScalingOverRebuilds()
        {
            var tree = new PARAM.TreeStructure(Enums.TYP.SYSTEMMELCOR2, 0);
            var device = (PARAM.ZARIZENIDATA)tree.FindObjectTyp(Enums.TYP.HWMELCOR2);
            device.FlashBaromTlak = new PARAM.FLASHBAROM { TypCidla = 1 };
            var analog = (PARAM.ANALOGDATA)tree.Add(Enums.TYP.ANALOG, (byte)device.AttribZarizeni.BarTlak, device);
            analog.TypJednotky = Enums.UNIT.barr;
            analog.Digit = 0.00002f;
            analog.Offset = 0.01f;
            tree.RebuildModulyZarizeni(device, null, tree, false, true, true);
            tree.RebuildModulyZarizeni(device, null, tree, false, true, true);
            Assert.Equal(0.00002f, analog.Digit);
            Assert.Equal(0.01f, analog.Offset);
        }

        /// <summary>Saving under the serial-number-and-station naming with a parameter tree that has no constants block builds no name and saves nothing instead of throwing.</summary>
        [Fact]
        public void DtFile_SerialAndStationNamingWithoutConstantsSavesNothing()
        {
            var dt = new ContentDT { destinationDT = dir, typeNameDT = TYPE_NAME_DT.SERIAL_NUMBER_NAME_STATION, treeStructure = new PARAM.TreeStructure() };
            dt.zapisBlok(PacketGroup.IniFile, "[a]"u8.ToArray());
            dt.SaveToFile(string.Empty, ".dt");
            Assert.Equal(string.Empty, dt.fullNameDT);
        }

        /// <summary>A counter under an HF encoder compares equal to the device's when only its flow address differs, and keeps its own flow.</summary>
        [Fact]
        public void EncoderCounter_FlowAddressIsLeftOutOfTheComparison()
        {
            PARAM.CITACKORDATA Counter(PARAM.TreeStructure tree) =>
                (PARAM.CITACKORDATA)tree.Add(Enums.TYP.CITACKOR, 0, tree.Add(Enums.TYP.ENCODER_HF, 0, tree.FindObjectTyp(Enums.TYP.HWMELCOR2).Parent));
            var mine = Counter(new PARAM.TreeStructure(Enums.TYP.SYSTEMMELCOR2, 0));
            var device = Counter(new PARAM.TreeStructure(Enums.TYP.SYSTEMMELCOR2, 0));
            var flow = (PARAM.OBJEKTCISLODATA)mine.OwnerTreeStructure.Add(Enums.TYP.PRUTOK, 0, mine.Parent);
            mine.AdresaDatPrutoku.Update(flow);
            mine.OwnerTreeStructure.CreateParametersToSave();                   // places the flow, so its address is not 0
            Assert.NotEqual(0u, mine.AdresaDatPrutoku.Adresa);
            Assert.True(PARAM.JsouTridyStejne(mine, device));
            Assert.Same(flow, mine.AdresaDatPrutoku.TypCisloObjekt);
        }

        /// <summary>A modulo by a divisor that truncates to 0 (0 or 0.5) is handled as a division by 0 is: the divisor becomes double.MinValue, so 7 % 0 gives 7.</summary>
        [Fact]
        public void Equation_ModuloByZeroDoesNotThrow()
        {
            var hodnota = new PARAM.TYPOPERAND { Oper = Enums.TYPOPER.HODNOTA, Val = Enums.TYPVAL.LONG };
            var operace = new PARAM.MATOPERACE { TypOperandu1 = hodnota, TypOperandu2 = hodnota, TypOperace = Enums.TYPOPERATOR.MODULO };
            operace.Operand1.Hodnota = 7;
            var rovnice = new PARAM.ROVNICEDATA { PocetOperaci = 1, PocetOperaciTelaPodminky = 1 };
            rovnice.VyjadreniVyrazu.Add(operace);
            Assert.Equal(7, rovnice.Vypocti(null, null));
            operace.TypOperandu2 = new PARAM.TYPOPERAND { Oper = Enums.TYPOPER.HODNOTA, Val = Enums.TYPVAL.FLOAT };
            operace.Operand2.HodnotaFloat = 0.5f;
            Assert.Equal(7, rovnice.Vypocti(null, null));
        }

        /// <summary>A float constant folded with a long one (0.25 + 1000) stays FLOAT, so its fraction is kept: 2.5 + 100 + 0.25 + 1000 gives 1102.75.</summary>
        [Fact]
        public void Equation_AFloatFoldedWithALongKeepsItsFraction()
        {
            var tree = new PARAM.TreeStructure(Enums.TYP.SYSTEMMELCOR2, 0);
            var rovnice = (PARAM.ROVNICEDATA)tree.Add(Enums.TYP.ROVNICE, 0, tree.FindObjectTyp(Enums.TYP.HWMELCOR2));
            rovnice.MatVyraz = "2.5+100+0.25+1000";
            Assert.Equal(0, rovnice.UpravVyjadreniVyrazu().Count);
            Assert.Equal(1102.75, rovnice.Vypocti(null, null));
        }
    }
}
