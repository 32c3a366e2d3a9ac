using System;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.Model
{
    public class SipUriTests
    {
        [Fact]
        public void A_link_from_a_web_page_gives_room_pin_user_mode_and_host()
        {
            // App.OnStartup hands the link to ArgsParser with the application logger.
            var parameters = new ArgsParser(new[] { "sydenix-conx://team-sync:12-34@conx-eu.example.com:5061;fromuser=Ann-Marie%20Lee;Mode=audioonly;password=9/" },
                new ApplicationLogger()).Parse();

            Assert.Equal("team-sync", parameters.Room);
            Assert.Equal("12-34", parameters.Pin);
            Assert.Equal("Ann-Marie Lee", parameters.UserName);
            Assert.Equal(DialerLaunchParameters.LAUNCH_MODE_AUDIO_ONLY, parameters.Mode);
            Assert.Equal("conx-eu.example.com", parameters.Host);

            var withoutPin = new ArgsParser(new[] { "sip:room42@conx.example.com;password=99" }, new ApplicationLogger()).Parse();
            Assert.Equal("99", withoutPin.Pin);
            Assert.Equal(DialerLaunchParameters.LAUNCH_MODE_AUDIO_VIDEO, withoutPin.Mode);
            Assert.Equal("", withoutPin.UserName);
        }

        [Fact]
        public void A_link_that_is_no_sip_uri_is_logged_and_names_no_room()
        {
            var logger = new ApplicationLogger();

            var parameters = new ArgsParser(new[] { "https://conx.example.com/room42" }, logger).Parse();

            Assert.Null(parameters.Room);
            Assert.Contains("\r\nEXCEPTION: System.FormatException", logger.ToString());
        }

        [Fact]
        public void A_contact_gives_its_host_without_port_or_user()
        {
            // As CallInfoExtension reads a remote contact once its angle brackets are gone.
            Assert.Equal("10.1.2.3", SipUri.Parse("sips:10.1.2.3:5060;transport=tls").Host);
            Assert.Equal("[::1]", SipUri.Parse("sip:bob@[::1]:5060").Host);
        }

        [Theory]
        [InlineData("room42@conx.example.com")]
        [InlineData("sip:room42@;mode=audio")]
        public void Text_without_scheme_or_host_is_no_sip_uri(string text)
        {
            Assert.Throws<FormatException>(() => SipUri.Parse(text));
        }
    }
}
