/*
 * Checks ClassFileLen's size text and unit conversions on plain numbers, and its size comparisons
 * on temporary files made to exact lengths.
 */
using System.IO;
using TalsaRia;
using Xunit;

namespace Tests
{
    public class ClassFileLenTests
    {
        /// <summary>
        /// SetLength fixes the length without writing data, so each file has exactly the given
        /// number of bytes.
        /// </summary>
        private static FileInfo Sized(long length)
        {
            string path = Path.GetTempFileName();
            using (FileStream fs = File.OpenWrite(path)) fs.SetLength(length);
            return new FileInfo(path);
        }

        /// <summary>
        /// Units step by 1024, yet 1000 bytes already becomes KB (1000 / 1024 = 0.977, shown as
        /// 0.98) while 999 stays in bytes; 1048576 is 1024², 1610612736 is 1.5 × 1024³ and
        /// 1099511627776 is 1024⁴.
        /// </summary>
        [Theory]
        [InlineData(999L, "999byte")]
        [InlineData(1000L, "0.98KB")]
        [InlineData(1048576L, "1MB")]
        [InlineData(1610612736L, "1.5GB")]
        [InlineData(1099511627776L, "1TB")]
        public void ConvertFileSizePicksTheUnitByDigitCount(long size, string expected) => Assert.Equal(expected, ClassFileLen.ConvertFileSize(size));

        [Fact]
        public void ConvertToUnitsRoundsAndKeepsNonPositiveAtZero()
        {
            Assert.Equal((2.0, 1.5, 1.5), (ClassFileLen.ConvertFileSizeToK(2048), ClassFileLen.ConvertFileSizeToM(1572864), ClassFileLen.ConvertFileSizeToG(1610612736)));
            // Zero and negative sizes give 0 in every unit.
            Assert.Equal((0.0, 0.0, 0.0), (ClassFileLen.ConvertFileSizeToK(0), ClassFileLen.ConvertFileSizeToM(-5), ClassFileLen.ConvertFileSizeToG(-5)));
        }

        [Fact]
        public void CompareSizesInMegabytes()
        {
            FileInfo big = Sized(1572864), small = Sized(100), kilo = Sized(4096);
            Assert.Equal(1572864, ClassFileLen.GetFileSize(big));
            // Comparisons are made in megabytes: 1572864 bytes is 1.5 MB, so it is above 1, below
            // 2, equal to and at least 1.5, but not at most 1.4.
            Assert.True(ClassFileLen.CompareFileSize(big, 1, CompareFileDir.大于));
            Assert.True(ClassFileLen.CompareFileSize(big, 2, CompareFileDir.小于));
            Assert.True(ClassFileLen.CompareFileSize(big, 1.5, CompareFileDir.等于));
            Assert.True(ClassFileLen.CompareFileSize(big, 1.5, CompareFileDir.大于等于));
            Assert.False(ClassFileLen.CompareFileSize(big, 1.4, CompareFileDir.小于等于));
            Assert.True(ClassFileLen.CompareTwoFileSize(big, small, CompareFileDir.大于));
            Assert.False(ClassFileLen.CompareTwoFileSize(big, small, CompareFileDir.小于));
            // 100 and 4096 bytes differ, so equal is false while at most is true.
            Assert.False(ClassFileLen.CompareTwoFileSize(small, kilo, CompareFileDir.等于));
            Assert.True(ClassFileLen.CompareTwoFileSize(small, kilo, CompareFileDir.小于等于));
            Assert.False(ClassFileLen.CompareTwoFileSize(big, small, CompareFileDir.小于等于));
            foreach (FileInfo f in new[] { big, small, kilo }) f.Delete();
        }
    }
}
