using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.Model
{
    public class SipEscapeTests
    {
        [Fact]
        public void A_user_name_escaped_for_a_link_reads_back_unchanged()
        {
            var escaped = SipEscape.UriParameterEscape("Ann Lee;x=1,y?z@w");

            Assert.Equal("Ann%20Lee%3Bx%3D1%2Cy%3Fz%40w", escaped);
            Assert.Equal("Ann Lee;x=1,y?z@w", SipEscape.UriUserUnescape(escaped));
        }
    }
}
