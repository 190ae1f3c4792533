// Stand-in for SQL Server: a PostgreSQL transaction that names the wrapping connection as its
// own, as LINQ to SQL checks.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace PostgresSqlClient
{
    public class PostgresTransaction : DbTransaction
    {
        internal readonly NpgsqlTransaction Inner;
        readonly PostgresConnection connection;

        public PostgresTransaction(PostgresConnection connection, NpgsqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        protected override DbConnection DbConnection => connection;

        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();
    }
}
