// Replacement of SQL Server: turns a token's SqlClient connection string into a SQLite file,
// <Data Source folder>/<Initial Catalog>.sqlite, opened only if it exists.
using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.IO;
using System.Reflection;

namespace SqliteReplacement
{
    public class SqliteConnectionFactory : IDbConnectionFactory
    {
        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            var sql = new SqlConnectionStringBuilder(nameOrConnectionString);
            return new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = FilePath(sql.DataSource, sql.InitialCatalog), FailIfMissing = true }.ConnectionString);
        }

        public static string FilePath(string serverName, string databaseName)
        {
            return Path.Combine(serverName, databaseName + ".sqlite");
        }

        /// <summary>
        /// Creates the database file of a server folder and database name with the schema of
        /// schema.sql, replacing any file already there.
        /// </summary>
        public static void CreateDatabase(string serverName, string databaseName)
        {
            var path = FilePath(serverName, databaseName);
            Directory.CreateDirectory(serverName);
            File.Delete(path);
            string schema;
            using (var reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("schema.sql")))
                schema = reader.ReadToEnd();
            using (var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = path }.ConnectionString))
            {
                connection.Open();
                using (var command = new SQLiteCommand(schema, connection))
                    command.ExecuteNonQuery();
            }
        }
    }
}
