using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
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
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PayServer.exe") + "\" " + GParam._evmetorPayPort)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            server = Process.Start(psi);
            server.BeginOutputReadLine();
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", GParam._evmetorPayPort))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("PayServer did not start");
        }

        public void Dispose()
        {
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
