// Stand-in for SQL Server (stubs/SqlServer): SQL Server can't be had on these machines, so this small
// server speaks enough TDS on 127.0.0.1 for the program's System.Data.SqlClient (under Mono) and does
// the real work on SQLite, one database file per database name, made on first use from db/<name>.sql
// and the sample rows in sample/<name>.sql.
//
// All sessions on one database share one SQLite connection and run one request at a time, so a reader
// on another connection sees what an open transaction has written (as READ UNCOMMITTED does). A
// rollback here also undoes what other sessions wrote while that transaction was open.
//
// Start: dotnet run --project stubs/SqlServer -- <port> <data folder>
using System.Net;
using System.Net.Sockets;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 14330;
            string dataFolder = Path.GetFullPath(args.Length > 1 ? args[1] : "sqlserver-data");
            Directory.CreateDirectory(dataFolder);
            var databases = new Databases(dataFolder, AppContext.BaseDirectory);

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {dataFolder}");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() => new TdsSession(client, databases).Run()) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>The open databases, by name, each made on first use.</summary>
    public class Databases
    {
        private readonly string _dataFolder;
        private readonly string _scriptFolder;
        private readonly Dictionary<string, Database> _open = new(StringComparer.OrdinalIgnoreCase);

        public Databases(string dataFolder, string scriptFolder)
        {
            _dataFolder = dataFolder;
            _scriptFolder = scriptFolder;
        }

        public Database Get(string name)
        {
            lock (_open)
            {
                if (!_open.TryGetValue(name, out Database db))
                {
                    string schema = Path.Combine(_scriptFolder, "db", name + ".sql");
                    if (!File.Exists(schema))
                        throw new TdsException($"Cannot open database \"{name}\" requested by the login. The login failed.", 4060);
                    db = new Database(Path.Combine(_dataFolder, name + ".db"), schema,
                        Path.Combine(_scriptFolder, "sample", name + ".sql"));
                    _open[name] = db;
                }
                return db;
            }
        }
    }

    public class TdsException : Exception
    {
        public int Number { get; }
        public TdsException(string message, int number = 50000) : base(message) { Number = number; }
    }
}
