// Part of the SQL Server stand-in: one client connection speaking TDS 7.4 (MS-TDS): PRELOGIN without
// encryption, LOGIN7, SQL batches and RPC sp_executesql, answered with tokens typed from the columns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    class Session
    {
        const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        // SQL_Latin1_General_CP1_CI_AS
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        enum Kind { Guid, Bit, Int, BigInt, DateTime, Text }

        readonly TcpClient client;
        readonly Stream net;
        readonly SqliteConnection db;
        int packetSize = 4096;
        byte packetId;

        public Session(TcpClient client, string connectionString)
        {
            this.client = client;
            net = client.GetStream();
            db = new SqliteConnection(connectionString);
            db.Open();
        }

        public void Run()
        {
            try
            {
                // The reset-connection flag (status 0x08) of a reused pooled connection needs no work:
                // a session keeps no state between requests.
                while (Read(out byte type, out byte[] data))
                {
                    if (type == 0x12) Send(PreLogin());
                    else if (type == 0x10) Login(data);
                    else if (type == 0x01 || type == 0x03) Send(Execute(data, type == 0x03));
                    else if (type == 0x06) Send(new Reply().Done(Done, DoneAttention, 0));
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                db.Dispose();
                client.Close();
            }
        }

        /// <summary>Reads one message, joining its packets up to the one marked end-of-message.</summary>
        bool Read(out byte type, out byte[] data)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            type = 0;
            do
            {
                if (!ReadFully(header)) { data = null; return false; }
                type = header[0];
                var payload = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(payload)) { data = null; return false; }
                message.Write(payload);
            }
            while ((header[1] & 0x01) == 0);
            data = message.ToArray();
            return true;
        }

        bool ReadFully(byte[] buffer)
        {
            for (int n = 0, read; n < buffer.Length; n += read)
                if ((read = net.Read(buffer, n, buffer.Length - n)) == 0) return false;
            return true;
        }

        /// <summary>Sends a reply as tabular-result packets of the negotiated size.</summary>
        void Send(Reply reply)
        {
            byte[] data = reply.ToArray();
            int chunk = packetSize - 8;
            for (int offset = 0; offset == 0 || offset < data.Length; offset += chunk)
            {
                int length = Math.Min(chunk, data.Length - offset);
                bool last = offset + length == data.Length;
                var header = new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, ++packetId, 0 };
                net.Write(header);
                net.Write(data, offset, length);
            }
        }

        static Reply PreLogin()
        {
            // VERSION 11.0, ENCRYPTION not supported (2), INSTOPT ok, MARS off.
            var options = new (byte Token, byte[] Data)[] { (0, new byte[] { 11, 0, 0, 0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (4, new byte[] { 0 }) };
            var reply = new Reply();
            int offset = options.Length * 5 + 1;
            foreach (var option in options)
            {
                reply.Write(option.Token);
                reply.BigEndian(offset);
                reply.BigEndian(option.Data.Length);
                offset += option.Data.Length;
            }
            reply.Write((byte)0xFF);
            foreach (var option in options) reply.Write(option.Data);
            return reply;
        }

        void Login(byte[] data)
        {
            int size = BitConverter.ToInt32(data, 8);
            // Only the packet size and the database name are read from LOGIN7; the user name and
            // password are not checked, whereas SQL Server verifies them and can refuse the login.
            string database = Encoding.Unicode.GetString(data, BitConverter.ToUInt16(data, 68), BitConverter.ToUInt16(data, 70) * 2);
            var reply = new Reply();
            // Any database name is accepted and reported as current, and every name reaches the
            // same SQLite file; SQL Server refuses a database it does not have.
            reply.EnvChange(1, database, "master");
            reply.Write((byte)0xE3);
            reply.Write((ushort)8);
            reply.Write((byte)7);
            reply.Write((byte)Collation.Length);
            reply.Write(Collation);
            reply.Write((byte)0);
            const string server = "Microsoft SQL Server";
            reply.Write((byte)0xAD);
            reply.Write((ushort)(10 + server.Length * 2));
            reply.Write((byte)1);
            reply.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            reply.BVarChar(server);
            reply.Write(new byte[] { 11, 0, 0, 0 });
            reply.EnvChange(4, size.ToString(), packetSize.ToString());
            reply.Done(Done, 0, 0);
            Send(reply);
            packetSize = size;
        }

        /// <summary>Runs a SQL batch or an sp_executesql call; a failing statement ends it with an ERROR token.</summary>
        Reply Execute(byte[] data, bool rpc)
        {
            var reply = new Reply();
            ushort status = 0;
            try
            {
                var parameters = new Dictionary<string, object>();
                int p = BitConverter.ToInt32(data, 0); // ALL_HEADERS are skipped
                string sql = rpc ? ReadCall(data, p, parameters) : Encoding.Unicode.GetString(data, p, data.Length - p);
                new Batch(sql).Run(db, parameters, (statement, reader) => Result(reply, statement, reader, rpc ? DoneInProc : Done));
            }
            catch (Exception e)
            {
                // Every failure becomes error 50000, state 1, class 16 with the exception's
                // message, where SQL Server sends the number and severity of the actual error.
                reply.Error(e.Message);
                status = DoneError;
            }
            if (rpc)
            {
                reply.Write((byte)0x79); // RETURNSTATUS
                reply.Write(0);
            }
            return reply.Done(rpc ? DoneProc : Done, status, 0);
        }

        /// <summary>Reads an RPC of sp_executesql: returns its statement and fills the parameters.</summary>
        static string ReadCall(byte[] d, int p, Dictionary<string, object> parameters)
        {
            int nameLength = BitConverter.ToUInt16(d, p);
            p += 2;
            string name = nameLength == 0xFFFF ? "#" + BitConverter.ToUInt16(d, p) : Encoding.Unicode.GetString(d, p, nameLength * 2);
            p += nameLength == 0xFFFF ? 2 : nameLength * 2;
            // Only sp_executesql can be called, by name or by procedure id 10; any other procedure
            // gets an error here, where SQL Server would run it.
            if (name != "#10" && !name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Could not find stored procedure '" + name + "'.");
            p += 2; // option flags
            var values = new List<object>();
            while (p < d.Length)
            {
                string parameter = Encoding.Unicode.GetString(d, p + 1, d[p] * 2);
                p += 1 + d[p] * 2 + 1; // name, status flags
                object value = ReadValue(d, ref p);
                if (values.Count >= 2) parameters[parameter] = value;
                values.Add(value);
            }
            return (string)values[0];
        }

        static object ReadValue(byte[] d, ref int p)
        {
            byte type = d[p++];
            if (type == 0x24 || type == 0x68 || type == 0x26 || type == 0x6F) // GUIDN, BITN, INTN, DATETIMN
            {
                int n = d[p + 1];
                p += 2 + n;
                int at = p - n;
                if (n == 0) return DBNull.Value;
                if (type == 0x24) return new Guid(d.AsSpan(at, 16));
                if (type == 0x68) return d[at] != 0;
                if (type == 0x26) return n == 4 ? BitConverter.ToInt32(d, at) : BitConverter.ToInt64(d, at);
                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, at)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, at + 4) * 10 / 3.0));
            }
            // Parameters of other types, such as decimal, float or varbinary, are refused here,
            // though SQL Server accepts them.
            if (type != 0xE7 && type != 0xEF) // NVARCHAR, NCHAR
                throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
            int max = BitConverter.ToUInt16(d, p);
            p += 2 + Collation.Length;
            if (max != 0xFFFF)
            {
                int length = BitConverter.ToUInt16(d, p);
                p += 2;
                if (length == 0xFFFF) return DBNull.Value;
                p += length;
                return Encoding.Unicode.GetString(d, p - length, length);
            }
            // PLP: total length, then chunks up to a zero-length one
            ulong total = BitConverter.ToUInt64(d, p);
            p += 8;
            if (total == ulong.MaxValue) return DBNull.Value;
            var text = new MemoryStream();
            for (int chunk; (chunk = BitConverter.ToInt32(d, p)) != 0; p += chunk)
            {
                p += 4;
                text.Write(d, p, chunk);
            }
            p += 4;
            return Encoding.Unicode.GetString(text.ToArray());
        }

        /// <summary>Writes one statement's outcome: its rows (COLMETADATA, ROW ...) or its row count, then DONE.</summary>
        static void Result(Reply reply, string statement, SqliteDataReader reader, byte done)
        {
            if (reader.FieldCount == 0)
            {
                // The client counts rows affected only for these commands (INSERT 0xC3, DELETE 0xC4, UPDATE 0xC5).
                string word = statement.Split(' ')[0].ToUpperInvariant();
                ushort command = word == "INSERT" ? (ushort)0xC3 : word == "DELETE" ? (ushort)0xC4 : word == "UPDATE" ? (ushort)0xC5 : (ushort)0;
                reply.Done(done, DoneMore | DoneCount, reader.RecordsAffected, command);
                return;
            }
            var kinds = new Kind[reader.FieldCount];
            reply.Write((byte)0x81);
            reply.Write((ushort)kinds.Length);
            for (int i = 0; i < kinds.Length; i++)
            {
                string declared = reader.GetDataTypeName(i).ToLowerInvariant();
                // Columns are typed from their declared SQLite type name only: float, decimal or
                // varchar(50), for example, all go out as nvarchar(max) text, where SQL Server
                // sends each column's own type and length.
                kinds[i] = declared.Contains("uniqueidentifier") ? Kind.Guid
                    : declared == "bit" ? Kind.Bit
                    : declared.Contains("datetime") ? Kind.DateTime
                    : declared == "int" ? Kind.Int
                    : declared.Contains("int") ? Kind.BigInt
                    : Kind.Text;
                reply.Write(0); // user type
                // Every column is flagged nullable, even one declared NOT NULL, which SQL Server
                // would flag as not nullable.
                reply.Write((ushort)0x0001); // nullable
                switch (kinds[i])
                {
                    case Kind.Guid: reply.Write(new byte[] { 0x24, 16 }); break;
                    case Kind.Bit: reply.Write(new byte[] { 0x68, 1 }); break;
                    case Kind.Int: reply.Write(new byte[] { 0x26, 4 }); break;
                    case Kind.BigInt: reply.Write(new byte[] { 0x26, 8 }); break;
                    case Kind.DateTime: reply.Write(new byte[] { 0x6F, 8 }); break;
                    default: // nvarchar(max): SQLite keeps no length
                        reply.Write(new byte[] { 0xE7, 0xFF, 0xFF });
                        reply.Write(Collation);
                        break;
                }
                reply.BVarChar(reader.GetName(i));
            }
            int count = 0;
            for (; reader.Read(); count++)
            {
                reply.Write((byte)0xD1);
                for (int i = 0; i < kinds.Length; i++) Value(reply, kinds[i], reader.GetValue(i));
            }
            reply.Done(done, DoneMore | DoneCount, count, 0xC1);
        }

        static void Value(Reply reply, Kind kind, object value)
        {
            bool isNull = value is DBNull;
            switch (kind)
            {
                case Kind.Guid:
                    reply.Write((byte)(isNull ? 0 : 16));
                    if (!isNull) reply.Write((value is byte[] bytes ? new Guid(bytes) : Guid.Parse((string)value)).ToByteArray());
                    return;
                case Kind.Bit:
                    reply.Write((byte)(isNull ? 0 : 1));
                    if (!isNull) reply.Write((byte)(Convert.ToInt64(value) != 0 ? 1 : 0));
                    return;
                case Kind.Int:
                    reply.Write((byte)(isNull ? 0 : 4));
                    if (!isNull) reply.Write(Convert.ToInt32(value));
                    return;
                case Kind.BigInt:
                    reply.Write((byte)(isNull ? 0 : 8));
                    if (!isNull) reply.Write(Convert.ToInt64(value));
                    return;
                case Kind.DateTime:
                    reply.Write((byte)(isNull ? 0 : 8));
                    if (isNull) return;
                    var time = DateTime.Parse((string)value, CultureInfo.InvariantCulture);
                    reply.Write((time.Date - new DateTime(1900, 1, 1)).Days);
                    reply.Write((uint)Math.Round(time.TimeOfDay.TotalMilliseconds * 0.3));
                    return;
            }
            // PLP: total length, one chunk, the zero-length terminator
            byte[] text = isNull ? null : Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
            reply.Write(isNull ? ulong.MaxValue : (ulong)text.Length);
            if (isNull) return;
            if (text.Length > 0)
            {
                reply.Write(text.Length);
                reply.Write(text);
            }
            reply.Write(0);
        }

        /// <summary>A reply's token stream (little-endian, strings in UTF-16).</summary>
        class Reply : BinaryWriter
        {
            public Reply() : base(new MemoryStream())
            {
            }

            public byte[] ToArray()
            {
                return ((MemoryStream)OutStream).ToArray();
            }

            public void BigEndian(int value)
            {
                Write((byte)(value >> 8));
                Write((byte)value);
            }

            public void BVarChar(string s)
            {
                Write((byte)s.Length);
                Write(Encoding.Unicode.GetBytes(s));
            }

            public void EnvChange(byte type, string value, string old)
            {
                Write((byte)0xE3);
                Write((ushort)(3 + 2 * (value.Length + old.Length)));
                Write(type);
                BVarChar(value);
                BVarChar(old);
            }

            public Reply Done(byte token, ushort status, long count, ushort command = 0)
            {
                Write(token);
                Write(status);
                Write(command);
                Write(count);
                return this;
            }

            public void Error(string message)
            {
                const string server = "SqlServer";
                Write((byte)0xAA);
                Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
                Write(50000); // number
                Write((byte)1); // state
                Write((byte)16); // class
                Write((ushort)message.Length);
                Write(Encoding.Unicode.GetBytes(message));
                BVarChar(server);
                Write((byte)0); // procedure
                Write(1); // line
            }
        }
    }
}
