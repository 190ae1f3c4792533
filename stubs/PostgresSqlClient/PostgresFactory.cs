// Stand-in for SQL Server (which does not run here): a provider factory that an app.config
// registers under the invariant name "System.Data.SqlClient". Its connections hand LINQ to SQL's
// commands on to PostgreSQL through Npgsql.
using System.Data.Common;

namespace PostgresSqlClient
{
    public sealed class PostgresFactory : DbProviderFactory
    {
        public static readonly PostgresFactory Instance = new PostgresFactory();

        public override DbConnection CreateConnection() => new PostgresConnection();
    }
}
