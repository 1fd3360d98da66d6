/*
 * Business-layer wrapper that forwards user operations to the static UserDAL methods, adding a
 * username-length check before an insert and encoding the password before a login lookup.
 */
using Model;
using SQLServerDAL;
using System.Data;

namespace BLL
{
    public class UserBLL
    {
        #region 添加用户
        public static bool AddUser(User user)
        {
            bool added = false;
            // Only names longer than two characters reach the DAL; "ab" returns false with nothing
            // stored, and a null UserName throws.
            if (user.UserName.Length > 2)
            {
                UserDAL.AddUser(user);
                added = true;
            }
            else
            {
                added = false;
            }
            return added;
        }
        #endregion

        #region 登录验证
        public static User CheckUserLogin(string sName, string sPass)
        {
            // The DAL compares against this encoded form, so stored passwords must have been
            // encoded with the same key.
            string encryptedPass = WebUtility.StrDESEncrypt.StrEncode(sPass, "KEY_HERE");
            return UserDAL.CheckUserLogin(sName, encryptedPass);
        }
        #endregion

        #region 通过用户ID，返回用户名
        public static string GetUserNameByID(int uid)
        {
            return UserDAL.GetUserNameByID(uid);
        }
        #endregion

        #region 获取角色列表
        public static DataSet GetRoleNameList()
        {
            return UserDAL.GetRoleNameList();
        }
        #endregion

        #region 密码修改
        public static string GetUserPassWord(int uid)
        {
            return UserDAL.GetUserPassWord(uid);
        }
        public static void ChangeUserPassWord(int uid, string pwd)
        {
            UserDAL.ChangeUserPassWord(uid, pwd);
        }
        #endregion
    }
}
