// Replacement of SQL Server: the EF6 configuration that runs VelroVelModelContext on SQLite.
// Switched on only by the app.config of the tests and the example (entityFramework codeConfigurationType).
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace SqliteReplacement
{
    public class SqliteDbConfiguration : DbConfiguration
    {
        public SqliteDbConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetProviderFactoryResolver(new SqliteProviderFactoryResolver());
            SetDefaultConnectionFactory(new SqliteConnectionFactory());
        }

        /// <summary>
        /// The netstandard SQLiteConnection gives no factory of its own; any other connection
        /// (EF's EntityConnection among them) keeps the default answer.
        /// </summary>
        private class SqliteProviderFactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                return connection is SQLiteConnection ? SQLiteFactory.Instance : DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
