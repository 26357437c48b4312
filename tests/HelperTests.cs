/*
 * Checks Helper's file helpers against a throwaway folder, and checks its version parsing under a
 * culture that uses a comma as decimal separator.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using PassportPhotoPluginInstallation;
using Xunit;

namespace PassportPhotoPluginInstallation.Tests
{
    public class HelperTests
    {
        [Fact]
        public void InstallWritesIntoNewFoldersAndUninstallEmptiesThem()
        {
            // A random folder under the temp path keeps test runs apart, and the finally block
            // deletes it even when an assertion fails.
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string pluginDir = Path.Combine(root, "Presets", "Scripts", "PassportPhotoPlugin");
            string script = Path.Combine(pluginDir, "PassportPhotoPlugin.jsx");
            try
            {
                // None of these folders exist yet, so this proves that ByteArrayToFile creates the
                // whole folder chain.
                Helper.ByteArrayToFile(script, new byte[] { 1, 2, 3 });
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(script));

                Directory.CreateDirectory(Path.Combine(pluginDir, "old"));
                File.WriteAllText(Path.Combine(pluginDir, "old", "left.txt"), "x");
                // The nested folder holding a file checks that subfolders are removed recursively
                // while pluginDir itself stays.
                Helper.EmptyDir(pluginDir);
                Assert.True(Directory.Exists(pluginDir));
                Assert.Empty(Directory.GetFileSystemEntries(pluginDir));

                // A missing folder must return quietly rather than throw.
                Helper.EmptyDir(Path.Combine(root, "never there"));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void PhotoshopVersionSubkeysAreReadWhateverTheCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(60f, Helper.StringToFloat("60.0"));
                Assert.Equal(120f, Helper.StringToFloat("120.0"));
                // A subkey name that is not a number parses to 0, which is below any real version.
                Assert.True(Helper.StringToFloat("Settings") < 60f);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
