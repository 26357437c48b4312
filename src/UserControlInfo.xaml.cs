using System.Windows.Controls;
using NotificationCenter;

namespace PassportPhotoPluginInstallation
{
    /// <summary>
    /// The info panel that "?" shows and hides. It reads its texts again on every "Localize".
    /// </summary>
    public partial class UserControlInfo : UserControl
    {
        public UserControlInfo()
        {
            InitializeComponent();
            Localize();
            NotificationCenterManager.Instance.AddObserver(Localize, "Localize");
        }

        private void Localize()
        {
            textBlockTitle.Text = Localization.GetString("PASSPORT_PHOTO_PLUGIN_INSTALLATION");
            textBlockInfo.Text = Localization.GetString("INFO_TEXT");
        }
    }
}
