using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Driver;

namespace Obvivo.Comms.Tests.Device
{
    /// <summary>The device stand-in (stubs/Device) run as its own process on a free 127.0.0.1 port.</summary>
    public sealed class StandIn : IDisposable
    {
        readonly Process process;
        public readonly int Port;

        public StandIn(params string[] args)
        {
            // A free port can be taken by another test's outgoing connection before the stand-in binds it: try again on another.
            for (int attempt = 0; ; attempt++)
            {
                Port = FreePort();
                var dll = Path.Combine(AppContext.BaseDirectory, "Obvivo.Comms.DeviceStandIn.dll");
                var psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
                psi.ArgumentList.Add(dll);
                psi.ArgumentList.Add("--port");
                psi.ArgumentList.Add(Port.ToString());
                foreach (var a in args) psi.ArgumentList.Add(a);
                process = Process.Start(psi);
                var error = new System.Text.StringBuilder();
                process.ErrorDataReceived += (s, e) => { lock (error) error.AppendLine(e.Data); };
                process.BeginErrorReadLine();
                string line = process.StandardOutput.ReadLine();
                if (line != null && line.StartsWith("device stand-in ready")) return;
                process.WaitForExit();
                process.Dispose();
                if (attempt == 2) lock (error) throw new InvalidOperationException("device stand-in did not start: " + line + " " + error);
            }
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>The settings a caller gives DriverBase for a TCP link to this stand-in.</summary>
        public Dictionary<string, object> Settings() => new Dictionary<string, object>
        {
            ["typeChannel"] = CommunicationInterfaceType.TcpIp,
            ["ip"] = "127.0.0.1:" + Port,
            ["timeout"] = 2000,
            ["protocolType"] = Enums.PROTOCOLS.PELMELIO,
            ["progOEM"] = Enums.OEM_Version.PELMELIO,
        };

        /// <summary>A driver built as a caller builds it, answering every user question with StillYes.</summary>
        public IDeviceDriver Driver(Dictionary<string, object> settings = null)
        {
            var driver = new DriverBase().Create(settings ?? Settings());
            driver.OnUserRequest += (sender, e) => PARAM.EventReturn.StillYes;
            return driver;
        }

        /// <summary>A driver over a channel the caller built: DeviceDriverFactory.Create(device, channel, logger), the device from Settings().</summary>
        public IDeviceDriver DriverOver(ICommunicationChannel channel)
        {
            var driver = new DeviceDriverFactory().Create(new DriverBase().CreatePelmelioIIDevice(Settings()), channel, null);
            driver.OnUserRequest += (sender, e) => PARAM.EventReturn.StillYes;
            return driver;
        }

        public void Dispose()
        {
            try { process.Kill(); } catch (InvalidOperationException) { }
            process.Dispose();
        }
    }
}
