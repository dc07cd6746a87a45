using DiskAnalyzerPro;
using Xunit;

namespace DiskAnalyzerPro.Tests
{
    public class EnumUtilsTests
    {
        private enum Link
        {
            [Urls.Url("http://127.0.0.1/a")] WithUrl,
            Plain
        }

        [Fact]
        public void UrlValueOf_reads_the_attribute_and_falls_back_to_the_member_name()
        {
            Assert.Equal("http://127.0.0.1/a", EnumUtils.URLValueOf(Link.WithUrl));
            Assert.Equal("Plain", EnumUtils.URLValueOf(Link.Plain));
        }
    }
}
