using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Obvivo.Comms.Tests.Channels
{
    /// <summary>Two linked pseudo-terminals made by socat (A and B: what is written to one is read from the other).</summary>
    public sealed class PtyPair : IDisposable
    {
        readonly Process socat;
        readonly string dir = Directory.CreateTempSubdirectory("pty").FullName;
        public string A => Path.Combine(dir, "a");
        public string B => Path.Combine(dir, "b");

        public PtyPair()
        {
            socat = Process.Start("socat", $"pty,rawer,link={A} pty,rawer,link={B}");
            for (int i = 0; i < 100 && !(File.Exists(A) && File.Exists(B)); i++) Thread.Sleep(20);
        }

        public void Dispose()
        {
            try { socat.Kill(); } catch (InvalidOperationException) { }
            socat.Dispose();
            Directory.Delete(dir, true);
        }
    }

    /// <summary>A test on a pty pair: it needs socat and the modem-line shim ptymodem.c preloaded, as .ci/run does.</summary>
    public sealed class SerialFactAttribute : FactAttribute
    {
        public SerialFactAttribute()
        {
            if (!(Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("ptymodem"))
                Skip = "pseudo-terminals have no modem lines: run through .ci/run (LD_PRELOAD=ptymodem.so)";
        }
    }
}
