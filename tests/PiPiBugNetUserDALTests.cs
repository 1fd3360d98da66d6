/*
 * xUnit tests of PiPiBugNet.DAL.UserDAL against a live database. Each test adds its own users
 * through Add and then checks login, name counts, the real-name list, paging and the grid JSON.
 * The paging and list tests expect a test's newest users to be the last rows of the table.
 */
using System;
using System.Data;
using PiPiBugNet.DAL;
using PiPiBugNet.Models;
using Xunit;

// The tests of one class run one at a time, so a test's own users are the last rows of the table.
public class PiPiBugNetUserDALTests
{
    static UserModels Add(string realName)
    {
        // Eight hex characters from a new Guid keep each name distinct, so CheckExistUserName can
        // expect exactly one match.
        UserModels user = new UserModels { UserName = "dal" + Guid.NewGuid().ToString("N").Substring(0, 8), PassWord = "pw", RealName = realName, Dept = "测试部", Headship = "组长", Email = "dal@example.com", RoleID = 3 };
        UserDAL.AddUser(user);
        // The new ID is read back through a login with the same plain password, because this layer
        // matches the password as stored.
        user.ID = UserDAL.CheckUserLogin(user.UserName, "pw").ID;
        return user;
    }

    [Fact]
    public void CheckUserLogin_MatchesNameAndPassword()
    {
        UserModels user = Add("张三");
        UserModels login = UserDAL.CheckUserLogin(user.UserName, "pw");
        Assert.Equal(user.UserName, login.UserName);
        Assert.Equal(3, login.RoleID);
        Assert.Null(UserDAL.CheckUserLogin(user.UserName, "wrong"));
    }

    [Fact]
    public void CheckExistUserName_CountsUsersOfThatName()
    {
        Assert.Equal(1, UserDAL.CheckExistUserName(Add("李四").UserName));
        Assert.Equal(0, UserDAL.CheckExistUserName("nobody"));
    }

    [Fact]
    public void GetRealNameList_EscapesQuotes()
    {
        UserModels user = Add("O'Brien");
        string list = UserDAL.GetRealNameList();
        Assert.StartsWith("{'data':[{ name: '", list);
        Assert.EndsWith("{ name: 'O\\u0027Brien', value: '" + user.ID + "' }]}", list);
    }

    [Fact]
    public void GetUserListOnPager_GivesRowsFromStartToEnd()
    {
        UserModels first = Add("王五"), second = Add("赵六");
        int count = UserDAL.CountAllUser();
        // Both bounds are inclusive, so with 10 users, start 9 and end 10 give the last two rows
        // in order.
        DataTable page = UserDAL.GetUserListOnPager(count - 1, count).Tables[0];
        Assert.Equal(2, page.Rows.Count);
        Assert.Equal(first.ID, Convert.ToInt32(page.Rows[0]["UserID"]));
        Assert.Equal(second.UserName, page.Rows[1]["UserName"]);
        Assert.Equal("测试部", page.Rows[1]["DeptName"]);
        Assert.NotEqual(DBNull.Value, page.Rows[1]["LastDate"]);
        // A start past the last row yields null, not an empty DataSet.
        Assert.Null(UserDAL.GetUserListOnPager(count + 1, count + 10));
    }

    [Fact]
    public void ConvertUserGridListToJson_CountsAllUsersOnALaterPage()
    {
        Add("孙七");
        UserModels user = Add("周八");
        int count = UserDAL.CountAllUser();
        // A page from count to count holds only the newest user, yet totalCount still reports
        // every user.
        string json = UserDAL.ConvertUserGridListToJson(count, count);
        Assert.StartsWith("{\"totalCount\":\"" + count + "\",\"topics\":[{\"UserID\":\"" + user.ID + "\",\"UserName\":\"" + user.UserName + "\",\"RealName\":\"周八\",\"DeptName\":\"测试部\"", json);
        Assert.EndsWith("\"}]}", json);
        // An empty page gives an empty string, not empty JSON.
        Assert.Equal("", UserDAL.ConvertUserGridListToJson(count + 1, count + 10));
    }
}
