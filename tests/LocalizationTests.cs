/*
 * Both tests change the static language and set it back to "EN" in finally, so later tests see the
 * default even after a failed assertion.
 */
using System.Linq;
using PassportPhotoPluginInstallation;
using Xunit;

namespace PassportPhotoPluginInstallation.Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void TextsFollowTheChosenLanguageAndFallBackToEnglish()
        {
            try
            {
                Localization.SetLanguageCode("DE");
                Assert.Equal("Sprache", Localization.GetString("LANGUAGE"));
                Assert.Equal("Plugin installieren", Localization.GetString("INSTALL_PLUGIN"));

                // A code outside LanguageCodes falls back to the English column.
                Localization.SetLanguageCode("XX");
                Assert.Equal("Language", Localization.GetString("LANGUAGE"));
            }
            finally
            {
                Localization.SetLanguageCode("EN");
            }
        }

        [Fact]
        public void LanguageListHoldsEveryEulaLanguageNamedInTheCurrentLanguage()
        {
            try
            {
                Localization.SetLanguageCode("FR");
                var languages = Helper.GetLanguages();

                // Sorting both sides makes this a check of which codes are present, not of their
                // order in the list.
                Assert.Equal(new[] { "CN", "DE", "EN", "ES", "FR", "IT", "JP", "KR", "NL", "PT", "RU" },
                    languages.Select(l => l.LanguageCode).OrderBy(c => c).ToArray());
                // With French current, German is named from the French column.
                Assert.Equal("Allemand", languages.Single(l => l.LanguageCode == "DE").ToString());
            }
            finally
            {
                Localization.SetLanguageCode("EN");
            }
        }
    }
}
