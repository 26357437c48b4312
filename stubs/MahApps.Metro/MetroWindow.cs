// Stand-in for MahApps.Metro's MetroWindow and WindowCommands, with only what the installer's
// window uses. It draws no title bar of its own: the right window commands are shown at the top
// right of the window's content (Themes/Generic.xaml), and the brushes are only kept.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
        public static readonly DependencyProperty RightWindowCommandsProperty =
            DependencyProperty.Register("RightWindowCommands", typeof(WindowCommands), typeof(MetroWindow));

        static MetroWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MetroWindow), new FrameworkPropertyMetadata(typeof(MetroWindow)));
        }

        public WindowCommands RightWindowCommands
        {
            get { return (WindowCommands)GetValue(RightWindowCommandsProperty); }
            set { SetValue(RightWindowCommandsProperty, value); }
        }

        public Brush NonActiveWindowTitleBrush { get; set; }

        public Brush GlowBrush { get; set; }
    }

    /// <summary>The buttons shown beside the window's title.</summary>
    public class WindowCommands : ItemsControl
    {
    }
}
