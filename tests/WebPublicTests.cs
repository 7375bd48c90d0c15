using logic;
using Xunit;

namespace tests
{
    public class WebPublicTests
    {
        [Fact]
        public void HtmlEncode_EscapesMarkupAndKeepsLineBreaks()
        {
            // A space becomes &nbsp;, the apostrophe becomes &#39 without a semicolon, and CRLF
            // becomes <br>.
            Assert.Equal("&lt;b&gt;&nbsp;&quot;x&quot;&#39<br>y", Web_Public.HtmlEncode("<b> \"x\"'\r\ny"));
        }

        [Fact]
        public void FormatDate_DropsLeadingZerosAndTime()
        {
            // "03" becomes "3" and "05" becomes "5".
            Assert.Equal("2024-3-5", Web_Public.FormatDate("2024-03-05 14:30:00"));
        }

        [Fact]
        public void GetIEAndGetOS_ReadTheSecondAndThirdFieldsOfTheUserAgent()
        {
            const string agent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1)";
            // Fields are split on ';', and the leading space is kept.
            Assert.Equal(" MSIE 6.0", Web_Public.GetIE(agent));
            Assert.Equal(" Windows NT 5.1", Web_Public.GetOS(agent));
            // An agent with fewer fields gives an empty string rather than throwing.
            Assert.Equal("", Web_Public.GetIE("curl/8.0"));
            Assert.Equal("", Web_Public.GetOS("Mozilla/5.0 (X11; Linux x86_64)"));
        }

        [Fact]
        public void YanZhengMa_GivesThatManyDigits()
        {
            string code = Web_Public.YanZhengMa(6);
            Assert.Matches("^[0-9]{6}$", code);
        }
    }
}
