namespace PassportPhotoPluginInstallation
{
    /// <summary>
    /// One entry of the language combo box, which shows it through ToString.
    /// </summary>
    public class LanguageElement
    {
        public LanguageElement(string languageCode, string name)
        {
            LanguageCode = languageCode;
            Name = name;
        }

        public string LanguageCode { get; private set; }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
