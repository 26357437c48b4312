namespace PassportPhotoPluginInstallation
{
    /// <summary>
    /// The result of an install or uninstall run. The names are also the localization keys of the
    /// texts that UserControlSuccessfully shows.
    /// </summary>
    public enum InstallUninstallState
    {
        InstallOK,
        InstallNOK,
        UninstallOK,
        UninstallNOK
    }
}
