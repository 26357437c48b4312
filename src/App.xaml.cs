using System.Windows;

namespace PassportPhotoPluginInstallation
{
    public partial class App : Application
    {
    }
}
