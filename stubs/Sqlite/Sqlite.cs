// Stand-in for Mono.Data.Sqlite (SqliteConnection, SqliteCommand, SqliteDataReader): hands on to
// Microsoft.Data.Sqlite; Mono's "URI=file:PATH" connection string becomes "Data Source=PATH".
using System;
using M = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    public class SqliteConnection : M.SqliteConnection
    {
        public SqliteConnection(string cs) : base(cs.StartsWith("URI=file:") ? "Data Source=" + cs.Substring(9) : cs) { }
        public new SqliteCommand CreateCommand() { return new SqliteCommand { Connection = this }; }
    }

    public class SqliteCommand : M.SqliteCommand
    {
        SqliteDataReader last;
        // Mono let one command run again while its last reader was open; close that reader first.
        public override string CommandText { get { return base.CommandText; } set { last?.Close(); base.CommandText = value; } }
        public new SqliteDataReader ExecuteReader() { last?.Close(); return last = new SqliteDataReader(base.ExecuteReader()); }
    }

    public class SqliteDataReader : IDisposable
    {
        readonly M.SqliteDataReader r;
        internal SqliteDataReader(M.SqliteDataReader r) { this.r = r; }
        public bool Read() { return r.Read(); }
        public int FieldCount { get { return r.FieldCount; } }
        public object this[int i] { get { return r[i]; } }
        public object this[string name] { get { return r[name]; } }
        public int GetInt32(int i) { return r.GetInt32(i); }
        public string GetString(int i) { return r.GetString(i); }
        public void Close() { r.Close(); }
        public void Dispose() { r.Dispose(); }
    }
}
