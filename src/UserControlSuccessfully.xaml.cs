using System.Windows;
using System.Windows.Controls;

namespace PassportPhotoPluginInstallation
{
    /// <summary>
    /// The overlay that shows the result of an install or uninstall until OK is clicked.
    /// </summary>
    public partial class UserControlSuccessfully : UserControl
    {
        public UserControlSuccessfully(InstallUninstallState state)
        {
            InitializeComponent();
            textBlockResult.Text = Localization.GetString(state.ToString());
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            ((Panel)Parent).Children.Remove(this);
        }
    }
}
