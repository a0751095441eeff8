// Part of the SQL Server stand-in (stubs/SqlServer): one database on SQLite, the T-SQL it is sent
// turned into SQLite's dialect, and the SQL Server column types of each result.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>A SQL Server column type as TDS describes it.</summary>
    public enum SqlType { Int, BigInt, Bit, Decimal, NVarChar }

    public class Column
    {
        public string Name;
        public SqlType Type;
        public byte Precision = 38, Scale = 4;
    }

    /// <summary>What one statement gave: a row set, or the count of rows it changed.</summary>
    public class StatementResult
    {
        public List<Column> Columns;
        public List<object[]> Rows;
        public long RowCount;
    }

    public class Database
    {
        private readonly SqliteConnection _cn;
        private readonly Dictionary<string, string> _declaredTypes = new(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<object> _sessionsInTransaction = new();

        public Database(string file, string schemaFile, string sampleFile)
        {
            bool isNew = !File.Exists(file);
            _cn = new SqliteConnection("Data Source=" + file);
            _cn.Open();
            if (isNew)
            {
                using var tran = _cn.BeginTransaction();
                RunScript(File.ReadAllText(schemaFile), tran);
                if (File.Exists(sampleFile)) RunScript(File.ReadAllText(sampleFile), tran);
                tran.Commit();
            }
            var tables = new List<string>();
            using (var cmd = new SqliteCommand("SELECT name FROM sqlite_master WHERE type = 'table'", _cn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) tables.Add(r.GetString(0));
            foreach (string table in tables)
            {
                using var cmd = new SqliteCommand($"PRAGMA table_info([{table}])", _cn);
                using var r = cmd.ExecuteReader();
                while (r.Read())
                {
                    _declaredTypes[table + "." + r.GetString(1)] = r.GetString(2);
                    _declaredTypes.TryAdd(r.GetString(1), r.GetString(2));
                }
            }
        }

        private void RunScript(string tsql, SqliteTransaction tran)
        {
            foreach (string statement in TSql.Statements(TSql.Schema(tsql)))
                new SqliteCommand(statement, _cn, tran).ExecuteNonQuery();
        }

        #region Transactions
        public void Begin(object session)
        {
            lock (this)
            {
                if (_sessionsInTransaction.Count == 0) new SqliteCommand("BEGIN", _cn).ExecuteNonQuery();
                _sessionsInTransaction.Add(session);
            }
        }

        public void Commit(object session)
        {
            lock (this)
            {
                if (!_sessionsInTransaction.Remove(session)) return;
                if (_sessionsInTransaction.Count == 0) new SqliteCommand("COMMIT", _cn).ExecuteNonQuery();
            }
        }

        /// <summary>Undoes everything since the outermost BEGIN, other sessions' writes included.</summary>
        public void Rollback(object session)
        {
            lock (this)
            {
                if (!_sessionsInTransaction.Remove(session)) return;
                new SqliteCommand("ROLLBACK", _cn).ExecuteNonQuery();
                _sessionsInTransaction.Clear();
            }
        }
        #endregion

        /// <summary>Runs a T-SQL batch with its parameters, one statement after another.</summary>
        public List<StatementResult> Execute(string tsql, Dictionary<string, object> parameters)
        {
            lock (this)
            {
                var results = new List<StatementResult>();
                foreach (string statement in TSql.Statements(TSql.ToSqlite(tsql)))
                {
                    using var cmd = new SqliteCommand(statement, _cn);
                    foreach (var p in parameters)
                        if (statement.Contains(p.Key, StringComparison.OrdinalIgnoreCase))
                            cmd.Parameters.AddWithValue(p.Key, ToSqlite(p.Value));
                    using var reader = cmd.ExecuteReader();
                    if (reader.FieldCount == 0)
                    {
                        results.Add(new StatementResult { RowCount = reader.RecordsAffected });
                        continue;
                    }
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    var columns = new List<Column>();
                    var schema = reader.GetSchemaTable();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string origin = schema.Rows[i]["BaseTableName"] + "." + schema.Rows[i]["BaseColumnName"];
                        columns.Add(TypeOf(reader.GetName(i), _declaredTypes.GetValueOrDefault(origin, ""), rows, i));
                    }
                    foreach (var row in rows)
                        for (int i = 0; i < row.Length; i++) row[i] = FromSqlite(row[i], columns[i]);
                    results.Add(new StatementResult { Columns = columns, Rows = rows, RowCount = rows.Count });
                }
                return results;
            }
        }

        private static object ToSqlite(object value)
        {
            // Decimal parameters reach SQLite as double, so digits past about fifteen significant
            // figures are lost, whereas SQL Server keeps a decimal parameter exact.
            return value switch
            {
                null => DBNull.Value,
                bool b => b ? 1L : 0L,
                decimal d => (double)d,
                _ => value
            };
        }

        #region Types
        /// <summary>
        /// A table column keeps its declared type. An expression takes the type SQL Server would give
        /// it: COUNT is int, SUM is decimal, one named after a table column takes that column's type.
        /// </summary>
        private Column TypeOf(string name, string declared, List<object[]> rows, int index)
        {
            var column = new Column { Name = name };
            if (declared == "")
            {
                if (name.StartsWith("COUNT(", StringComparison.OrdinalIgnoreCase))
                    return new Column { Name = "", Type = SqlType.Int };
                // SUM is always decimal here, with the Column defaults of precision 38 and scale
                // 4, whatever it adds up, whereas SQL Server gives the SUM of an int column the
                // type int.
                if (name.StartsWith("SUM(", StringComparison.OrdinalIgnoreCase))
                    return new Column { Name = "", Type = SqlType.Decimal };
                if (!_declaredTypes.TryGetValue(name, out declared))
                {
                    var sample = rows.Select(r => r[index]).FirstOrDefault(v => v is not DBNull);
                    // A column that is neither a table column nor COUNT nor SUM is typed by its
                    // first non-null value: any number, whole or not, becomes decimal, and
                    // anything else, all-NULL included, becomes nvarchar, whereas SQL Server types
                    // it from the expression.
                    column.Type = sample is long or double ? SqlType.Decimal : SqlType.NVarChar;
                    return column;
                }
            }
            var m = Regex.Match(declared, @"^\s*(\w+)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.IgnoreCase);
            switch (m.Groups[1].Value.ToUpperInvariant())
            {
                case "INT": column.Type = SqlType.Int; break;
                case "BIGINT": case "INTEGER": column.Type = SqlType.BigInt; break;
                case "BIT": column.Type = SqlType.Bit; break;
                case "DECIMAL": case "NUMERIC":
                    column.Type = SqlType.Decimal;
                    column.Precision = m.Groups[2].Success ? byte.Parse(m.Groups[2].Value) : (byte)18;
                    column.Scale = m.Groups[3].Success ? byte.Parse(m.Groups[3].Value) : (byte)0;
                    break;
                default: column.Type = SqlType.NVarChar; break;
            }
            return column;
        }

        private static object FromSqlite(object value, Column column)
        {
            if (value is DBNull) return value;
            var inv = CultureInfo.InvariantCulture;
            return column.Type switch
            {
                SqlType.Int => Convert.ToInt32(value, inv),
                SqlType.BigInt => Convert.ToInt64(value, inv),
                SqlType.Bit => value is string s ? s.Equals("True", StringComparison.OrdinalIgnoreCase) || s == "1" : Convert.ToInt64(value, inv) != 0,
                SqlType.Decimal => Math.Round(Convert.ToDecimal(value, inv), column.Scale),
                _ => Convert.ToString(value, inv)
            };
        }
        #endregion
    }

    /// <summary>
    /// The only place where T-SQL is changed for SQLite: the isolation-level and other SET statements
    /// and the table hint WITH (UPDLOCK) are dropped (one SQLite connection serves every session, so
    /// there is nothing to lock), ISNULL becomes IFNULL, '+' next to a string becomes '||', N'…' loses its N,
    /// 'True'/'False' become 1/0 (how SQL Server compares them with a BIT), and in a schema an IDENTITY
    /// primary key becomes SQLite's AUTOINCREMENT key.
    /// </summary>
    public static class TSql
    {
        private static readonly Regex Token = new(
            @"\G(?:(?<s>N?'(?:[^']|'')*')|(?<c>--[^\n]*|/\*.*?\*/)|(?<w>\s+)|(?<i>\[[^\]]*\]|[@#]?[A-Za-z_\u0600-\u06FF][\w\u0600-\u06FF]*)|(?<o>.))",
            RegexOptions.Singleline);

        public static string ToSqlite(string tsql)
        {
            tsql = Regex.Replace(tsql, @"\bWITH\s*\(\s*UPDLOCK\s*\)", "", RegexOptions.IgnoreCase);
            var tokens = new List<(char kind, string text)>();
            for (Match m = Token.Match(tsql); m.Success && m.Length > 0; m = m.NextMatch())
            {
                char kind = m.Groups["s"].Success ? 's' : m.Groups["c"].Success ? 'c' : m.Groups["w"].Success ? 'w' : m.Groups["i"].Success ? 'i' : 'o';
                if (kind == 'c') continue;
                string text = m.Value;
                if (kind == 's')
                {
                    if (text[0] == 'N') text = text.Substring(1);
                    // Every 'True' or 'False' literal becomes 1 or 0, even one written into or
                    // compared with a text column, whereas SQL Server keeps it a string unless a
                    // bit is involved.
                    if (text.Equals("'True'", StringComparison.OrdinalIgnoreCase)) { kind = 'o'; text = "1"; }
                    else if (text.Equals("'False'", StringComparison.OrdinalIgnoreCase)) { kind = 'o'; text = "0"; }
                }
                else if (kind == 'i' && text.Equals("ISNULL", StringComparison.OrdinalIgnoreCase)) text = "IFNULL";
                tokens.Add((kind, text));
            }
            var sb = new StringBuilder();
            int depth = 0;
            bool inSelectList = false;
            for (int i = 0; i < tokens.Count; i++)
            {
                string text = tokens[i].text;
                if (text == "(") depth++;
                if (text == ")") depth--;
                if (depth == 0 && tokens[i].kind == 'i' && (text.Equals("SELECT", StringComparison.OrdinalIgnoreCase) || text.Equals("FROM", StringComparison.OrdinalIgnoreCase)))
                    inSelectList = text.Equals("SELECT", StringComparison.OrdinalIgnoreCase);
                // A '+' becomes concatenation only next to a string literal. Between two text
                // columns it stays SQLite's '+', which adds them as numbers, whereas SQL Server
                // joins them.
                if (text == "+" && (Neighbour(tokens, i, -1) == 's' || Neighbour(tokens, i, +1) == 's'))
                    sb.Append("||");
                else
                    sb.Append(text);
                // A select-list item "A.Col" is named Col, so that ORDER BY Col finds it as SQL Server does.
                if (inSelectList && depth == 0 && tokens[i].kind == 'i' && i >= 2 && tokens[i - 1].text == "." && tokens[i - 2].kind == 'i'
                    && (Next(tokens, i) == "," || Next(tokens, i).Equals("FROM", StringComparison.OrdinalIgnoreCase)) && (i < 3 || tokens[i - 3].kind == 'w' || tokens[i - 3].text == ","))
                    sb.Append(" AS ").Append(text);
            }
            return sb.ToString();
        }

        private static string Next(List<(char kind, string text)> tokens, int i)
        {
            for (i++; i < tokens.Count; i++)
                if (tokens[i].kind != 'w') return tokens[i].text;
            return "";
        }

        private static char Neighbour(List<(char kind, string text)> tokens, int i, int step)
        {
            for (i += step; i >= 0 && i < tokens.Count; i += step)
                if (tokens[i].kind != 'w') return tokens[i].kind;
            return ' ';
        }

        public static string Schema(string tsql)
        {
            tsql = Regex.Replace(tsql, @"\b(BIG)?INT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+(NOT\s+NULL\s+)?PRIMARY\s+KEY",
                "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            return ToSqlite(Regex.Replace(tsql, @"^\s*GO\s*$", ";", RegexOptions.Multiline | RegexOptions.IgnoreCase));
        }

        /// <summary>The statements of a batch, split at ';' outside strings, less SET statements.</summary>
        public static IEnumerable<string> Statements(string sql)
        {
            var current = new StringBuilder();
            for (Match m = Token.Match(sql); ; m = m.NextMatch())
            {
                bool end = !m.Success || m.Length == 0;
                if (end || m.Value == ";")
                {
                    string statement = current.ToString().Trim();
                    current.Clear();
                    if (statement != "" && !statement.StartsWith("SET ", StringComparison.OrdinalIgnoreCase))
                        yield return statement;
                    if (end) yield break;
                    continue;
                }
                current.Append(m.Value);
            }
        }
    }
}
