// Test helper: starts the SQL Server stand-in (stubs/SqlServer, built by tests/run.sh) on a free port
// with a fresh database file, and stops it when the test class is done.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Tests
{
    public class SqlServerFixture : IDisposable
    {
        readonly Process server;
        readonly string file = Path.Combine(Path.GetTempPath(), "templates-" + Guid.NewGuid().ToString("N") + ".db");

        public SqlServerFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string root = Path.GetDirectoryName(typeof(SqlServerFixture).Assembly.Location) + "/../../../..";
            string dll = Path.GetFullPath(root + "/stubs/SqlServer/bin/Release/net10.0/SqlServer.dll");
            server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + port + " \"" + file + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            server.StandardOutput.ReadLine(); // "Listening on ..." once the schema is in place
            ConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=templates;User Id=sa;Password=test;";
        }

        public string ConnectionString { get; private set; }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            File.Delete(file);
        }
    }
}
