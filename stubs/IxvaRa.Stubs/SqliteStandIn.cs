// STAND-IN: this file is a small replacement for SQL Server and for the Access (Jet) engine, which
// cannot be had on this machine. It is a DbProviderFactory over Mono.Data.Sqlite, registered under
// its own invariant name ("IxvaRa.Stubs.Sqlite") in web.config and in the tests' app.config. It takes
// any DbParameter (name and value are copied), turns the T-SQL/Jet forms the CMS uses into SQLite
// ("select top N" -> "limit N", @@IDENTITY, '..'+@p+'..' joins, "int identity(1,1) primary key") and
// hands back SQL Server's types (64-bit integers that fit come back as int).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace IxvaRa.Stubs
{
    /// <summary>
    /// Factory that DbProviderFactories hands out for the stand-in's invariant name.
    /// </summary>
    public sealed class SqliteStandInFactory : DbProviderFactory
    {
        public static readonly SqliteStandInFactory Instance = new SqliteStandInFactory();

        public override DbConnection CreateConnection() { return new StandInConnection(); }
        public override DbCommand CreateCommand() { return new StandInCommand(); }
        public override DbParameter CreateParameter() { return new SqliteParameter(); }

        #region SQL forms

        static readonly Regex Top = new Regex(@"\btop\s+(\d+)\s*", RegexOptions.IgnoreCase);
        static readonly Regex Identity = new Regex(@"int\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)\s+primary\s+key", RegexOptions.IgnoreCase);
        static readonly Regex JoinBefore = new Regex(@"('[^']*')\s*\+\s*(?=@)");
        static readonly Regex JoinAfter = new Regex(@"(@\w+)\s*\+\s*(?=')");

        /// <summary>
        /// Turns the T-SQL/Jet text into SQLite text.
        /// </summary>
        public static string Translate(string sql)
        {
            sql = Identity.Replace(sql, "integer primary key autoincrement");
            sql = sql.Replace("@@IDENTITY", "last_insert_rowid()");
            sql = JoinBefore.Replace(sql, "$1 || ");
            sql = JoinAfter.Replace(sql, "$1 || ");
            MatchCollection tops = Top.Matches(sql);
            for (int i = tops.Count - 1; i >= 0; i--)
            {
                Match m = tops[i];
                int end = EndOfSelect(sql, m.Index + m.Length);
                sql = sql.Substring(0, end) + " limit " + m.Groups[1].Value + " " + sql.Substring(end);
                sql = sql.Substring(0, m.Index) + " " + sql.Substring(m.Index + m.Length);
            }
            return sql;
        }

        /// <summary>
        /// Where the select that starts before <paramref name="from"/> ends: the closing bracket of
        /// its sub-query, the end of its statement, or the end of the text.
        /// </summary>
        static int EndOfSelect(string sql, int from)
        {
            int depth = 0;
            bool quoted = false;
            for (int i = from; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'') quoted = !quoted;
                else if (quoted) continue;
                else if (c == '(') depth++;
                else if (c == ')' && depth-- == 0) return i;
                else if (c == ';' && depth == 0) return i;
            }
            return sql.Length;
        }

        /// <summary>
        /// SQL Server's type for a value SQLite hands back.
        /// </summary>
        internal static object ToServerType(object value)
        {
            // SqlClient returns bigint columns as long and select @@IDENTITY as decimal. Here any
            // 64-bit integer within int range becomes int, so such values arrive with a different
            // type than they would from SQL Server.
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            return value;
        }

        #endregion
    }

    /// <summary>
    /// Connection over a SqliteConnection.
    /// </summary>
    public sealed class StandInConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Close() { Inner.Close(); }
        public override void Open() { Inner.Open(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new StandInCommand { Connection = this }; }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>
    /// Command that copies any provider's parameters into SQLite's and runs the translated text.
    /// </summary>
    public sealed class StandInCommand : DbCommand
    {
        readonly StandInParameters parameters = new StandInParameters();

        public override string CommandText { get; set; }
        /// <summary>
        /// The timeout is stored but never passed to the SQLite command, and it defaults to 0,
        /// whereas SqlCommand defaults to 30 seconds and enforces it.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get; set; }
        /// <summary>
        /// Both are empty here: Cancel stops nothing and Prepare prepares nothing, unlike
        /// SqlCommand.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new SqliteParameter(); }

        SqliteCommand Build()
        {
            // CommandType is ignored, so a StoredProcedure command runs its text as SQL instead of
            // calling a procedure as SqlCommand does.
            SqliteCommand cmd = new SqliteCommand(SqliteStandInFactory.Translate(CommandText), ((StandInConnection)DbConnection).Inner);
            // Only name and value are copied, and direction, type and size are dropped. Output and
            // return-value parameters are therefore never filled, unlike with SqlCommand, and a
            // Guid is sent as its text.
            foreach (DbParameter p in parameters.Items)
            {
                object value = p.Value is Guid ? p.Value.ToString() : p.Value;
                cmd.Parameters.Add(new SqliteParameter(p.ParameterName, value ?? DBNull.Value));
            }
            return cmd;
        }

        public override int ExecuteNonQuery() { using (SqliteCommand cmd = Build()) return cmd.ExecuteNonQuery(); }

        public override object ExecuteScalar()
        {
            using (SqliteCommand cmd = Build()) return SqliteStandInFactory.ToServerType(cmd.ExecuteScalar());
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new StandInReader(Build().ExecuteReader(behavior));
        }
    }

    /// <summary>
    /// Parameter list that accepts any DbParameter.
    /// </summary>
    sealed class StandInParameters : DbParameterCollection
    {
        internal readonly List<DbParameter> Items = new List<DbParameter>();

        public override int Count { get { return Items.Count; } }
        public override object SyncRoot { get { return Items; } }
        public override int Add(object value) { Items.Add((DbParameter)value); return Items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { Items.Clear(); }
        public override bool Contains(object value) { return Items.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
        public override int IndexOf(object value) { return Items.IndexOf((DbParameter)value); }
        public override int IndexOf(string parameterName) { return Items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { Items.Insert(index, (DbParameter)value); }
        public override void Remove(object value) { Items.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { Items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return Items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return Items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { Items[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { Items[IndexOf(parameterName)] = value; }
    }

    /// <summary>
    /// Reader that hands back 64-bit integers that fit as int.
    /// </summary>
    sealed class StandInReader : DbDataReader
    {
        readonly SqliteDataReader inner;

        internal StandInReader(SqliteDataReader inner) { this.inner = inner; }

        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override void Close() { inner.Close(); }
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return inner.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return inner.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return inner.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        /// <summary>
        /// Every 64-bit column is reported as int, even when one of its values exceeds int range
        /// and GetValue returns long.
        /// </summary>
        public override Type GetFieldType(int ordinal) { Type t = inner.GetFieldType(ordinal); return t == typeof(long) ? typeof(int) : t; }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return new Guid(GetValue(ordinal).ToString()); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }
        public override object GetValue(int ordinal) { return SqliteStandInFactory.ToServerType(inner.GetValue(ordinal)); }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
        protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }
    }
}
