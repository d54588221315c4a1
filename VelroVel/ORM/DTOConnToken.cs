using System.Data.SqlClient;

namespace VelroVel.ORM
{
    /// <summary>
    /// Where a database is: server, database and credentials (none: Windows authentication).
    /// </summary>
    public class DTOConnToken
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// The SqlClient connection string of the token.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                var builder = new SqlConnectionStringBuilder { DataSource = ServerName, InitialCatalog = DatabaseName };
                if (string.IsNullOrEmpty(UserName))
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.UserID = UserName;
                    builder.Password = Password;
                }
                return builder.ConnectionString;
            }
        }
    }
}
