using System.IO;
using Common.Utils;
using Xunit;

namespace VideoConverterTool.Tests
{
    public class FileHelperTests
    {
        [Fact]
        public void CountSizeUsesTheUnitOfEachRange()
        {
            // Each value sits just inside one unit's range. 1023 is the largest size still shown
            // in B.
            Assert.Equal("1023.00 B", FileHelper.CountSize(1023));
            Assert.Equal("1.50 K", FileHelper.CountSize(1536));
            Assert.Equal("2.00 M", FileHelper.CountSize(2 * 1048576L));
            Assert.Equal("3.00 G", FileHelper.CountSize(3 * 1073741824L));
        }

        [Fact]
        public void GetFileFormatSizeMeasuresTheFile()
        {
            // GetTempFileName creates the file, so it exists before it is written.
            var path = Path.GetTempFileName();
            // 2048 zero bytes equal 2 × 1024, giving "2.00 K".
            File.WriteAllBytes(path, new byte[2048]);
            try
            {
                Assert.Equal("2.00 K", FileHelper.GetFileFormatSize(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
