/*
 * Produces random values from the cryptographic RNG: a string of decimal digits and a 32-bit seed.
 */
using System;
using System.Text;

namespace DorriRo.Core.UtilityMethod
{
    public class EncodeHelper
    {
        /// <summary>
        /// 获取随机数
        /// </summary>
        /// <param name="Length">返回随机数的长度</param>
        /// <returns></returns>
        public static string GetRandomCode(int Length)
        {
            string ValidateNumString = "";

            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[1];
                for (int i = 0; i < Length; i++)
                {
                    // Bytes 250-255 are drawn again so that only 0-249 remain, 25 values per
                    // digit, which makes each digit equally likely after % 10; a byte of 137 gives
                    // digit 7. A Length of 0 or less returns an empty string, and leading zeros
                    // are kept.
                    do
                    {
                        rng.GetBytes(buffer);
                    } while (buffer[0] >= 250);
                    ValidateNumString = ValidateNumString + (buffer[0] % 10).ToString();
                }
            }
            return ValidateNumString;
        }

        /// <summary>
        /// 获取随机种子
        /// </summary>
        /// <returns></returns>
        public static int GetRandomSeed()
        {
            byte[] bytes = new byte[4];
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
                rng.GetBytes(bytes);
            // Any Int32 can result, negative values included, since all four bytes are random.
            return BitConverter.ToInt32(bytes, 0);
        }
    }
}
