/*
 * Runs the user stored procedures through SqlHelper, using one connection string read from
 * configuration. Login and name checks return a model or a count. The list methods build
 * JavaScript-style text by hand and escape every value with JavaScriptStringEncode. The grid
 * conversion runs the paging query and the total-count query separately. It then puts the page
 * rows inside an object that carries totalCount and topics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using PiPiBugNet.Helpers;
using System.Data;
using PiPiBugNet.Models;
namespace PiPiBugNet.DAL
{
    public class UserDAL
    {
        /// <summary>
        /// The string is read once, on first use of the class. If there is no "ConnString" entry,
        /// that first use throws.
        /// </summary>
        private static string ConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["ConnString"].ConnectionString;
        

        #region 添加用户

        public static void AddUser(UserModels user)
        {
            string proc = "Pr_UserAddUser";
            // The values go to the helper as an ordered list with no parameter names, so this
            // order alone maps them to the procedure's inputs.
            SqlHelper.ExecuteNonQuery(ConnStr, proc, user.UserName, user.PassWord, user.RealName, user.Dept, user.Headship, user.Email, user.RoleID);
        }
        #endregion

        #region 检查用户是否登录

        public static UserModels CheckUserLogin(string sName, string sPass)
        {
            UserModels user = new UserModels();
            string proc = "Pr_UserCheckUserLogin";
            DataSet dataset = SqlHelper.ExecuteDataset(ConnStr, proc, sName, sPass);
            // Only the first row is read. A match gives a model with ID, UserName and RoleID
            // filled in and other fields left at their defaults. No match gives null, so callers
            // must check for null.
            if (dataset.Tables[0].Rows.Count > 0)
            {
                user.ID = Convert.ToInt32(dataset.Tables[0].Rows[0]["UserID"]);
                user.UserName = Convert.ToString(dataset.Tables[0].Rows[0]["UserName"]);
                user.RoleID = Convert.ToInt32(dataset.Tables[0].Rows[0]["RoleID"]);
            }
            else
            {
                user = null;
            }
            return user;
        }
        #endregion

        #region 检查用户名是否存在

        public static int CheckExistUserName(string sName)
        {
            int count = 0;
            string proc = "Pr_UserIsExistUserName";
            object obj = SqlHelper.ExecuteScalar(ConnStr, proc, sName);
            // If the procedure returns nothing, count stays 0.
            if (obj != null)
            {
                count = Convert.ToInt32(obj);
            }
            return count;
        }
        #endregion

        #region 获取真实名称列表

        public static string GetRealNameList()
        {
            System.Text.StringBuilder strBui = new System.Text.StringBuilder();
            DataTable table = SqlHelper.ExecuteDataset(ConnStr, "Pr_UserGetRealNameList").Tables[0];
            int i = table.Rows.Count;
            // An empty table gives "" and not an empty list, so callers must treat "" as no data.
            if (i < 1) return "";

            else
            {
                strBui.Append("{'data':[");
                for (int j = 0; j < i; j++)
                {
                    strBui.Append("{ name: '");
                    strBui.Append(HttpUtility.JavaScriptStringEncode(table.Rows[j]["RealName"].ToString()));
                    strBui.Append("', value: '");
                    strBui.Append(HttpUtility.JavaScriptStringEncode(table.Rows[j]["UserID"].ToString()));
                    // Only the last item has no trailing comma. For two rows the result is
                    // {'data':[{ name: 'A', value: '1' },{ name: 'B', value: '2' }]}.
                    if (j == i - 1) { strBui.Append("' }"); } else { strBui.Append("' },"); }
                }
                strBui.Append("]}");
                return strBui.ToString();
            }
        }

        #endregion
        
        #region 获取客户端用户列表

        #region 获取分页用户内容

        public static DataSet GetUserListOnPager(int iSta, int iEnd)
        {
            string proc = "Pr_UserGetUserListOnPager";
            DataSet ds = SqlHelper.ExecuteDataset(ConnStr, proc, iSta, iEnd);
            // An empty page becomes null, and ConvertUserGridListToJson tests for that.
            if (ds.Tables[0].Rows.Count < 1)
            {
                ds = null;
            }
            return ds;
        }

        #endregion

        #region 查询总条数

        public static int CountAllUser()
        {
            int count = 0;
            object obj = SqlHelper.ExecuteScalar(ConnStr, "Pr_UserCountAllUser");
            if (obj != null)
            {
                count = Convert.ToInt32(obj);
            }
            return count;
        }
        #endregion

        #region 转换为JSON

        public static string ConvertUserGridListToJson(int iSta, int iEnd)
        {
            System.Text.StringBuilder strBui = new System.Text.StringBuilder();
            DataSet ds = GetUserListOnPager(iSta, iEnd);
            // The total is queried even when the page comes back empty.
            int allCount = CountAllUser();
            if (ds == null || ds.Tables[0].Rows.Count < 0)
            {
                return "";
            }
            else
            {
                // Doubled braces produce literal braces in AppendFormat. Each row object ends with
                // a comma, which is removed below.
                string strTemp = "{{\"UserID\":\"{0}\",\"UserName\":\"{1}\",\"RealName\":\"{2}\",\"DeptName\":\"{3}\",\"RoleID\":\"{4}\",\"AddDate\":\"{5}\",\"LastDate\":\"{6}\"}},";
                int count = ds.Tables[0].Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    strBui.AppendFormat(strTemp,
                        HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["UserID"].ToString()),
                        HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["UserName"].ToString()),
                        HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["RealName"].ToString()),
                        HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["DeptName"].ToString()),
                        HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["RoleID"].ToString()),
                        HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["AddDate"].ToString()),
                        HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["LastDate"].ToString())
                        );
                }
                string strjson = strBui.ToString();
                // This drops the comma left after the last row. A non-null ds always has at least
                // one row, so the string is never empty here.
                strjson = strjson.Remove(strjson.Length - 1, 1);
                // totalCount counts all users, not the page, and is written as a quoted string. A
                // page of 10 out of 57 users gives {"totalCount":"57","topics":[ten objects]}.
                strjson = "{\"totalCount\":\"" + allCount + "\",\"topics\":[" + strjson + "]}";
                return strjson;
            }
        }
        #endregion
        #endregion
    }
}
