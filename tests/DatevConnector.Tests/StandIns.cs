using DatevConnector.IDatev;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DatevConnector.Tests
{
    /// <summary>
    /// Gives the tests a home of their own (settings, registry) and the DATEV stand-in's port,
    /// before anything reads them.
    /// </summary>
    internal static class TestEnvironment
    {
        public static readonly int DatevPort = FreePort();

        static TestEnvironment()
        {
            string home = Path.Combine(Path.GetTempPath(), "datevconnector-tests-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, ".local", "share"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
            Environment.SetEnvironmentVariable("DATEV_STUB_PORT", DatevPort.ToString());
            // Mono keeps SetEnvironmentVariable to itself; the native stand-in reads getenv.
            setenv("DATEV_STUB_PORT", DatevPort.ToString(), 1);
        }

        [DllImport("libc")]
        private static extern int setenv(string name, string value, int overwrite);

        public static void Ensure() { }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Loads the oleaut32 stand-in (which starts DATEV's) and connects to DATEV's port.
        /// </summary>
        public static LineClient ConnectToDatev()
        {
            Ensure();
            LoadOleaut32();
            return new LineClient(new TcpClient("127.0.0.1", DatevPort));
        }

        /// <summary>
        /// Apart, since Mono loads a method's native libraries when it compiles the method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadOleaut32()
        {
            Guid none = Guid.NewGuid();
            uint reserved = 0;
            ROT.GetActiveObject(ref none, ref reserved, out object _);
        }

        /// <summary>
        /// Waits up to ten seconds until the program's BuddyAdapter stands in the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WaitForAdapter()
        {
            Guid adapter = new Guid("D8CA0C15-8585-494A-93DF-07D706629793");
            uint reserved = 0;
            for (int i = 0; i < 100 && ROT.GetActiveObject(ref adapter, ref reserved, out object _) != 0; i++)
                System.Threading.Thread.Sleep(100);
        }
    }

    /// <summary>
    /// Lines read in the background, taken with a timeout.
    /// </summary>
    internal class LineClient : IDisposable
    {
        private readonly BlockingCollection<string> lines = new BlockingCollection<string>();
        private readonly TcpClient client;
        private readonly StreamWriter writer;

        public LineClient(TcpClient client)
        {
            this.client = client;
            writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
            var reader = new StreamReader(client.GetStream());
            new System.Threading.Thread(() => Pump(reader.ReadLine, lines)) { IsBackground = true }.Start();
        }

        public static void Pump(Func<string> read, BlockingCollection<string> into)
        {
            try
            {
                string line;
                while ((line = read()) != null)
                    into.Add(line);
            }
            catch (IOException)
            {
            }
        }

        public void Send(string line)
        {
            writer.WriteLine(line);
        }

        /// <summary>
        /// The next line, or null after the timeout.
        /// </summary>
        public string Next(int timeoutMs = 10000)
        {
            return lines.TryTake(out string line, timeoutMs) ? line : null;
        }

        public void Dispose()
        {
            client.Close();
        }
    }

    /// <summary>
    /// The STARFACE stand-in as a process; typed lines go to its standard input.
    /// </summary>
    public class StarfaceStandIn : IDisposable
    {
        public const string Login = "2001", Password = "geheim";
        public int Port { get; }
        private readonly Process process;
        private readonly BlockingCollection<string> output = new BlockingCollection<string>();

        public StarfaceStandIn() : this(TestEnvironment.FreePort()) { }

        public StarfaceStandIn(int port)
        {
            Port = port;
            process = Process.Start(new ProcessStartInfo("mono",
                string.Format("\"{0}\" {1} {2} {3} 500=Support", Path.Combine(Path.GetDirectoryName(typeof(StarfaceStandIn).Assembly.Location), "StarfaceServer.exe"), port, Login, Password))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            new System.Threading.Thread(() => LineClient.Pump(process.StandardOutput.ReadLine, output)) { IsBackground = true }.Start();
            WaitFor("listening");
        }

        public void Type(string line)
        {
            process.StandardInput.WriteLine(line);
        }

        /// <summary>
        /// The first printed line that contains the text; fails after ten seconds.
        /// </summary>
        public string WaitFor(string text)
        {
            while (output.TryTake(out string line, 10000))
            {
                if (line.Contains(text))
                    return line;
            }
            throw new TimeoutException("STARFACE stand-in did not print " + text);
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
        }
    }
}
