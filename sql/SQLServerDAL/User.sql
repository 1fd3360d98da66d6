-- MariaDB's dialect: the User tables and the stored procedures that SQLServerDAL.UserDAL calls.
CREATE TABLE Roles (
    RoleID INT PRIMARY KEY,
    RoleName VARCHAR(50) NOT NULL
);
INSERT INTO Roles (RoleID, RoleName) VALUES (1, '管理员'), (2, '开发人员'), (3, '测试人员');

CREATE TABLE Users (
    UserID INT AUTO_INCREMENT PRIMARY KEY,
    UserName VARCHAR(50) NOT NULL,
    PassWord VARCHAR(100) NOT NULL,
    RoleID INT NOT NULL
);

CREATE PROCEDURE Pr_UserAddUser(pUserName VARCHAR(50), pPassWord VARCHAR(100), pRoleID INT)
    INSERT INTO Users (UserName, PassWord, RoleID) VALUES (pUserName, pPassWord, pRoleID);

CREATE PROCEDURE Pr_UserCheckUserLogin(pUserName VARCHAR(50), pPassWord VARCHAR(100))
    SELECT UserID, UserName, RoleID FROM Users WHERE UserName = pUserName AND PassWord = pPassWord;

CREATE PROCEDURE Pr_UserGetUserNameByID(pUserID INT)
    SELECT UserName FROM Users WHERE UserID = pUserID;

CREATE PROCEDURE Pr_UserGetUserRoleNameList()
    SELECT RoleID, RoleName FROM Roles ORDER BY RoleID;

CREATE PROCEDURE Pr_UserGetPassWord(pUserID INT)
    SELECT PassWord FROM Users WHERE UserID = pUserID;

CREATE PROCEDURE Pr_UserChangePassWord(pUserID INT, pPassWord VARCHAR(100))
    UPDATE Users SET PassWord = pPassWord WHERE UserID = pUserID;
