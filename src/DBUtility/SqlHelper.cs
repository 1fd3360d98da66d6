/*
 * Runs a stored procedure by name and returns the affected row count, a filled DataSet or the
 * first value of the result. Each public method opens its own connection, which is disposed when
 * it returns. CreateCommand opens that connection and builds the command that all three methods
 * run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace DBUtility
{
	/// <summary>
	/// 执行存储过程，参数值按存储过程参数的顺序传入。
	/// </summary>
	public abstract class SqlHelper
	{
		public static int ExecuteNonQuery(string connectionString,string spName,params object[] parameterValues)
		{
			using(SqlConnection conn=new SqlConnection(connectionString))
			{
				return CreateCommand(conn,spName,parameterValues).ExecuteNonQuery();
			}
		}

		public static DataSet ExecuteDataset(string connectionString,string spName,params object[] parameterValues)
		{
			using(SqlConnection conn=new SqlConnection(connectionString))
			{
				DataSet dset=new DataSet();
				new SqlDataAdapter(CreateCommand(conn,spName,parameterValues)).Fill(dset);
				return dset;
			}
		}

		public static object ExecuteScalar(string connectionString,string spName,params object[] parameterValues)
		{
			using(SqlConnection conn=new SqlConnection(connectionString))
			{
				return CreateCommand(conn,spName,parameterValues).ExecuteScalar();
			}
		}

		private static SqlCommand CreateCommand(SqlConnection conn,string spName,object[] parameterValues)
		{
			conn.Open();
			SqlCommand cmd=new SqlCommand(spName,conn);
			cmd.CommandType=CommandType.StoredProcedure;
			// DeriveParameters asks the server for the procedure's parameter list, which is why
			// the connection is opened before it.
			SqlCommandBuilder.DeriveParameters(cmd);
			int i=0;
			foreach(SqlParameter param in cmd.Parameters)
			{
				if(param.Direction==ParameterDirection.Input||param.Direction==ParameterDirection.InputOutput)
				{
					// Only Input and InputOutput parameters use a value, in order, and a null
					// value becomes DBNull. Fewer values than inputs throws
					// IndexOutOfRangeException, and extra values are ignored.
					param.Value=parameterValues[i++]??DBNull.Value;
				}
			}
			return cmd;
		}
	}
}
