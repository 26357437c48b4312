/*
 * Checks the bundled templates and licences that the installer reads from its generated resources.
 */
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using PassportPhotoPluginInstallation.Properties;
using Xunit;

namespace PassportPhotoPluginInstallation.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void BundledTemplatesHoldWhatTheInstallerReplaces()
        {
            string script = Encoding.UTF8.GetString(Resources.PassportPhotoPluginJsx);
            Assert.Contains("%PATH%", script);
            // The lazy group with the surrounding \s* trims whitespace inside <name>, which must
            // read exactly "Passport Photo".
            Assert.Equal("Passport Photo", Regex.Match(script, "<name>\\s*(.+?)\\s*</name>").Groups[1].Value);
            Assert.Contains("<menu>filter</menu>", script);

            string preset = Encoding.UTF8.GetString(Resources.PassportPhotoPluginlrtemplate);
            Assert.Contains("%PATH%", preset);
            Assert.Contains("%MENUITEM%", preset);
        }

        [Fact]
        public void EveryLicenceIsRtf()
        {
            // Generated resource properties are static and non-public, which is why these binding
            // flags are used.
            var eulas = typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.Name.StartsWith("eula_")).ToList();

            // Eleven licences, the same count as LanguageCodes, each of which must start with the
            // RTF header.
            Assert.Equal(11, eulas.Count);
            Assert.All(eulas, p => Assert.StartsWith("{\\rtf1", (string)p.GetValue(null)));
        }
    }
}
