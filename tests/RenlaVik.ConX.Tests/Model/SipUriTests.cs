using System;
using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.Model
{
    public class SipUriTests
    {
        [Fact]
        public void A_launch_link_gives_room_pin_host_and_parameters()
        {
            // As ArgsParser hands it over: the custom scheme with '-' turned into '_'.
            var uri = SipUri.Parse("sydenix_conx:room42:1234@conx.example.com:5061;fromuser=ann@corp;Mode=audio;x?subject=hi");

            Assert.Equal("room42", uri.User);
            Assert.Equal("1234", uri.Password);
            Assert.Equal("conx.example.com", uri.Host);
            Assert.Equal("ann@corp", uri.Parameters.Get("fromuser"));
            Assert.True(uri.Parameters.Has("mode"));
            Assert.Equal("audio", uri.Parameters.Get("MODE"));
            Assert.Equal("", uri.Parameters.Get("x"));
            Assert.False(uri.Parameters.Has("password"));
            Assert.Null(uri.Parameters.Get("password"));
        }

        [Fact]
        public void A_contact_without_user_info_gives_its_host()
        {
            // As CallInfoExtension reads a remote contact once its angle brackets are gone.
            var uri = SipUri.Parse("sips:10.1.2.3:5060;transport=tls");

            Assert.Equal("10.1.2.3", uri.Host);
            Assert.Equal("", uri.User);
            Assert.Equal("", uri.Password);
            Assert.Equal("[::1]", SipUri.Parse("sip:bob@[::1]:5060").Host);
        }

        [Theory]
        [InlineData("room42@conx.example.com")]
        [InlineData("http://conx.example.com/room42")]
        [InlineData("sip:room42@;mode=audio")]
        [InlineData(null)]
        public void Text_that_is_no_sip_uri_is_refused(string text)
        {
            Assert.Throws<FormatException>(() => SipUri.Parse(text));
        }
    }
}
