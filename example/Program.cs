/*
 * Adds a user through the business layer with a DES-encoded password and logs in with the plain
 * one, then adds a user through the data layer and prints the first ten users as grid JSON.
 */
using System;
using BLL;
using Model;
using PiPiBugNet.DAL;
using PiPiBugNet.Models;
using WebUtility;

class Program
{
    static void Main()
    {
        UserBLL.AddUser(new User { UserName = "zhangsan", PassWord = StrDESEncrypt.StrEncode("123456", "KEY_HERE"), RoleID = 1 });
        User user = UserBLL.CheckUserLogin("zhangsan", "123456");
        Console.WriteLine("Logged in: {0} {1}", user.ID, user.UserName);

        UserDAL.AddUser(new UserModels { UserName = "lisi", PassWord = "123456", RealName = "李四", Dept = "研发部", Headship = "工程师", Email = "lisi@example.com", RoleID = 2 });
        Console.WriteLine(UserDAL.ConvertUserGridListToJson(1, 10));
    }
}
