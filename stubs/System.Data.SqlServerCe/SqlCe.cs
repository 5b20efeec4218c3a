// Stand-in for SQL Server Compact 4.0 (System.Data.SqlServerCe), which has no Linux build.
// Only the members DataCentre's SQLCEHelper and SQLCE*.cs call. The statements run on SQLite
// through Mono.Data.Sqlite; SqlCeCommand turns the SQL CE dialect the program sends into SQLite's.
// A DateTime is stored as text "yyyy-MM-dd HH:mm:ss" (sortable, whole seconds), and date
// literals in the SQL are rewritten to the same form, so both compare as text.
// A database file that does not exist or is empty gets the tables of Schema.sql, found beside
// the program (shipped by DataCentre), in place of the .sdf the program expects to find.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;
        private readonly string path;

        /// <summary>Accepts "Data Source =&lt;path&gt;;Password=…"; the password is ignored.</summary>
        public SqlCeConnection(string connectionString)
        {
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    path = part.Substring(eq + 1).Trim();
            }
            if (string.IsNullOrEmpty(path))
                throw new ArgumentException("No Data Source in the connection string.");
            Inner = new SqliteConnection("Data Source=" + path);
        }

        public void Open()
        {
            bool isNew = !File.Exists(path) || new FileInfo(path).Length == 0;
            Inner.Open();
            if (isNew)
            {
                string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql");
                using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(schema), Inner))
                    cmd.ExecuteNonQuery();
            }
        }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(Inner.BeginTransaction());
        }

        public void Close() { Inner.Close(); }

        public void Dispose() { Inner.Dispose(); }
    }

    public sealed class SqlCeTransaction
    {
        internal readonly SqliteTransaction Inner;
        internal SqlCeTransaction(SqliteTransaction inner) { Inner = inner; }
        public void Commit() { Inner.Commit(); }
        public void Rollback() { Inner.Rollback(); }
    }

    public sealed class SqlCeParameter
    {
        public string ParameterName;
        public SqlDbType SqlDbType;
        public object Value;
        public SqlCeParameter(string name, SqlDbType type) { ParameterName = name; SqlDbType = type; }
        /// <summary>
        /// The size is dropped here, whereas SQL Server Compact's constructor of this form sets the
        /// parameter's Size from it.
        /// </summary>
        public SqlCeParameter(string name, SqlDbType type, int size) : this(name, type) { }
    }

    public sealed class SqlCeParameterCollection
    {
        internal readonly List<SqlCeParameter> Items = new List<SqlCeParameter>();
        public void Add(SqlCeParameter p) { Items.Add(p); }
    }

    public sealed class SqlCeCommand
    {
        private readonly string text;
        private readonly SqlCeConnection connection;
        public SqlCeTransaction Transaction;
        public readonly SqlCeParameterCollection Parameters = new SqlCeParameterCollection();

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            text = commandText;
            this.connection = connection;
        }

        public int ExecuteNonQuery() { return Build().ExecuteNonQuery(); }

        public object ExecuteScalar() { return Build().ExecuteScalar(); }

        public SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new SqlCeDataReader(Build().ExecuteReader(behavior));
        }

        internal SqliteCommand Build()
        {
            SqliteCommand cmd = new SqliteCommand(Translate(text), connection.Inner);
            if (Transaction != null) cmd.Transaction = Transaction.Inner;
            foreach (SqlCeParameter p in Parameters.Items)
            {
                object v = p.Value ?? DBNull.Value;
                if (v is DateTime) v = Stamp((DateTime)v);
                cmd.Parameters.Add(new SqliteParameter(p.ParameterName, v));
            }
            return cmd;
        }

        internal static string Stamp(DateTime t)
        {
            return t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static readonly Regex Top = new Regex(@"^\s*select\s+top\s*\(?\s*(\d+)\s*\)?\s*", RegexOptions.IgnoreCase);
        private static readonly Regex Cast = new Regex(@"cast\(\s*('(?:[^']|'')*')\s+as\s+datetime\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex Literal = new Regex(@"'((?:[^']|'')*)'");
        private static readonly Regex DateLike = new Regex(@"^\s*\d{1,4}[-/.]\d{1,2}[-/.]\d{1,4}(\s+\d{1,2}:\d{2}(:\d{2}(\.\d+)?)?(\s*[^\d\s]{1,4})?)?\s*$");
        private static readonly Regex DateDiff = new Regex(@"datediff\(\s*s\s*,\s*([^,()]+?)\s*,\s*([^,()]+?)\s*\)", RegexOptions.IgnoreCase);

        /// <summary>SQL CE dialect → SQLite: TOP N → LIMIT N, cast('…' as datetime) and date
        /// literals → 'yyyy-MM-dd HH:mm:ss', datediff(s,a,b) → julianday seconds.</summary>
        internal static string Translate(string sql)
        {
            string limit = "";
            Match top = Top.Match(sql);
            if (top.Success)
            {
                sql = "select " + sql.Substring(top.Length);
                // Only a TOP at the very start of the statement is moved, and LIMIT goes after
                // everything else, including any ORDER BY: "select top (5) * from T" becomes
                // "select * from T LIMIT 5".
                limit = " LIMIT " + top.Groups[1].Value;
            }
            sql = Cast.Replace(sql, "$1");
            sql = Literal.Replace(sql, m =>
            {
                DateTime t;
                if (DateLike.IsMatch(m.Groups[1].Value) && DateTime.TryParse(m.Groups[1].Value, out t))
                    return "'" + Stamp(t) + "'";
                return m.Value;
            });
            // Only the s datepart is rewritten, whereas SQL Server Compact's datediff also accepts
            // other dateparts, which reach SQLite unchanged here; a julianday gap of 0.5 becomes
            // 0.5 × 86400 = 43200 seconds, positive when the second argument is later.
            sql = DateDiff.Replace(sql, "CAST(ROUND((julianday($2)-julianday($1))*86400) AS INTEGER)");
            return sql + limit;
        }
    }

    public sealed class SqlCeDataReader : System.IDisposable
    {
        private readonly SqliteDataReader inner;
        internal SqlCeDataReader(SqliteDataReader inner) { this.inner = inner; }
        public bool Read() { return inner.Read(); }
        public object this[string name] { get { return inner[name]; } }
        public void Dispose() { inner.Dispose(); }
    }

    public sealed class SqlCeDataAdapter
    {
        private readonly SqlCeCommand command;
        public SqlCeDataAdapter(SqlCeCommand command) { this.command = command; }
        public int Fill(DataSet dataSet)
        {
            using (SqliteDataAdapter da = new SqliteDataAdapter(command.Build()))
                return da.Fill(dataSet);
        }
    }
}
