// Example: create the driver as a caller does and run the operation named on the command line.
//   dotnet run --project example -- <port> <operation> [progOEM] [password]
// Operations: connect, time, time-ex, konst, params, values, dt, dt-lite, modem-info, write-time,
// sync-time, reset-device, reading-password <p>, fw <file>, or any COMMAND name (run through ExecuteOperation).
// Links: modem (AT/OK, stand-in --modem), tunnel:<address> (the constants of the sub-device, stand-in --sub <address>),
// callin (listen on <port>, stand-in --call 127.0.0.1:<port>). The environment variable PROTOCOL sets protocolType.
using System;
using System.Collections.Generic;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Driver;

class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: <port> <operation> [progOEM] [password]");
            return 2;
        }
        var settings = new Dictionary<string, object>
        {
            ["typeChannel"] = CommunicationInterfaceType.TcpIp,
            ["ip"] = "127.0.0.1:" + args[0],
            ["timeout"] = 3000,
            ["protocolType"] = Enum.Parse<Enums.PROTOCOLS>(Environment.GetEnvironmentVariable("PROTOCOL") ?? "PELMELIO", true),
            ["progOEM"] = args.Length > 2 ? Enum.Parse<Enums.OEM_Version>(args[2], true) : default(Enums.OEM_Version),
            ["password"] = args.Length > 3 ? args[3] : string.Empty,
        };
        if (args[1] == "callin")
        {
            var listener = new Obvivo.Comms.Driver.Channels.TcpCommunicationChannel(new Obvivo.Comms.Driver.Communication.SocketCommunicationInterface(new Obvivo.Comms.Driver.Communication.TcpSocket()), null);
            listener.Bind("127.0.0.1:" + args[0]);
            listener.Listen(1);
            var callIn = new DriverBase().Create(settings, new Obvivo.Comms.Driver.Channels.TcpChannelParams(listener.Accept()));
            Console.WriteLine("call-in: " + callIn.ReadDeviceCryOut());
            return 0;
        }
        if (args[1] == "modem") settings["logFileName"] = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "obvivo-example", "modem.log");   // ModemAnswer writes to the log
        var driver = new DriverBase().Create(settings);
        driver.OnUserRequest += (sender, e) => PARAM.EventReturn.StillYes;
        switch (args[1])
        {
            case "connect": Console.WriteLine("connected: " + driver.Connect()); driver.Disconnect(); break;
            case "time": Console.WriteLine(driver.Read_Time()); break;
            case "time-ex": Console.WriteLine(driver.Read_Time_Ex()); break;
            case "konst": var k = driver.Read_Const_Parameters(); Console.WriteLine("serial {0}, OEM {1}, firmware {2}", k.VyrobniCisloPristroje, k.oem, k.VerzeSW); break;
            case "params": Console.WriteLine("parameter image: {0} bytes", driver.Read_ALL_Parameters().Length); break;
            case "values": Console.WriteLine("live values: {0} bytes", driver.Read_ALL_ActualValues().Length); break;
            case "dt": driver.Read_Dt_All(); Console.WriteLine("data file read"); break;
            case "dt-lite": driver.Read_Dt_All_Lite(); Console.WriteLine("data file read"); break;
            case "write-time": driver.Write_Time(DateTime.Now); Console.WriteLine("time written: " + driver.Read_Time()); break;
            case "modem": string rx = ""; Console.WriteLine("modem answered: {0} {1}", driver.ModemAnswer("AT", "OK", ref rx, 3), rx.Trim()); break;
            case var t when t.StartsWith("tunnel:"):
                ((PelmelioIIDriver)driver).AppendTunel(new PARAM.ELCOR2DATA { Protokol = Enums.PROTOCOLS.PELMELIO, Adresa1 = ushort.Parse(t.Substring(7)) });
                Console.WriteLine("sub-device serial " + driver.Read_Const_Parameters().VyrobniCisloPristroje);
                break;
            case "sync-time":
                driver.ExecuteOperation(COMMAND.SYNCHRON_TIME, SUB_COMMAND.NONE, new object[] { new SYNCHRONIZACECASU { Bit_SynchronizovatCas = true, Cas = new DATETIMEFabric(DateTime.Now) } });
                Console.WriteLine("time synchronised: " + driver.Read_Time()); break;
            case "reset-device": driver.Reset_Device(); Console.WriteLine("device reset"); break;
            case "reading-password": driver.WriteReadingPassword(new Password_ID(args[4], 0)); Console.WriteLine("read back: " + driver.ExecuteOperation(COMMAND.READ_PASSWORD_6D).dataObject); break;
            case "fw": var fw = driver.Download_FW(args[4]); Console.WriteLine("firmware: " + (fw.error?.Message ?? "downloaded")); break;
            case "modem-info": Console.WriteLine(driver.ExecuteOperation(COMMAND.READ_MODEM_INFO).ToString()); break;
            default: Console.WriteLine(driver.ExecuteOperation(Enum.Parse<COMMAND>(args[1], true)).ToString()); break;
        }
        return 0;
    }
}
