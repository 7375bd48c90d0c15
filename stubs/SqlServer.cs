// Stand-in for SQL Server, which can't be had on this machine. An ADO.NET provider, registered in
// Web.config under the invariant name "Stubs.SqlServer", that hands the site's T-SQL on to SQLite
// (System.Data.SQLite). Its command rewrites the one T-SQL form that the site uses and SQLite
// lacks: "select top N ..." becomes "select ... limit N", also inside a subquery in parentheses.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Text.RegularExpressions;

namespace Stubs
{
    /// <summary>
    /// Runs the site's SQL Server commands on SQLite: the factory gives SQLite connections and a
    /// command that passes each member to an inner SQLiteCommand, unlike SqlClient, which sends
    /// text unchanged.
    /// </summary>
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection() { return new SQLiteConnection(); }
        public override DbCommand CreateCommand() { return new SqlServerCommand(); }
    }

    public sealed class SqlServerCommand : DbCommand
    {
        private static readonly Regex Top = new Regex(@"\Gselect\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private readonly SQLiteCommand inner = new SQLiteCommand();

        public override string CommandText
        {
            get { return inner.CommandText; }
            // Text is rewritten on assignment, so the getter returns the rewritten form: "select
            // top 5 a from (select top 2 b from t)" becomes "select a from (select b from t limit
            // 2) limit 5".
            set { inner.CommandText = ToSQLite(value); }
        }

        /// <summary>Moves each "top N" of a select to a "limit N" at the end of its own query.</summary>
        internal static string ToSQLite(string sql)
        {
            var text = new StringBuilder();
            var limits = new Stack<string>();
            limits.Push(null);
            bool quoted = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                Match top;
                if (c == '\'')
                    quoted = !quoted;
                else if (!quoted && c == '(')
                    limits.Push(null);
                else if (!quoted && c == ')' && limits.Count > 1)
                    text.Append(Limit(limits.Pop()));
                else if (!quoted && (i == 0 || !char.IsLetterOrDigit(sql[i - 1]))
                         && (top = Top.Match(sql, i)).Success)
                {
                    limits.Pop();
                    limits.Push(top.Groups[1].Value);
                    text.Append("select ");
                    i += top.Length - 1;
                    continue;
                }
                text.Append(c);
            }
            return text.Append(Limit(limits.Pop())).ToString();
        }

        private static string Limit(string count)
        {
            return count == null ? "" : " limit " + count;
        }

        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get { return inner.DesignTimeVisible; } set { inner.DesignTimeVisible = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection { get { return inner.Connection; } set { inner.Connection = (SQLiteConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (SQLiteTransaction)value; } }

        public override void Cancel() { inner.Cancel(); }
        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return inner.ExecuteScalar(); }
        public override void Prepare() { inner.Prepare(); }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
