using System.Windows.Controls;
using NotificationCenter;

namespace PassportPhotoPluginInstallation
{
    /// <summary>
    /// The notice that no Photoshop and no Lightroom was found. It reads its text again on
    /// every "Localize".
    /// </summary>
    public partial class UserControlNoInstallationFound : UserControl
    {
        public UserControlNoInstallationFound()
        {
            InitializeComponent();
            Localize();
            NotificationCenterManager.Instance.AddObserver(Localize, "Localize");
        }

        private void Localize()
        {
            textBlockNotice.Text = Localization.GetString("NO_INSTALLATION_FOUND");
        }
    }
}
