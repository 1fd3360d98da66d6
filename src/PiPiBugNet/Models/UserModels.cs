/*
 * A plain user record with one settable property per user field, from ID and login name to role
 * number. Model.User derives from it and adds nothing.
 */
namespace PiPiBugNet.Models
{
    public class UserModels
    {
        #region 用户属性

        public int ID { get; set; }
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public string RealName { get; set; }
        public string Dept { get; set; }
        public string Headship { get; set; }
        public string Email { get; set; }
        public int RoleID { get; set; }
        #endregion
    }
}
