using System;
using System.Diagnostics;
using System.IO;
using Xunit;
using global::DorteLor;

namespace Enterprise.Tests.DorteLor
{
    // Starts the built stubs/PayServer with mono for the DorteLor tests and stops it after them.
    public sealed class PayServerFixture : IDisposable
    {
        readonly Process server;

        public PayServerFixture()
        {
            // The flow numbers start again each run, so an earlier run's history on the same day
            // can hold the same order numbers (the grid then finds two rows for one order).
            var history = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EvmetorPayHistoryOrder");
            if (Directory.Exists(history))
                Directory.Delete(history, true);
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PayServer.exe") + "\" " + GParam._evmetorPayPort)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            server = Process.Start(psi);
            // The server says on its first line that it listens.
            var started = server.StandardOutput.ReadLineAsync();
            if (!started.Wait(10000) || started.Result == null || !started.Result.StartsWith("PayServer on"))
            {
                Dispose();
                throw new InvalidOperationException("PayServer did not start (is its port taken?)");
            }
            server.StandardOutput.ReadToEndAsync(); // keeps the pipe drained
        }

        public void Dispose()
        {
            if (!server.HasExited)
                server.Kill();
            server.WaitForExit();
        }
    }

    // The DorteLor tests share the server and DorteLor's static settings, so they run one by one.
    [CollectionDefinition("PayServer")]
    public class PayServerCollection : ICollectionFixture<PayServerFixture>
    {
    }
}
