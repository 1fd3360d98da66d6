/*
 * xUnit tests of BLL.UserBLL. Users are stored with a DES-encoded password, while login takes the
 * plain one. The tests cover the name-length rule, name lookup by ID, the role list and a password
 * change.
 */
using System;
using System.Data;
using BLL;
using Model;
using WebUtility;
using Xunit;

public class UserBLLTests
{
    // Adds a user with a name of its own and the password stored as the caller encrypts it, then logs in.
    static User AddAndLogin(string password)
    {
        // The password is encoded with the same key that login is expected to use; with any other
        // key CheckUserLogin would find no match.
        User user = new User { UserName = "bll" + Guid.NewGuid().ToString("N").Substring(0, 8), PassWord = StrDESEncrypt.StrEncode(password, "KEY_HERE"), RoleID = 2 };
        Assert.True(UserBLL.AddUser(user));
        return UserBLL.CheckUserLogin(user.UserName, password);
    }

    [Fact]
    public void AddUser_StoresOnlyNamesLongerThanTwoCharacters()
    {
        Assert.NotNull(AddAndLogin("add"));
        // A two-character name is refused, so AddUser returns false and that login later finds
        // nothing.
        Assert.False(UserBLL.AddUser(new User { UserName = "ab", PassWord = StrDESEncrypt.StrEncode("short", "KEY_HERE"), RoleID = 2 }));
        Assert.Null(UserBLL.CheckUserLogin("ab", "short"));
    }

    [Fact]
    public void CheckUserLogin_MatchesNameAndEncryptedPassword()
    {
        User user = AddAndLogin("secret");
        Assert.True(user.ID > 0);
        Assert.StartsWith("bll", user.UserName);
        Assert.Equal(2, user.RoleID);
        Assert.Null(UserBLL.CheckUserLogin(user.UserName, "wrong"));
        Assert.Null(UserBLL.CheckUserLogin("nobody", "secret"));
    }

    [Fact]
    public void GetUserNameByID_GivesNameOrUnknown()
    {
        User user = AddAndLogin("name");
        Assert.Equal(user.UserName, UserBLL.GetUserNameByID(user.ID));
        // An unknown ID gives the fixed text 未知 rather than null.
        Assert.Equal("未知", UserBLL.GetUserNameByID(-1));
    }

    [Fact]
    public void GetRoleNameList_ListsTheRoles()
    {
        DataRow first = UserBLL.GetRoleNameList().Tables[0].Rows[0];
        // The test expects the first row of the role list to be role 1.
        Assert.Equal(1, Convert.ToInt32(first["RoleID"]));
        Assert.Equal("管理员", first["RoleName"]);
    }

    [Fact]
    public void ChangeUserPassWord_ReplacesTheStoredPassword()
    {
        User user = AddAndLogin("old");
        Assert.Equal(StrDESEncrypt.StrEncode("old", "KEY_HERE"), UserBLL.GetUserPassWord(user.ID));
        // An unknown ID gives an empty string.
        Assert.Equal("", UserBLL.GetUserPassWord(-1));
        // The new password is passed already encoded, just as AddUser takes it.
        UserBLL.ChangeUserPassWord(user.ID, StrDESEncrypt.StrEncode("new", "KEY_HERE"));
        Assert.NotNull(UserBLL.CheckUserLogin(user.UserName, "new"));
        Assert.Null(UserBLL.CheckUserLogin(user.UserName, "old"));
    }
}
