/*
 * This is the xUnit collection fixture for the "stub" collection. The constructor picks a free
 * port, points GUS_ADDRESS at it, and launches stubs.dll through dotnet. It then polls /articles
 * until the server answers. Dispose kills the process tree.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace iPosLib.Tests
{
    /// <summary>
    /// Starts the stand-in from stubs/ on a free loopback port for the whole test run, points
    /// GUS_ADDRESS at it, and stops it at the end.
    /// </summary>
    public sealed class StubServer : IDisposable
    {
        public string Address { get; }
        public HttpClient Http { get; }
        private readonly Process process;

        public StubServer()
        {
            Address = "http://127.0.0.1:" + FreePort();
            // This must happen before any UslugaBIRzewnPublClient is built, because its default
            // constructor reads the variable when it picks the endpoint.
            Environment.SetEnvironmentVariable("GUS_ADDRESS", Address + "/wsBIR/UslugaBIRzewnPubl.svc");
            // stubs.dll is expected next to the test assembly, and its working directory is set to
            // that same folder.
            process = Process.Start(new ProcessStartInfo("dotnet",
                "\"" + Path.Combine(AppContext.BaseDirectory, "stubs.dll") + "\" --urls " + Address + " --Logging:LogLevel:Default=Warning")
            {
                WorkingDirectory = AppContext.BaseDirectory,
            });
            Http = new HttpClient { BaseAddress = new Uri(Address) };
            // Retries every 200 ms, up to 151 tries (about 30 s). Once the process has exited, the
            // filter stops catching, so the exception escapes and the fixture fails.
            for (var tries = 0; ; tries++)
            {
                try
                {
                    Http.GetAsync("/articles").Result.EnsureSuccessStatusCode();
                    return;
                }
                catch (Exception) when (tries < 150 && !process.HasExited)
                {
                    Thread.Sleep(200);
                }
            }
        }

        /// <summary>A loopback port that nothing listens on.</summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Stop releases the port, so it is free when returned but not reserved.
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            Http.Dispose();
            // Kill(true) also ends child processes. WaitForExit makes sure the process is gone
            // before Dispose returns.
            process.Kill(true);
            process.WaitForExit();
        }
    }

    /// <summary>
    /// Every class marked [Collection("stub")] shares one StubServer, and xUnit does not run those
    /// classes in parallel with each other.
    /// </summary>
    [CollectionDefinition("stub")]
    public class StubCollection : ICollectionFixture<StubServer>
    {
    }
}
