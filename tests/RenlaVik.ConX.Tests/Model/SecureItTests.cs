using RenlaVik.ConX.Model;
using Xunit;

namespace RenlaVik.ConX.Tests.Model
{
    public class SecureItTests
    {
        [Fact]
        public void A_password_encrypted_for_the_settings_reads_back_unchanged()
        {
            string encrypted;
            using (var secure = "p@ss wörd".ToSecureString())
                encrypted = secure.EncryptString();

            Assert.DoesNotContain("p@ss", encrypted);
            using (var back = SecureIt.DecryptString(encrypted))
                Assert.Equal("p@ss wörd", back.ToInsecureString());
        }

        [Fact]
        public void A_setting_that_cannot_be_decrypted_gives_an_empty_password()
        {
            using (var back = "not base64!".DecryptString())
                Assert.Equal("", back.ToInsecureString());
        }
    }
}
