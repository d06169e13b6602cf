// A stand-in for SQL Server in this project: a small TDS server on 127.0.0.1 that runs the project's
// T-SQL on SQLite. Usage: SqlServer PORT DBFILE (a new DBFILE gets the tables of Schema.sql).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string connectionString = new SqliteConnectionStringBuilder { DataSource = Path.GetFullPath(args[1]) }.ToString();
            if (!File.Exists(args[1]))
            {
                using var db = new SqliteConnection(connectionString);
                db.Open();
                string schema = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql"));
                new Batch(schema).Run(db, new System.Collections.Generic.Dictionary<string, object>(), (sql, reader) => { });
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1," + port);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new Session(client, connectionString).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
