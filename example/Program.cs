// Example: create the driver as a caller does and run the operation named on the command line.
//   dotnet run --project example -- <port> <operation> [progOEM] [password] [protocolType]
// Operations: connect, time, time-ex, konst, params, values, dt, dt-lite, modem-info, write-time,
// or any COMMAND name (run through ExecuteOperation). Links: modem (AT/OK, stand-in --modem), tunnel:<address> (the
// constants of the sub-device, stand-in --sub <address>), callin (listen on <port>, stand-in --call 127.0.0.1:<port>).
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
            ["protocolType"] = args.Length > 4 ? Enum.Parse<Enums.PROTOCOLS>(args[4], true) : Enums.PROTOCOLS.PELMELIO,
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
            case "modem-info": Console.WriteLine(driver.ExecuteOperation(COMMAND.READ_MODEM_INFO).ToString()); break;
            default: Console.WriteLine(driver.ExecuteOperation(Enum.Parse<COMMAND>(args[1], true)).ToString()); break;
        }
        return 0;
    }
}
