/*
 * Supplies three static helpers: an MD5 hex digest, a millisecond timestamp, and a parameter
 * signature built on the digest. sign uses MD5Encrypt to hash a sorted key=value string with the
 * API key appended, and logs the source and the result through UCGameSdk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using XLua;

public class Utils
{
    /**
	 * md5 加密
	 */

    public static string MD5Encrypt(string str)
    {
        using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
        {
            byte[] encryptedBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < encryptedBytes.Length; i++)
            {
                // "x2" writes two lowercase hex digits per byte, so the 16-byte hash becomes 32
                // characters.
                sb.Append(encryptedBytes[i].ToString("x2"));
            }
            return sb.ToString().ToLower();
        }
    }

    /**
     * java中的currentTimeMillis
     */

    public static long ConvertDateTimeInt(System.DateTime time)
    {

        // The epoch is first converted to local time, so the count starts from the local-time
        // epoch.
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
        // A tick is 100 ns, so dividing by 10000 gives milliseconds; a time one second after the
        // start gives 10,000,000 / 10000 = 1000.
        return (time.Ticks - startTime.Ticks) / 10000;   //除10000调整为13位的ms时间戳
    }

    /**
	 * 签名加密
	 */

    public static string sign(Dictionary<string, Object> reqMap, string apiKey)
    {
        // Drops the sign and signType keys and orders the rest by key in ascending order, so the
        // result does not depend on insertion order.
        var map = (from p in reqMap where
                p.Key.Equals("sign") == false && p.Key.Equals("signType") == false orderby p.Key 
                    ascending select p).ToDictionary(p => p.Key, o=> o.Value);
        StringBuilder signStr = new StringBuilder();
        foreach (var item in map)
        {
            // A null value drops its key as well.
            if (item.Value != null)
            {
                // Pairs are joined with no separator: {a: 1, b: 2} gives "a=1b=2".
                signStr.Append(item.Key).Append("=").Append(item.Value);
            }
        }

        // The source is logged before the API key is appended, so the key stays out of the log.
        UCGameSdk.log("signSrc > " + signStr.ToString().Replace("&", string.Empty));
        signStr.Append(apiKey);
        // Any & in keys or values is removed before hashing; "a=1b=2" followed by the key is what
        // gets digested.
        String data = signStr.ToString().Replace("&", string.Empty);
        String ret = MD5Encrypt(data).ToLower();
        UCGameSdk.log("signMd5 > " + ret);
        return ret;
    }
}
