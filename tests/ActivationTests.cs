/*
 * Checks product key validation against a product's two prefixes, trial key decoding, and parsing
 * of a JSON activation reply.
 */
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using Dart.ActivateLicense;
using Dart.ActivateLicense.Utils;
using Dart.Common;
using Xunit;

namespace Security.Tests
{
    public class ActivationTests
    {
        /// <summary>
        /// Keys in the activated or dashless format pass even under another prefix. A foreign
        /// prefix in the plain dashed form fails, as does a key that still carries extra
        /// dash-separated parts.
        /// </summary>
        [Theory]
        [InlineData("ABCD1-1234-5678", true)]           // product prefix, two dashes
        [InlineData("ABCDP-1234-5678-9012", true)]      // plug-in prefix, three dashes
        [InlineData("WXYZ1-1.2-abc-abcdef", true)]      // activated format
        [InlineData("WXYZ112345678", true)]             // no dash
        [InlineData("WXYZ1-1234-5678", false)]          // another prefix
        [InlineData("ABCD1-1234-5678-9012-XY", false)]  // activation suffixes still attached
        public void ValidateProductKeyTintsOrClearsTheBox(string key, bool accepted)
        {
            using (var form = new Form())
            using (var tooltip = new ToolTip())
            {
                var box = new TextBox { Text = key };
                form.Controls.Add(box);
                var product = new ProductAssembly { BaseLicenseKey = "ABCD1", BasePluginLicenseKey = "ABCDP" };

                Assert.Equal(accepted, CommonActivationValidation.ValidateProductKey(box, tooltip, product));
                // An accepted key leaves the box at the default window color, and a rejected one
                // tints it light salmon.
                Assert.Equal(accepted ? SystemColors.Window : Color.LightSalmon, box.BackColor);
            }
        }

        [Fact]
        public void DecodeLicenseKeyRefusesAMadeUpKey()
        {
            // The text after the prefix is not a real key, so decoding must throw a cryptographic
            // exception rather than return text.
            Assert.ThrowsAny<CryptographicException>(() => TrialLicUtil.DecodeLicenseKey("TRIAL-QUJDREVGR0hJSktMTU5PUA=="));
        }

        [Fact]
        public void RegResultKeepsCommasAndColonsInTheMessage()
        {
            // The message holds a comma, a colon and dashes, so the whole text coming back shows
            // the parser does not split on them.
            var result = new RegResult("{\"activated\":false,\"message\":\"Sorry, the key ABCD-1-2 was not found: try again\"}");

            Assert.False(result.Activated);
            Assert.Equal("Sorry, the key ABCD-1-2 was not found: try again", result.Message);
        }
    }
}
