namespace PiPiBugNet.Helpers
{
    /// <summary>
    /// The same stored-procedure helper as DBUtility.SqlHelper, under the name that this part uses.
    /// </summary>
    public class SqlHelper : DBUtility.SqlHelper
    {
    }
}
