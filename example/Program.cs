// Example: create the driver as a caller does and run the operation named on the command line.
//   dotnet run --project example -- <port> <operation> [progOEM] [password]
// Operations: connect, restart, break, time, time-ex, konst, params, values, archive-time, archive-record, dt, dt-lite,
// modem-info, write-time, sync-time, reset-device, reading-password <p>, full-password <p>, group-passwords <p>, keys, battery, ftp,
// calib (needs a password), fw <file>, fw-keyboard <TXT file>, battery-modem, session (90), write-params (archive period 600 s),
// write-value <v> (the first counter; stand-in --counter), or any COMMAND name (run through ExecuteOperation).
// Links: modem (AT/OK, stand-in --modem), tunnel:<address> (the constants of the sub-device, stand-in --sub <address>),
// callin (listen on <port>, stand-in --call 127.0.0.1:<port>). The environment variable PROTOCOL sets protocolType.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Driver;

class Program
{
    /// <summary>
    /// args[0] is the local TCP port and args[1] the operation; operations that take a value read
    /// it from args[4], so progOEM and password must both be given first, e.g. "5000 fw ELCOR
    /// secret image.bin". Exceptions from the driver are not caught except for battery-modem.
    /// </summary>
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: <port> <operation> [progOEM] [password]");
            // Exit code 2 marks only a usage error; every operation that returns, even one
            // reporting an error in structReadData, exits with 0.
            return 2;
        }
        // PROTOCOL and progOEM are parsed case-insensitively, and an unknown name throws from
        // Enum.Parse before anything connects; without PROTOCOL the driver speaks PELMELIO, and
        // without progOEM it gets the enum's zero value.
        var settings = new Dictionary<string, object>
        {
            ["typeChannel"] = CommunicationInterfaceType.TcpIp,
            ["ip"] = "127.0.0.1:" + args[0],
            ["timeout"] = 3000,
            ["protocolType"] = Enum.Parse<Enums.PROTOCOLS>(Environment.GetEnvironmentVariable("PROTOCOL") ?? "PELMELIO", true),
            ["progOEM"] = args.Length > 2 ? Enum.Parse<Enums.OEM_Version>(args[2], true) : default(Enums.OEM_Version),
            ["password"] = args.Length > 3 ? args[3] : string.Empty,
            // The data file (.dt) of each operation is saved here, named by the device serial number.
            ["typenameDT"] = TYPE_NAME_DT.SERIAL_NUMBER,
            ["destinationDT"] = Path.Combine(Path.GetTempPath(), "obvivo-example"),
        };
        if (args[1] == "callin")
        {
            // Listen(1) keeps a backlog of one, and Accept blocks until a device connects, so the
            // driver is created only over an already open connection.
            var listener = new Obvivo.Comms.Driver.Channels.TcpCommunicationChannel(new Obvivo.Comms.Driver.Communication.SocketCommunicationInterface(new Obvivo.Comms.Driver.Communication.TcpSocket()), null);
            listener.Bind("127.0.0.1:" + args[0]);
            listener.Listen(1);
            var callIn = new DriverBase().Create(settings, new Obvivo.Comms.Driver.Channels.TcpChannelParams(listener.Accept()));
            Console.WriteLine("call-in: " + callIn.ReadDeviceCryOut());
            return 0;
        }
        var driver = new DriverBase().Create(settings);
        // Every user prompt is answered with StillYes, so operations that would ask for
        // confirmation run without interaction.
        driver.OnUserRequest += (sender, e) => PARAM.EventReturn.StillYes;
        structReadData r;
        switch (args[1])
        {
            case "connect": Console.WriteLine("connected: " + driver.Connect()); driver.Disconnect(); Console.WriteLine("disconnected"); break;
            case "restart": driver.Connect(); driver.Restart(); Console.WriteLine("restarted, time: " + driver.Read_Time()); break;
            // Break_Operation is called before any operation, and the following READ_TIME shows
            // whether the driver still works after it.
            case "break": driver.Break_Operation(); Console.WriteLine("after a break: " + Error(driver.ExecuteOperation(COMMAND.READ_TIME))); break;
            case "time": Console.WriteLine(driver.Read_Time()); break;
            case "time-ex": Console.WriteLine(driver.Read_Time_Ex()); break;
            case "konst": var k = driver.Read_Const_Parameters(); Console.WriteLine("serial {0}, OEM {1}, firmware {2}", k.VyrobniCisloPristroje, k.oem, k.VerzeSW); break;
            case "params": var p = new ContentDT(driver.Read_ALL_Parameters()).treeStructure; Console.WriteLine("parameters: {0} devices, station '{1}'", p.ListOfZarizeni().Count, p.SystemData.NazevStanice); break;
            case "values": var a = Parsed(driver.Read_ALL_ActualValues(), Enums.DT_Type.ActualValues).actual; Console.WriteLine("live values: {0} nodes, {1}", a.Nodes.Count, a.ActualInformation); break;
            case "archive-time":
            case "archive-record":
                // The range covers the last five hours of the local clock.
                var range = new Cas_Od_Do { casOd = new DATETIMEFabric(DateTime.Now.AddHours(-5)), casDo = new DATETIMEFabric(DateTime.Now) };
                // The archive layout comes from the parameters, so they are read too.
                r = driver.ExecuteOperation(COMMAND.READ_SOME, SUB_COMMAND.PARAMETERS | (args[1] == "archive-time" ? SUB_COMMAND.ARCHIVDATOVY : SUB_COMMAND.ARCHIVNASTAVENI), new object[] { range });
                // Prints each archive type found in the parsed stream with its row count.
                foreach (var arch in Parsed(r.memoryStream, Enums.DT_Type.Archive).archiv) Console.WriteLine("{0}: {1} records", arch.typArchive, arch.Rows.Count);
                Console.WriteLine(Error(r));
                break;
            case "dt":
            case "dt-lite":
                // The driver writes the .dt file under destinationDT named by serial number, and
                // fullNameDT gives its path, which is then parsed from disk.
                r = driver.ExecuteOperation(args[1] == "dt" ? COMMAND.READ_DT_ALL : COMMAND.READ_DT_ALL_LITE);
                var dt = new ContentDT(r.souborDT.fullNameDT);
                dt.Parse(Enums.DT_Type.Archive);
                Console.WriteLine("{0}: serial {1}, {2} blocks, archives {3}; {4}", r.souborDT.fullNameDT, dt.constParam?.VyrobniCisloPristroje,
                    dt.Nodes.Count, string.Join(",", dt.archiv.Select(x => x.typArchive + "=" + x.Rows.Count)), Error(r));
                break;
            case "write-time": driver.Write_Time(DateTime.Now); Console.WriteLine("time written: " + driver.Read_Time()); break;
            case "modem": string rx = ""; Console.WriteLine("modem answered: {0} {1}", driver.ModemAnswer("AT", "OK", ref rx, 3), rx.Trim()); break;
            // The address follows the seven characters of "tunnel:", so "tunnel:12" gives Adresa1
            // 12; a value above 65535 makes ushort.Parse throw, and the cast throws for a driver
            // that is not PelmelioIIDriver.
            case var t when t.StartsWith("tunnel:"):
                ((PelmelioIIDriver)driver).AppendTunel(new PARAM.ELCOR2DATA { Protokol = Enums.PROTOCOLS.PELMELIO, Adresa1 = ushort.Parse(t.Substring(7)) });
                Console.WriteLine("sub-device serial " + driver.Read_Const_Parameters().VyrobniCisloPristroje);
                break;
            case "sync-time":
                driver.ExecuteOperation(COMMAND.SYNCHRON_TIME, SUB_COMMAND.NONE, new object[] { new SYNCHRONIZACECASU { Bit_SynchronizovatCas = true, Cas = new DATETIMEFabric(DateTime.Now) } });
                Console.WriteLine("time synchronised: " + driver.Read_Time()); break;
            case "reset-device": driver.Reset_Device(); Console.WriteLine("device reset"); break;
            case "write-params":
                // The whole parameter tree is read, only the archive period is changed to 600 s,
                // the tree is written back, and a fresh read shows whether the device took it.
                var wp = new ContentDT(driver.Read_ALL_Parameters()).treeStructure;
                wp.SystemData.PeriodaArchivuSekund = 600;
                Console.WriteLine("write: " + Error(driver.ExecuteOperation(COMMAND.WRITE_PARAMETERS, SUB_COMMAND.NONE, new object[] { wp })));
                Console.WriteLine("archive period read back: " + new ContentDT(driver.Read_ALL_Parameters()).treeStructure.SystemData.PeriodaArchivuSekund); break;
            case "write-value":
                // Counter re-reads the live values on each call, so the value printed after the
                // write comes from the device, not from the first read; First throws when no node
                // is of type CITAC.
                PARAM.ActualNodeStructure Counter() => Parsed(driver.Read_ALL_ActualValues(), Enums.DT_Type.ActualValues).actual.Nodes.First(n => n.Velicina.Typ == Enums.TYP.CITAC);
                // double.Parse uses the current culture, so the decimal separator of args[4] must
                // match it.
                driver.Write_Actual_Value(Counter(), double.Parse(args[4]));
                Console.WriteLine("counter read back: " + Counter().ValueString); break;
            // The password is written with id 0 and read back with a separate READ_PASSWORD_6D
            // request.
            case "reading-password": driver.WriteReadingPassword(new Password_ID(args[4], 0)); Console.WriteLine("read back: " + driver.ExecuteOperation(COMMAND.READ_PASSWORD_6D).dataObject); break;
            case "full-password": driver.WriteFullPassword(new Password_ID(args[4], 0)); Console.WriteLine("full password written"); break;
            case "group-passwords":             // read first: ResourceString's first use registers the code pages PasswordsFabric needs
                Console.WriteLine("group password 1 was: " + driver.ReadPasswords(1, 1).Hesla.Heslo[0]);
                driver.WriteGroupPasswords(new PasswordsFabric(new[] { "", args[4] })); Console.WriteLine("group password 1: " + driver.ReadPasswords(1, 1).Hesla.Heslo[0]); break;
            case "keys": Console.WriteLine(Error(driver.ExecuteOperation(COMMAND.WRITE_ENCRYPTION_KEYS_76, SUB_COMMAND.NONE, new object[] { new CryptKeysFabric() }))); break;
            case "battery": driver.New_Battery(Enums.BATT_TYPE.SAFT); Console.WriteLine("battery set"); break;
            case "ftp": Console.WriteLine(Error(driver.ExecuteOperation(COMMAND.INIT_FTP, SUB_COMMAND.NONE, new object[] { new DATETIMEFabric(DateTime.Now) }))); break;
            case "calib": Console.WriteLine(Error(driver.ExecuteOperation(COMMAND.START_CALIB_MODE, SUB_COMMAND.NONE, new object[] { (byte)1 }))); break;
            case "battery-modem":               // refused (COMMAND_NOT_EXECUTED) while the repo has no battery tables
                try { driver.New_Battery_Modem(Enums.BATT_TYPE.SAFT); Console.WriteLine("modem battery set"); }
                catch (NackException ex) { Console.WriteLine("modem battery refused: " + ex.Code); }
                break;
            case "fw-keyboard": Console.WriteLine("keyboard firmware: " + Error(driver.ExecuteOperation(COMMAND.DOWNLOAD_FW, SUB_COMMAND.DOWNLOAD_FW_KEYBOARD, new object[] { args[4] }))); break;
            case "session": driver.Read_Time(); Console.WriteLine("security session (90): " + Error(driver.VanillaExecute(COMMAND.OPEN_SECURITY_SESSION))); break;
            // A null error means the download finished, so "downloaded" is printed.
            case "fw": var fw = driver.Download_FW(args[4]); Console.WriteLine("firmware: " + (fw.error?.Message ?? "downloaded")); break;
            case "modem-info":
                r = driver.ExecuteOperation(COMMAND.READ_MODEM_INFO);
                // The as cast gives null for any other result type, and then the serial prints
                // empty and the router as "-".
                var m = r.dataObject as REGISTRACEGPRSDATA;
                Console.WriteLine("modem info: serial {0}, router {1}; {2}", m?.VyrobniCisloPristroje, m == null ? "-" : Convert.ToHexString(m.GUIDRouterPELMELIO), Error(r));
                break;
            // Any other operation name is parsed case-insensitively as a COMMAND; an unknown name
            // throws ArgumentException.
            default: Console.WriteLine(driver.ExecuteOperation(Enum.Parse<COMMAND>(args[1], true)).ToString()); break;
        }
        return 0;
    }

    /// <summary>
    /// Parses only the requested part of the data stream, so only that part of the returned
    /// ContentDT is filled.
    /// </summary>
    static ContentDT Parsed(MemoryStream dt, Enums.DT_Type part)
    {
        var c = new ContentDT(dt);
        c.Parse(part);
        return c;
    }

    /// <summary>
    /// Turns a result into one line: "no error" when error is null, else the error's message.
    /// </summary>
    static string Error(structReadData r) => r.error == null ? "no error" : "error: " + r.error.Message;
}
