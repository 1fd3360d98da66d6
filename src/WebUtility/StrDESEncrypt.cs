using System;
using System.Security.Cryptography;
using System.Text;

namespace WebUtility
{
    public class StrDESEncrypt
    {
        #region DES加密

        /// <summary>
        /// DES-encrypts the UTF-8 text with the key's 8 ASCII bytes as key and IV; the cipher text
        /// comes back as Base64, the same each time for the same input.
        /// </summary>
        public static string StrEncode(string str, string key)
        {
            using (DES des = DES.Create())
            {
                des.Key = des.IV = Encoding.ASCII.GetBytes(key);
                byte[] data = Encoding.UTF8.GetBytes(str);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
        #endregion
    }
}
