// Stand-in for SQL Server: a command that turns the SQL Server dialect of LINQ to SQL into
// PostgreSQL's just before Npgsql runs it.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace PostgresSqlClient
{
    public class PostgresCommand : DbCommand
    {
        readonly NpgsqlCommand inner = new NpgsqlCommand();
        PostgresConnection connection;
        PostgresTransaction transaction;

        public PostgresCommand(PostgresConnection connection)
        {
            DbConnection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }

        protected override DbConnection DbConnection
        {
            get => connection;
            set
            {
                connection = (PostgresConnection)value;
                inner.Connection = connection?.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection => inner.Parameters;
        protected override DbTransaction DbTransaction
        {
            get => transaction;
            set
            {
                transaction = (PostgresTransaction)value;
                inner.Transaction = transaction?.Inner;
            }
        }

        public override void Cancel() => inner.Cancel();
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();

        public override int ExecuteNonQuery()
        {
            Translate();
            return inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            Translate();
            return inner.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            Translate();
            return new PostgresDataReader(inner.ExecuteReader(behavior));
        }

        /// <summary>
        /// Rewrites only what this DataLayer's queries produce: quoted names, batches, the identity
        /// of an insert and TOP.
        /// </summary>
        void Translate()
        {
            string sql = Regex.Replace(CommandText, @"\[([^\]]*)\]", "\"$1\"");
            // The statements of one batch are separated only by a blank line.
            sql = Regex.Replace(sql, @"(\r?\n){2,}", ";\n");
            sql = sql.Replace("CONVERT(Int,SCOPE_IDENTITY())", "CAST(lastval() AS integer)");
            Match top = Regex.Match(sql, @"^SELECT TOP \((\d+)\) ");
            if (top.Success)
                sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            // A size set for SQL Server would cut strings at 4000 characters and empty binary values.
            foreach (NpgsqlParameter parameter in inner.Parameters)
                parameter.Size = 0;
            inner.CommandText = sql;
        }
    }
}
