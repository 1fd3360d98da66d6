-- MariaDB's dialect: the Users table and the stored procedures that PiPiBugNet.DAL.UserDAL calls.
CREATE TABLE Users (
    UserID INT AUTO_INCREMENT PRIMARY KEY,
    UserName VARCHAR(50) NOT NULL,
    PassWord VARCHAR(100) NOT NULL,
    RealName VARCHAR(50),
    Dept VARCHAR(50),
    Headship VARCHAR(50),
    Email VARCHAR(100),
    RoleID INT NOT NULL,
    AddDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    LastDate DATETIME NULL
);

CREATE PROCEDURE Pr_UserAddUser(pUserName VARCHAR(50), pPassWord VARCHAR(100), pRealName VARCHAR(50),
    pDept VARCHAR(50), pHeadship VARCHAR(50), pEmail VARCHAR(100), pRoleID INT)
    INSERT INTO Users (UserName, PassWord, RealName, Dept, Headship, Email, RoleID)
    VALUES (pUserName, pPassWord, pRealName, pDept, pHeadship, pEmail, pRoleID);

DELIMITER //
CREATE PROCEDURE Pr_UserCheckUserLogin(pUserName VARCHAR(50), pPassWord VARCHAR(100))
BEGIN
    UPDATE Users SET LastDate = NOW() WHERE UserName = pUserName AND PassWord = pPassWord;
    SELECT UserID, UserName, RoleID FROM Users WHERE UserName = pUserName AND PassWord = pPassWord;
END//
DELIMITER ;

CREATE PROCEDURE Pr_UserIsExistUserName(pUserName VARCHAR(50))
    SELECT COUNT(*) FROM Users WHERE UserName = pUserName;

CREATE PROCEDURE Pr_UserGetRealNameList()
    SELECT UserID, RealName FROM Users ORDER BY UserID;

CREATE PROCEDURE Pr_UserGetUserListOnPager(piSta INT, piEnd INT)
    SELECT UserID, UserName, RealName, DeptName, RoleID, AddDate, LastDate
    FROM (SELECT UserID, UserName, RealName, Dept AS DeptName, RoleID, AddDate, LastDate,
              ROW_NUMBER() OVER (ORDER BY UserID) AS RowNo FROM Users) AS Paged
    WHERE RowNo BETWEEN piSta AND piEnd ORDER BY UserID;

CREATE PROCEDURE Pr_UserCountAllUser()
    SELECT COUNT(*) FROM Users;
