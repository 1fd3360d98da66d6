/*
 * Calls the User-table stored procedures through SqlHelper, using the connection string from the
 * "ConnectionString" app setting. Each method packs its arguments into an object array in the
 * procedure's parameter order. Empty results come back as null, an empty string or a placeholder
 * name rather than as an error.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Model;
using DBUtility;
using System.Configuration;
namespace SQLServerDAL
{
	/// <summary>
	/// 对User数据表的相关操作。
	/// </summary>
	public class UserDAL
	{
		public static void AddUser(User user)
		{
			string sqlstr="Pr_UserAddUser";
			// Only three values are sent, by position, so their order must follow the procedure's
			// parameters.
			object[] sqlparam={user.UserName, user.PassWord, user.RoleID};
			SqlHelper.ExecuteNonQuery(ConnStr,sqlstr,sqlparam);
		}
		public static User CheckUserLogin(string sName,string sPass)
		{
			User user=new User();
			string sqlstr="Pr_UserCheckUserLogin";
			object[] sqlparam={sName, sPass};
			DataSet dset=SqlHelper.ExecuteDataset(ConnStr,sqlstr,sqlparam);
			if(dset.Tables[0].Rows.Count>0)
			{
				user.ID=Convert.ToInt32(dset.Tables[0].Rows[0]["UserID"]) ;
				user.UserName =Convert.ToString(dset.Tables[0].Rows[0]["UserName"]) ;
				user.RoleID =Convert.ToInt32(dset.Tables[0].Rows[0]["RoleID"]) ;
			}
			else
			{
				// Null means no row matched, so callers must check before use.
				user=null;
			}
			return user;
		}

		public static string GetUserNameByID(int uid)
		{
			string username="";
			string sqlstr="Pr_UserGetUserNameByID";
			object[] sqlparam={uid};
			object o=SqlHelper.ExecuteScalar(ConnStr,sqlstr,sqlparam);
			if(o!=null)
			{
				username=o.ToString();
			}
			else
			{
				// A missing user gives this placeholder name instead of an empty string.
				username="未知";
			}
			return username;
		}

		public static DataSet GetRoleNameList()
		{
			DataSet dset=SqlHelper.ExecuteDataset(ConnStr,"Pr_UserGetUserRoleNameList",new object[0]);
			if(dset.Tables[0].Rows.Count<1)
			{
				// A role list with no rows is returned as null, not as an empty DataSet.
				dset=null;
			}
			return dset;
		}

		public static string GetUserPassWord(int uid)
		{
			string pwd="";
			string sqlstr="Pr_UserGetPassWord";
			object[] sqlparam={uid};
			object o=SqlHelper.ExecuteScalar(ConnStr,sqlstr,sqlparam);
			if(o!=null)
			{
				pwd=o.ToString();
			}
			// Stays an empty string when the procedure returns no value.
			return pwd;
		}

		public static void ChangeUserPassWord(int uid,string pwd)
		{
			string sqlstr="Pr_UserChangePassWord";
			object[] sqlparam={uid,pwd};
			SqlHelper.ExecuteNonQuery(ConnStr,sqlstr,sqlparam);
		}
		/// <summary>
		/// Static field initializers run before the field is first used, so declaring it after the
		/// methods is fine.
		/// </summary>
		private static string ConnStr=ConfigurationManager.AppSettings ["ConnectionString"] ;
	}
}
