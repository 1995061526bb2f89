/*
 * Hashes strings with MD5 and encrypts or decrypts text with two symmetric schemes.
 * GetStrByMd5Base64 returns the Base64 form of the 16-byte digest, while MD5 returns a
 * 16-character lowercase slice of its hex form. Encrypto and Decrypto run Rijndael, with both key
 * and IV built from the same "AESKey" setting by GetLegalKey and GetLegalIV, and exchange Base64
 * text. Encrypt and Decrypt run DES with the first eight characters of the "DESKey" setting and a
 * fixed IV. Each pair round-trips only when both sides read the same configured key string.
 */
namespace Evratia.Common
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Security.Cryptography;
    using System.Web.Security;
    using System.IO;

    /// <summary> 
    /// 加密类
    /// </summary>
    public class EncryptHelper
    {
        /// <summary>
        /// MD5加密并进行base64编码
        /// </summary>
        /// <param name="str">要加密的字符串</param>
        /// <returns>base64编码的加密内容</returns>
        public static string GetStrByMd5Base64(string str)
        {
            //设置要加密的数据
            string MD5Data = str;
            //将要加密的数据转换为UTF-8的byte数组
            byte[] buff = Encoding.UTF8.GetBytes(MD5Data);
            //指定用MD5方式加密
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // The digest is always 16 bytes, so the Base64 result is always 24 characters ending
            // in "==".
            byte[] md5Buff = md5.ComputeHash(buff);

            //对加密后的数据进行base64编码
            return System.Convert.ToBase64String(md5Buff);
        }

        /// <summary>
        /// 采用MD5加密
        /// </summary>
        /// <param name="ToEncryptString">需要加密的字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string MD5(string ToEncryptString)
        {
            // Returns the digest as 32 uppercase hex characters.
            string result = FormsAuthentication.HashPasswordForStoringInConfigFile(ToEncryptString, "MD5");
            // Keeps characters 8 through 23, the middle 16 hex digits (digest bytes 4 to 11), and
            // lowercases them.
            result = result.Substring(8, 16).ToLower();
            return result;
        }
        /// <summary>
        /// Creates the legal key.
        /// </summary>
        /// <returns>生成的秘钥</returns>
        private static byte[] GetLegalKey()
        {
            // If the setting comes back null, the Length checks below throw.
            string sTemp = ConfigHelper.GetStr("AESKey");
            SymmetricAlgorithm mCSP = new RijndaelManaged();
            // A key is generated only to learn the default key size: 256 bits, so intLength is 32.
            mCSP.GenerateKey();
            int intLength = mCSP.Key.Length;

            // The configured string is cut or space-padded to exactly intLength characters, e.g. a
            // 10-character value gets 22 trailing spaces.
            if (sTemp.Length > intLength)
            {
                sTemp = sTemp.Substring(0, intLength);
            }
            else if (sTemp.Length < intLength)
            {
                sTemp = sTemp.PadRight(intLength, ' ');
            }
            // ASCII gives one byte per character, so the array length equals intLength; non-ASCII
            // characters become '?'.
            return ASCIIEncoding.ASCII.GetBytes(sTemp);
        }

        /// <summary>
        /// Creates the legal IV.
        /// </summary>
        /// <returns>生成的向量</returns>
        private static byte[] GetLegalIV()
        {
            string sTemp = ConfigHelper.GetStr("AESKey");
            SymmetricAlgorithm mCSP = new RijndaelManaged();
            // The IV length is the default 128-bit block size, so this returns the first 16
            // characters of the same "AESKey" string.
            mCSP.GenerateIV();
            byte[] ba = mCSP.IV;

            int intLength = ba.Length;

            // Only one of the two adjustments can change the string, so their order does not
            // affect the result.
            if (sTemp.Length < intLength)
            {
                sTemp = sTemp.PadRight(intLength, ' ');
            }

            if (sTemp.Length > intLength)
            {
                sTemp = sTemp.Substring(0, intLength);
            }

            return ASCIIEncoding.ASCII.GetBytes(sTemp);
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="Source">加密前字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string Encrypto(string Source)
        {
            // The default is CBC with PKCS7 padding, so output is the UTF-8 length rounded up to a
            // multiple of 16, with a whole extra block when already aligned: 5 bytes give 16, 16
            // give 32.
            SymmetricAlgorithm mCSP = new RijndaelManaged();

            byte[] ibArray = System.Text.Encoding.UTF8.GetBytes(Source);

            MemoryStream ms = new MemoryStream();


            mCSP.Key = GetLegalKey();
            mCSP.IV = GetLegalIV();

            //制订加密算法 
            ICryptoTransform ct = mCSP.CreateEncryptor();

            //产生CryptoString '将CryptoString 写入数据流 '使得可以产生一次完成的加密 

            //当数据流 (ms) 关闭前， 数据会被加密 
            CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            cs.Write(ibArray, 0, ibArray.Length);
            // Writes the padded last block; without it, ms would lack the final block.
            cs.FlushFinalBlock();

            ms.Close();


            // ToArray still works on a closed MemoryStream.
            byte[] ob = ms.ToArray();

            return Convert.ToBase64String(ob);

        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="Source">解密前的字符串</param>
        /// <returns>解密后的字符串</returns>
        public static string Decrypto(string Source)
        {
            // Spaces are turned back into '+', which is what a Base64 '+' becomes after URL query
            // decoding.
            byte[] Data = Convert.FromBase64String(Source.Replace(" ", "+"));
            MemoryStream MStream = new MemoryStream(Data, 0, Data.Length);
            SymmetricAlgorithm mCSP = new RijndaelManaged();

            mCSP.Key = GetLegalKey();
            mCSP.IV = GetLegalIV();

            ICryptoTransform ct = mCSP.CreateDecryptor();
            CryptoStream CStream = new CryptoStream(MStream, ct, CryptoStreamMode.Read);
            // StreamReader defaults to UTF-8, matching Encrypto; a wrong key or damaged input
            // throws here uncaught.
            StreamReader SReader = new StreamReader(CStream);

            return SReader.ReadToEnd();
        }


        /// <summary> 
        /// DES 加密 
        /// </summary> 
        public static string Encrypt(string strText)

        {
            var s_Key = ConfigHelper.GetStr("DESKey");
            byte[] key = new byte[0];
            // The same eight-byte IV appears in Decrypt and must match it byte for byte.
            byte[] keyIV = new byte[] { 0x33, 0x63, 0x37, 0x62, 0xA1, 0xA7, 0xA4, 0xBF };
            try
            {
                // Throws if DESKey is shorter than eight characters, or if non-ASCII characters
                // make the key longer than eight bytes; both are caught below.
                key = System.Text.Encoding.UTF8.GetBytes(s_Key.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(strText);
                MemoryStream mStream = new MemoryStream();
                //通过 CryptoStream 将加密后的数据写入内存流，使用完毕后必须调用 FlushFinalBlock() 以保证所有加密数据都写入基础数据流
                CryptoStream cStream = new CryptoStream(mStream,des.CreateEncryptor(key, keyIV), CryptoStreamMode.Write);
                //把流中的数据写入字节数组中:  
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Convert.ToBase64String(mStream.ToArray());
            }
            catch (Exception ex)
            {
                // Failures come back as the exception message rather than a throw, so a caller
                // gets a string either way.
                return ex.Message;
            }
        }
        /// <summary> 
        /// DES解密算法 
        /// </summary> 
        public static string Decrypt(string strText)

        {
            var s_Key = ConfigHelper.GetStr("DESKey");
            byte[] key = new byte[0];
            byte[] keyIV = new byte[] { 0x33, 0x63, 0x37, 0x62, 0xA1, 0xA7, 0xA4, 0xBF };
            // This buffer is replaced by the decoded Base64 below.
            byte[] inputByteArray = new byte[strText.Length];
            try
            {
                key = Encoding.UTF8.GetBytes(s_Key.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                inputByteArray = Convert.FromBase64String(strText);
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream,
                des.CreateDecryptor(key, keyIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Encoding.UTF8.GetString(mStream.ToArray());
            }

            catch (Exception ex)
            {
                // Unlike Encrypt, any failure (bad Base64, short key, wrong padding) yields null.
                return null;
            }
        }

    }
}
