// Part of the SQL Server stand-in (stubs/SqlServer): one client connection speaking TDS 7.4 —
// PRELOGIN (no encryption), LOGIN7, SQL batches, RPC calls of sp_executesql, transaction requests
// and attention — answered with ENVCHANGE, LOGINACK, COLMETADATA, ROW, DONE and ERROR tokens.
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    public class TdsSession
    {
        private const byte PacketSqlBatch = 0x01, PacketRpc = 0x03, PacketReply = 0x04, PacketAttention = 0x06,
            PacketTransaction = 0x0E, PacketLogin7 = 0x10, PacketPreLogin = 0x12;
        private const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private const int MaxPacket = 4096;

        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly Databases _databases;
        private Database _db;
        private long _transactionId;
        private static long _lastTransactionId;

        public TdsSession(TcpClient client, Databases databases)
        {
            _client = client;
            _stream = client.GetStream();
            _databases = databases;
        }

        public void Run()
        {
            try
            {
                while (ReadMessage(out byte type, out byte status, out byte[] payload))
                {
                    if ((status & 0x18) != 0 && _transactionId != 0) EndTransaction(false); // reset connection
                    var reply = new MemoryStream();
                    switch (type)
                    {
                        case PacketPreLogin: PreLogin(reply); break;
                        case PacketLogin7: Login(payload, reply); break;
                        case PacketSqlBatch: Batch(payload, reply); break;
                        case PacketRpc: Rpc(payload, reply); break;
                        case PacketTransaction: Transaction(payload, reply); break;
                        // Attention gets only its acknowledging DONE. Each request runs to its end
                        // before the next message is read, so nothing is cancelled, whereas SQL
                        // Server stops the running request.
                        case PacketAttention: Done(reply, 0xFD, DoneAttention, 0); break;
                        default: Error(reply, $"TDS message type {type} is not served by the stand-in", 0xFD); break;
                    }
                    Send(reply.ToArray());
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            finally
            {
                if (_transactionId != 0) EndTransaction(false);
                _client.Close();
            }
        }

        #region Packets
        private bool ReadMessage(out byte type, out byte status, out byte[] payload)
        {
            var body = new MemoryStream();
            type = 0; status = 0;
            var header = new byte[8];
            do
            {
                if (!ReadExactly(header)) { payload = null; return false; }
                type = header[0];
                status |= header[1];
                int length = (header[2] << 8) | header[3];
                var part = new byte[length - 8];
                if (!ReadExactly(part)) { payload = null; return false; }
                body.Write(part);
                if ((header[1] & 0x01) != 0) break;
            } while (true);
            payload = body.ToArray();
            return true;
        }

        private bool ReadExactly(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = _stream.Read(buffer, read, buffer.Length - read);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }

        private void Send(byte[] message)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int size = Math.Min(MaxPacket - 8, message.Length - offset);
                bool last = offset + size >= message.Length;
                var packet = new byte[size + 8];
                packet[0] = PacketReply;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((size + 8) >> 8);
                packet[3] = (byte)(size + 8);
                packet[6] = packetId++;
                Array.Copy(message, offset, packet, 8, size);
                _stream.Write(packet);
                offset += size;
            } while (offset < message.Length);
        }
        #endregion

        #region Login
        private static void PreLogin(MemoryStream reply)
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off)
            byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                reply.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length });
                offset += options[i].Length;
            }
            reply.WriteByte(0xFF);
            foreach (var option in options) reply.Write(option);
        }

        private void Login(byte[] login, MemoryStream reply)
        {
            // Only the database name is read from LOGIN7. User name and password are not checked
            // here, whereas SQL Server authenticates the login.
            int dbOffset = BitConverter.ToUInt16(login, 68), dbLength = BitConverter.ToUInt16(login, 70);
            string database = Encoding.Unicode.GetString(login, dbOffset, dbLength * 2);
            try
            {
                _db = _databases.Get(database);
            }
            catch (TdsException ex)
            {
                Error(reply, ex.Message, 0xFD, ex.Number, 11);
                return;
            }
            EnvChange(reply, 1, BVarChar(database), BVarChar("master"));
            EnvChange(reply, 7, BVarByte(Collation), BVarByte(Array.Empty<byte>()));
            var ack = new MemoryStream();
            ack.WriteByte(1);
            ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            ack.Write(BVarChar("Microsoft SQL Server"));
            ack.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            Token(reply, 0xAD, ack.ToArray());
            // The packet size is fixed at MaxPacket and sent as both the new and the old value,
            // whereas SQL Server takes the size the client asks for.
            EnvChange(reply, 4, BVarChar(MaxPacket.ToString()), BVarChar(MaxPacket.ToString()));
            Done(reply, 0xFD, 0, 0);
        }
        #endregion

        #region Requests
        private static int SkipAllHeaders(byte[] payload) => BitConverter.ToInt32(payload, 0);

        private void Batch(byte[] payload, MemoryStream reply)
        {
            int start = SkipAllHeaders(payload);
            string sql = Encoding.Unicode.GetString(payload, start, payload.Length - start);
            Execute(sql, new Dictionary<string, object>(), reply, false);
        }

        private void Rpc(byte[] payload, MemoryStream reply)
        {
            var r = new Reader(payload, SkipAllHeaders(payload));
            ushort nameLength = r.UShort();
            string proc = nameLength == 0xFFFF ? "#" + r.UShort() : r.Unicode(nameLength);
            r.UShort(); // option flags
            var values = new List<(string name, object value)>();
            while (r.Position < payload.Length && payload[r.Position] != 0xFF && payload[r.Position] != 0x80)
            {
                string name = r.Unicode(r.Byte());
                r.Byte(); // status flags
                values.Add((name, r.TypedValue()));
            }
            // Only sp_executesql, by name or by procedure id 10, is served. Any other procedure
            // fails with error 2812 here, whereas SQL Server would run it.
            if (proc != "#10" && !proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                Error(reply, $"Could not find stored procedure '{proc}'.", 0xFE, 2812);
                return;
            }
            var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // The first two values are the statement and its parameter declarations. The
            // declarations are not parsed, so each value keeps the type it was sent with, whereas
            // SQL Server converts it to the declared type.
            foreach (var v in values.Skip(2)) parameters[v.name] = v.value;
            Execute((string)values[0].value, parameters, reply, true);
        }

        private void Execute(string sql, Dictionary<string, object> parameters, MemoryStream reply, bool inProc)
        {
            byte done = inProc ? (byte)0xFF : (byte)0xFD;
            try
            {
                foreach (var result in _db.Execute(sql, parameters))
                {
                    if (result.Columns != null) RowSet(reply, result);
                    Done(reply, done, (ushort)(DoneCount | (inProc ? 0 : DoneMore)), result.RowCount);
                }
            }
            catch (Exception ex)
            {
                Error(reply, ex.Message, done);
            }
            if (inProc)
            {
                reply.Write(new byte[] { 0x79, 0, 0, 0, 0 }); // RETURNSTATUS 0
                Done(reply, 0xFE, 0, 0);
            }
            else
            {
                Done(reply, 0xFD, 0, 0);
            }
        }

        private void Transaction(byte[] payload, MemoryStream reply)
        {
            var r = new Reader(payload, SkipAllHeaders(payload));
            ushort request = r.UShort();
            try
            {
                // The isolation level that TM_BEGIN_XACT carries is not read, whereas SQL Server
                // applies it.
                if (request == 5) // TM_BEGIN_XACT
                {
                    _db.Begin(this);
                    _transactionId = Interlocked.Increment(ref _lastTransactionId);
                    EnvChange(reply, 8, BVarByte(BitConverter.GetBytes(_transactionId)), BVarByte(Array.Empty<byte>()));
                }
                else if (request == 7 || request == 8) // TM_COMMIT_XACT, TM_ROLLBACK_XACT
                {
                    long id = _transactionId;
                    // A commit or rollback with no open transaction passes without error, because
                    // Database ignores a session it does not hold, whereas SQL Server reports an
                    // error.
                    EndTransaction(request == 7);
                    EnvChange(reply, (byte)(request == 7 ? 9 : 10), BVarByte(Array.Empty<byte>()), BVarByte(BitConverter.GetBytes(id)));
                }
                Done(reply, 0xFD, 0, 0);
            }
            catch (Exception ex)
            {
                Error(reply, ex.Message, 0xFD);
            }
        }

        private void EndTransaction(bool commit)
        {
            if (commit) _db.Commit(this); else _db.Rollback(this);
            _transactionId = 0;
        }
        #endregion

        #region Tokens
        private static void Token(MemoryStream s, byte token, byte[] data)
        {
            s.WriteByte(token);
            s.Write(BitConverter.GetBytes((ushort)data.Length));
            s.Write(data);
        }

        private static void EnvChange(MemoryStream s, byte type, byte[] newValue, byte[] oldValue)
        {
            Token(s, 0xE3, new[] { type }.Concat(newValue).Concat(oldValue).ToArray());
        }

        private static void Done(MemoryStream s, byte token, ushort status, long rowCount)
        {
            s.WriteByte(token);
            s.Write(BitConverter.GetBytes(status));
            s.Write(BitConverter.GetBytes((ushort)0));
            s.Write(BitConverter.GetBytes(rowCount));
        }

        private static void Error(MemoryStream s, string message, byte doneToken, int number = 50000, byte severity = 16)
        {
            var e = new MemoryStream();
            e.Write(BitConverter.GetBytes(number));
            e.WriteByte(1);
            e.WriteByte(severity);
            e.Write(BitConverter.GetBytes((ushort)message.Length));
            e.Write(Encoding.Unicode.GetBytes(message));
            e.Write(BVarChar("SqlServerStandIn"));
            e.Write(BVarChar(""));
            e.Write(BitConverter.GetBytes(1));
            Token(s, 0xAA, e.ToArray());
            Done(s, doneToken, DoneError, 0);
        }

        private static void RowSet(MemoryStream s, StatementResult result)
        {
            s.WriteByte(0x81);
            s.Write(BitConverter.GetBytes((ushort)result.Columns.Count));
            foreach (var c in result.Columns)
            {
                s.Write(new byte[4]); // user type
                s.Write(BitConverter.GetBytes((ushort)0x0001)); // nullable
                switch (c.Type)
                {
                    case SqlType.Int: s.Write(new byte[] { 0x26, 4 }); break;
                    case SqlType.BigInt: s.Write(new byte[] { 0x26, 8 }); break;
                    case SqlType.Bit: s.Write(new byte[] { 0x68, 1 }); break;
                    case SqlType.Decimal: s.Write(new byte[] { 0x6A, 17, c.Precision, c.Scale }); break;
                    // Every text column is described as nvarchar of 8000 bytes, whatever its
                    // declared length, and longer values are still sent in full.
                    default:
                        s.WriteByte(0xE7);
                        s.Write(BitConverter.GetBytes((ushort)8000));
                        s.Write(Collation);
                        break;
                }
                s.Write(BVarChar(c.Name));
            }
            foreach (var row in result.Rows)
            {
                s.WriteByte(0xD1);
                for (int i = 0; i < row.Length; i++) WriteValue(s, result.Columns[i], row[i]);
            }
        }

        private static void WriteValue(MemoryStream s, Column c, object value)
        {
            if (value is DBNull)
            {
                if (c.Type == SqlType.NVarChar) s.Write(BitConverter.GetBytes((ushort)0xFFFF));
                else s.WriteByte(0);
                return;
            }
            switch (c.Type)
            {
                case SqlType.Int: s.WriteByte(4); s.Write(BitConverter.GetBytes((int)value)); break;
                case SqlType.BigInt: s.WriteByte(8); s.Write(BitConverter.GetBytes((long)value)); break;
                case SqlType.Bit: s.WriteByte(1); s.WriteByte((bool)value ? (byte)1 : (byte)0); break;
                case SqlType.Decimal:
                    decimal d = (decimal)value;
                    var unscaled = new BigInteger(Math.Abs(d) * (decimal)Math.Pow(10, c.Scale));
                    var magnitude = new byte[16];
                    unscaled.ToByteArray(isUnsigned: true).CopyTo(magnitude, 0);
                    // Decimals always go as 17 bytes, the widest form, to match the COLMETADATA,
                    // whereas SQL Server sizes them by precision.
                    s.WriteByte(17);
                    s.WriteByte(d >= 0 ? (byte)1 : (byte)0);
                    s.Write(magnitude);
                    break;
                default:
                    byte[] text = Encoding.Unicode.GetBytes((string)value);
                    s.Write(BitConverter.GetBytes((ushort)text.Length));
                    s.Write(text);
                    break;
            }
        }

        private static byte[] BVarChar(string text) => new[] { (byte)text.Length }.Concat(Encoding.Unicode.GetBytes(text)).ToArray();

        private static byte[] BVarByte(byte[] data) => new[] { (byte)data.Length }.Concat(data).ToArray();
        #endregion

        /// <summary>Reads the parts of a request: numbers, names and the typed values of RPC parameters.</summary>
        private class Reader
        {
            private readonly byte[] _data;
            public int Position;

            public Reader(byte[] data, int position)
            {
                _data = data;
                Position = position;
            }

            public byte Byte() => _data[Position++];

            public ushort UShort() { Position += 2; return BitConverter.ToUInt16(_data, Position - 2); }

            private byte[] Bytes(int count) { Position += count; return _data.AsSpan(Position - count, count).ToArray(); }

            public string Unicode(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));

            public object TypedValue()
            {
                byte type = Byte();
                switch (type)
                {
                    case 0x30: return (long)Byte();
                    case 0x32: return Byte() != 0;
                    case 0x34: return (long)BitConverter.ToInt16(Bytes(2));
                    case 0x38: return (long)BitConverter.ToInt32(Bytes(4));
                    case 0x7F: return BitConverter.ToInt64(Bytes(8));
                    case 0x3E: return BitConverter.ToDouble(Bytes(8));
                    case 0x26: case 0x68: case 0x6D:
                    {
                        Byte();
                        int length = Byte();
                        if (length == 0) return null;
                        byte[] v = Bytes(length);
                        if (type == 0x68) return v[0] != 0;
                        if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(v) : BitConverter.ToDouble(v);
                        return length switch { 1 => (long)v[0], 2 => (long)BitConverter.ToInt16(v), 4 => (long)BitConverter.ToInt32(v), _ => BitConverter.ToInt64(v) };
                    }
                    case 0x6A: case 0x6C:
                    {
                        Byte();
                        Byte(); // precision
                        byte scale = Byte();
                        int length = Byte();
                        if (length == 0) return null;
                        bool positive = Byte() == 1;
                        var unscaled = new BigInteger(Bytes(length - 1), isUnsigned: true);
                        decimal d = (decimal)unscaled / (decimal)Math.Pow(10, scale);
                        return positive ? d : -d;
                    }
                    case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                    {
                        ushort max = UShort();
                        Bytes(5); // collation
                        byte[] data = max == 0xFFFF ? Plp() : VarData();
                        if (data == null) return null;
                        // varchar and char values are decoded as Latin-1 whatever collation came
                        // with them, whereas SQL Server uses the collation's code page.
                        return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
                    }
                    default:
                        // Parameter types with no case above, dates and GUIDs among them, fail
                        // here, though SQL Server accepts them.
                        throw new TdsException($"Parameter type 0x{type:X2} is not served by the stand-in");
                }
            }

            private byte[] VarData()
            {
                ushort length = UShort();
                return length == 0xFFFF ? null : Bytes(length);
            }

            private byte[] Plp()
            {
                ulong total = BitConverter.ToUInt64(Bytes(8));
                if (total == ulong.MaxValue) return null;
                var data = new MemoryStream();
                for (int chunk = BitConverter.ToInt32(Bytes(4)); chunk != 0; chunk = BitConverter.ToInt32(Bytes(4)))
                    data.Write(Bytes(chunk));
                return data.ToArray();
            }
        }
    }
}
