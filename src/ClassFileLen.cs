/*
 * Static helpers that turn a byte count into text or numbers in 1024-based units, and that test
 * file sizes against a limit or against each other. The comparisons take a CompareFileDir value
 * naming the relation. CompareFileSize first converts the file's length to megabytes rounded to
 * two decimals through ConvertFileSizeToM, while CompareTwoFileSize works on raw byte lengths. Any
 * enum value outside the five named ones makes either comparison return false.
 */
namespace TalsaRia
{
    using System;
    using System.IO;

    /// <summary>
    /// 文件大小比较枚举
    /// </summary>
    public enum CompareFileDir
    {
        /// <summary>
        /// 大于
        /// </summary>
        大于,

        /// <summary>
        /// 小于
        /// </summary>
        小于,

        /// <summary>
        /// 等于
        /// </summary>
        等于,

        /// <summary>
        /// 大于等于
        /// </summary>
        大于等于,

        /// <summary>
        /// 小于等于
        /// </summary>
        小于等于,
    }

    /// <summary>
    /// 文件大小相关功能函数
    /// </summary>
    public class ClassFileLen
    {
        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <param name="fileInfo">获取文件信息流对象</param>
        /// <returns>文件大小long</returns>
        public static long GetFileSize(FileInfo fileInfo)
        {
            // FileInfo.Length throws FileNotFoundException when the file does not exist, so
            // callers must pass an existing file.
            long size = fileInfo.Length;
            return size;
        }

        /// <summary>
        /// 转换文件大小（计算机上的文件大小以字节(Byte，简写B）来计算，KB、MB、GB之间的倍数是1024）
        /// </summary>
        /// <param name="size">文件长度</param>
        /// <returns>转换后字符串大小</returns>
        public static string ConvertFileSize(long size)
        {
            // This starting value is always replaced, since the branches below cover every digit
            // count.
            string result = "0KB";
            // The unit is chosen by the count of decimal digits, not by powers of 1024. For
            // example, 999 gives "999byte", 1000 (four digits) gives "0.98KB", and 1,000,000 gives
            // "0.95MB". A negative size counts its minus sign as a digit, so -5 has length 2 and
            // becomes "-5byte".
            int fsLen = size.ToString().Length;
            if (fsLen < 4)
                result = size + "byte";
            else if (fsLen < 7)
                result = Math.Round((size / 1024.0), 2) + "KB";
            else if (fsLen < 10)
                result = Math.Round((size / 1024.0 / 1024.0), 2) + "MB";
            else if (fsLen < 13)
                result = Math.Round((size / 1024.0 / 1024.0 / 1024.0), 2) + "GB";
            else
                result = Math.Round((size / 1024.0 / 1024.0 / 1024.0 / 1024.0), 2) + "TB";
            // Math.Round rounds midpoints to even by default, and the number is formatted with the
            // current culture, so the decimal separator can differ between machines.
            return result;
        }

        /// <summary>
        /// 转换文件大小（计算机上的文件大小以字节(Byte，简写B）来计算，KB、MB、GB之间的倍数是1024）
        /// </summary>
        /// <param name="size">文件长度</param>
        /// <returns>转换为K的大小</returns>
        public static double ConvertFileSizeToK(long size)
        {
            double result = 0;
            // Zero and negative sizes both return 0; for example, 1536 bytes gives 1.5.
            if (size > 0)
            {
                result = Math.Round((size / 1024.0), 2);
            }

            return result;
        }

        /// <summary>
        /// 转换文件大小（计算机上的文件大小以字节(Byte，简写B）来计算，KB、MB、GB之间的倍数是1024）
        /// </summary>
        /// <param name="size">文件长度</param>
        /// <returns>转换为M的大小</returns>
        public static double ConvertFileSizeToM(long size)
        {
            double result = 0;
            if (size > 0)
            {
                result = Math.Round((size / 1024.0 / 1024.0), 2);
            }

            return result;
        }

        /// <summary>
        /// 转换文件大小（计算机上的文件大小以字节(Byte，简写B）来计算，KB、MB、GB之间的倍数是1024）
        /// </summary>
        /// <param name="size">文件长度</param>
        /// <returns>转换为G的大小</returns>
        public static double ConvertFileSizeToG(long size)
        {
            double result = 0;
            if (size > 0)
            {
                result = Math.Round((size / 1024.0 / 1024.0 / 1024.0), 2);
            }

            return result;
        }


        /// <summary>
        /// 比较文件大小
        /// </summary>
        /// <param name="fileInfo">文件对象</param>
        /// <param name="curSetFileSize">设置大小(M)</param>
        /// <param name="compareFileDir">比较类型</param>
        /// <returns>比较结果是否成立</returns>
        public static bool CompareFileSize(FileInfo fileInfo, double curSetFileSize,
            CompareFileDir compareFileDir)
        {
            bool result = false;
            // Rounding to two decimals in megabytes makes nearby sizes equal. For example,
            // 1,050,000 bytes becomes 1.0, so 等于 against 1.0 holds, and any file below 5,243 bytes
            // becomes 0.
            double curFileSize = ConvertFileSizeToM(fileInfo.Length);
            // curSetFileSize must therefore be given in megabytes to match this rounded value.
            switch (compareFileDir)
            {
                case CompareFileDir.大于:
                    if (curFileSize > curSetFileSize)
                        result = true;
                    break;
                case CompareFileDir.小于:
                    if (curFileSize < curSetFileSize)
                        result = true;
                    break;
                case CompareFileDir.等于:
                    if (curFileSize == curSetFileSize)
                        result = true;
                    break;
                case CompareFileDir.大于等于:
                    if (curFileSize >= curSetFileSize)
                        result = true;
                    break;
                case CompareFileDir.小于等于:
                    if (curFileSize <= curSetFileSize)
                        result = true;
                    break;
            }

            return result;
        }



        /// <summary>
        /// 比较两个文件的大小
        /// </summary>
        /// <param name="fileInfo1">第一个文件对象</param>
        /// <param name="fileInfo2">第二个文件对象</param>
        /// <param name="compareFileDir">比较类型</param>
        /// <returns>比较结果是否成立</returns>
        public static bool CompareTwoFileSize(FileInfo fileInfo1, FileInfo fileInfo2,
            CompareFileDir compareFileDir)
        {
            bool result = false;
            // The byte lengths are compared, so two small files of different sizes stay apart.
            double curFileSize1 = fileInfo1.Length;
            // Converting long to double is exact for any length below 2^53 bytes, so equality here
            // matches byte equality.
            double curFileSize2 = fileInfo2.Length;
            switch (compareFileDir)
            {
                case CompareFileDir.大于:
                    if (curFileSize1 > curFileSize2)
                        result = true;
                    break;
                case CompareFileDir.小于:
                    if (curFileSize1 < curFileSize2)
                        result = true;
                    break;
                case CompareFileDir.等于:
                    if (curFileSize1 == curFileSize2)
                        result = true;
                    break;
                case CompareFileDir.大于等于:
                    if (curFileSize1 >= curFileSize2)
                        result = true;
                    break;
                case CompareFileDir.小于等于:
                    if (curFileSize1 <= curFileSize2)
                        result = true;
                    break;
            }

            return result;
        }
    }
}
