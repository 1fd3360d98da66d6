// Stand-in for SQL Server's client, System.Data.SqlClient: its names are mapped onto MySqlConnector,
// which talks to the MariaDB server that stubs/mariadb.sh lays out.
global using SqlConnection = MySqlConnector.MySqlConnection;
global using SqlCommand = MySqlConnector.MySqlCommand;
global using SqlCommandBuilder = MySqlConnector.MySqlCommandBuilder;
global using SqlParameter = MySqlConnector.MySqlParameter;
global using SqlDataAdapter = MySqlConnector.MySqlDataAdapter;

namespace System.Data.SqlClient { }
