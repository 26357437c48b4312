/*
 * Finds every Ps and Lr install on the machine, shows them in a list, and, once the EULA checkbox
 * is checked, writes a helper program and per-install menu scripts or templates, or removes them
 * again. The constructor collects one Lr preset directory per user profile from the registry and
 * WMI, then InitPsAndLr fills the parallel Ps lists that both button handlers later walk. Localize
 * redraws all text, reloads the EULA for the current language and restores the install button
 * state, so any language change goes through it. Install and uninstall run on the UI thread and
 * report through a UserControlSuccessfully overlay.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using MahApps.Metro.Controls;
using System.Windows.Media.Animation;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Documents;
using System.Windows.Navigation;
using System.Windows.Threading;
using System.Reflection;

namespace PassportPhotoPluginInstallation
{

    public partial class WindowMain : MetroWindow
    {
        /// <summary>
        /// Raw subkey names under each registry view, unfiltered: x64_64 and x64_32 are filled when
        /// Wow.Is64BitOperatingSystem is true (native key and Wow6432Node key), x86 otherwise.
        /// </summary>
        private List<string> PsVersions_x64_64 = new List<string>();
        private List<string> PsVersions_x64_32 = new List<string>();
        private List<string> PsVersions_x86 = new List<string>();

        /// <summary>
        /// Display names, added in the same step as the matching entry in the PsInstallPath lists,
        /// so index i of both refers to the same install.
        /// </summary>
        private List<string> PsVersionsName_x64_64 = new List<string>();
        private List<string> PsVersionsName_x64_32 = new List<string>();
        private List<string> PsVersionsName_x86 = new List<string>();

        /// <summary>
        /// ApplicationPath values; install and uninstall read only these lists, and the plugin path
        /// is appended directly, so each value is expected to end in a backslash.
        /// </summary>
        private List<string> PsInstallPath_x64_64 = new List<string>();
        private List<string> PsInstallPath_x64_32 = new List<string>();
        private List<string> PsInstallPath_x86 = new List<string>();

        /// <summary>
        /// Both stay null unless a version at or above minLrVersion is found; InitPsAndLr uses
        /// LrVersionName == null to decide whether to try the next registry key.
        /// </summary>
        private string LrVersion = null;
        private string LrVersionName = null;
        private float minLrVersion = 3.0f;             //Minimal Lr Version is 3.0
        /// <summary>
        /// One preset directory per user profile, each ending in a backslash; a profile reached by
        /// both constructor loops can appear twice, and install and uninstall then handle it twice.
        /// </summary>
        private List<string> directoryPathLightroomExternalEditorPresets = new List<string> ();
        private string PluginDirectory = "PassportPhotoPlugin"; // directory for lightroom presets and photoshop scripts
        private UserControlInfo userControlInfo = new UserControlInfo();
        /// <summary>
        /// Ends in a backslash because file names are appended directly, and it is also the
        /// directory UninstallApp deletes.
        /// </summary>
        private string programDataDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PassportPhotoPlugin\\App\\";
        private string languageDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PassportPhotoPlugin\\Installation\\";
        private string languageFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PassportPhotoPlugin\\Installation\\language.txt";
        /// <summary>
        /// Compared with each registry subkey name after Helper.StringToFloat, e.g. a subkey "60.0"
        /// passes and "55.0" is skipped.
        /// </summary>
        private float minPsVersion = 60.0f;
        /// <summary>
        /// Holds the last language applied from the combo box, so reselecting the same code does
        /// not localize again.
        /// </summary>
        private object lastSelectedItem = null;

        /// <summary>
        /// The white icon is shown while install is enabled, the dark one while it is disabled.
        /// </summary>
        private BitmapImage bitmapImageGoToOutputViewWhite = new BitmapImage(new Uri("pack://application:,,,/PassportPhotoPluginInstallation;component/Images/Output_Format_Icon_MouseOver.png"));
        private BitmapImage bitmapImageGoToOutputViewDark = new BitmapImage(new Uri("pack://application:,,,/PassportPhotoPluginInstallation;component/Images/Output_Format_Icon.png"));

        /// <summary>
        /// Order matters: profile directories must be known before any install, InitPsAndLr adds
        /// list items and possibly the no-installation overlay, and the info panel is added last so
        /// it sits above them.
        /// </summary>
        public WindowMain()
        {
            InitializeComponent();

            // Stays disabled until the EULA checkbox is checked via eulaSelected.
            buttonInstall.IsEnabled = false;

            //try to find all Users

            string[] sidNames = Registry.Users.GetSubKeyNames();
            bool currentUserFound = false;
            string currentUser = "";
            string currentLrPreset = "";
            string currentAppData = "";

            // Registry.GetValue returns null when the key is missing, so SIDs without a Shell
            // Folders key, such as profiles that aren't loaded, are skipped.
            foreach (string sidName in sidNames)
            {

                string shellFoldersKey = "HKEY_USERS\\<SID>\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders".Replace("<SID>", sidName);
                string value = Registry.GetValue(shellFoldersKey, "AppData", null) as string;

                if (value != null)
                {
                    string lrEditorPath = value + "\\Adobe\\Lightroom\\External Editor Presets\\" + PluginDirectory + "\\";


                    directoryPathLightroomExternalEditorPresets.Add(lrEditorPath);

                    //try to find current user

                    string currentUserStr = Environment.UserName;

                    // A substring test: the first SID whose AppData path contains the user name
                    // anywhere is taken as the current user.
                    if (!currentUserFound && value.Contains(currentUserStr))
                    {
                        currentUserFound = true;

                        currentAppData = value;

                        currentUser = currentUserStr;

                        currentLrPreset = lrEditorPath;
                    }
                }
            }


            //try to find the other user accounts
            SelectQuery query = new SelectQuery("Win32_UserAccount");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);

            // Profiles not loaded in HKEY_USERS are reached here by swapping the user folder in
            // the current user's paths; nothing is added if no current user was matched above.
            foreach (ManagementObject userAccount in searcher.Get())
            {
                var userName = userAccount["Name"].ToString();


                if (currentUserFound)
                {
                    if (userName != currentUser)
                    {
                        string appData = currentAppData.Replace("\\" + currentUser + "\\", "\\" + userName + "\\");
                        if(Directory.Exists(appData))
                        {
                            string pathLightroomExternalEditorPresets = currentLrPreset.Replace("\\" + currentUser + "\\", "\\" + userName + "\\");
                            directoryPathLightroomExternalEditorPresets.Add(pathLightroomExternalEditorPresets);
                        }

                    }

                }

            }



            //Get installed Photoshop Version
            InitPsAndLr();

            //create path for extern application if it doesn't already exits
            if (!Directory.Exists(programDataDirectoryPath))
            {
                // Failures are ignored here; InstallApp's File.Exists checks report a missing
                // directory later as a failed install.
                try
                {
                    Directory.CreateDirectory(programDataDirectoryPath);
                }
                catch
                {

                }
            }

            //create path for language.txt if it doesn't already exits
            if (!Directory.Exists(languageDirectoryPath))
            {
                try
                {
                    Directory.CreateDirectory(languageDirectoryPath);
                }
                catch
                {

                }
            }

            //try to find language and set language
            Localization.SetLanguageCode(getLastSelectedLanguageFromFile());

            // Must follow SetLanguageCode, since every string and the EULA are read in the current
            // language.
            Localize();

            //add info panel
            Grid.SetRow(userControlInfo, 2);
            // Spans the rows below the header and starts hidden; buttonInfo_Click toggles it.
            Grid.SetColumnSpan(userControlInfo, 3);
            Grid.SetRowSpan(userControlInfo, 10);
            userControlInfo.Visibility = Visibility.Hidden;

            gridMain.Children.Add(userControlInfo);

        }

        private string Version
        {
            get
            {
                Assembly assem = Assembly.GetExecutingAssembly();

                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assem.Location);

                return string.Format("{0}.{1}", fileVersionInfo.ProductMajorPart, fileVersionInfo.ProductMinorPart);
            }
        }

        /// <summary>
        /// Written without a newline, so getLastSelectedLanguageFromFile reads back exactly the
        /// code; write errors are ignored and the language simply isn't remembered.
        /// </summary>
        private void writeSelectedLanguageToFile(string language)
        {
            try
            {
                File.WriteAllText(languageFilePath, language);
            } catch
            {

            }

        }

        /// <summary>
        /// Returns the file text as is; any read failure, such as a missing file on first run,
        /// yields "EN".
        /// </summary>
        private string getLastSelectedLanguageFromFile()
        {
            try
            {
                return File.ReadAllText(languageFilePath);
            }
            catch
            {
                //default language - english
                return "EN";
            }
        }

        /// <summary>
        /// Runs after layout, when the title bar's TextBlocks exist in the visual tree.
        /// </summary>
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // change background color
            NonActiveWindowTitleBrush = (SolidColorBrush)System.Windows.Application.Current.Resources["WpgBrushBackgroundColor"];


            //shift title by 11 pixesl
            foreach (var tb in Helper.FindVisualChildren<TextBlock>(this))
            {
                // Only the first TextBlock whose text equals the title is moved, 11 pixels right
                // and 2 up.
                if (tb.Text == this.Title)
                {
                    tb.Margin = new Thickness(tb.Margin.Left + 11, tb.Margin.Top - 2, tb.Margin.Right, tb.Margin.Bottom);
                    break;

                }
            }


            // Keeps pulsing until eulaSelected(true) replaces it with the stop animation.
            StartFadeInOutAnimationCheckBoxEULA();

        }

        /// <summary>
        /// Brings the window to the front only after its content has been drawn.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            ShowMe();
        }


        /// <summary>
        /// Sets Topmost briefly to force the window in front, then a one-shot timer (1000 ms due
        /// time, Timeout.Infinite period) clears it on the UI thread; the lambda captures the timer
        /// local, which is assigned well before the callback runs, so it can dispose itself.
        /// </summary>
        private void ShowMe()
        {
            // Let window be minimized and normal
            if (this.WindowState == WindowState.Minimized)
            {
                //If minimized, set normal
                this.WindowState = WindowState.Normal;
            }

            //Save topmost property
            bool oldTopmost = this.Topmost;
            //Set window to topmot state

            this.Topmost = true;

            //Active does activate but doesn't guarantee to show window on top therefore we need to use Topmost = true (which guarantees it)
            this.Activate();

            //Put focus on form and controls
            this.Focus();

            //Reset topmost state

            Timer timer = null;

            // Start a timer on another thread which will reset the form back to not topmost after one second:
            timer = new Timer(obj =>
            {
                // Here we come back on a new thread. We must invoke on the UI thread again to avoid a cross-thread exception:
                Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    this.Topmost = false;
                    // Reset focus again
                    this.Activate();
                    this.Focus();
                    // Dispose this timer to allow the form to be collected by GC:
                    timer.Dispose();
                }));
            }, null, 1000, Timeout.Infinite);
        }

        /// <summary>
        /// Loads the RTF EULA for Localization.LanguageCode into the rich text box; any code not in
        /// the switch, including "EN", keeps the English text.
        /// </summary>
        private void ShowEula()
        {
            string cn = Properties.Resources.eula_cn;
            string de = Properties.Resources.eula_de;
            string en = Properties.Resources.eula_en;
            string es = Properties.Resources.eula_es;
            string fr = Properties.Resources.eula_fr;
            string it = Properties.Resources.eula_it;
            string jp = Properties.Resources.eula_ja;
            string kr = Properties.Resources.eula_kr;
            string nl = Properties.Resources.eula_nl;
            string pt = Properties.Resources.eula_pt;
            string ru = Properties.Resources.eula_ru;

            string content = en;

            switch (Localization.LanguageCode)
            {
                case "CN":
                    content = cn;
                    break;
                case "DE":
                    content = de;
                    break;
                case "ES":
                    content = es;
                    break;
                case "FR":
                    content = fr;
                    break;
                case "IT":
                    content = it;
                    break;
                case "KR":
                    content = kr;
                    break;
                case "NL":
                    content = nl;
                    break;
                case "PT":
                    content = pt;
                    break;
                case "RU":
                    content = ru;
                    break;
                // The "JP" code maps to the eula_ja resource.
                case "JP":
                    content = jp;
                    break;
            }

            // The RTF string is turned into UTF-8 bytes because Selection.Load reads a stream.
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(content);

            // Install is disabled while the EULA is swapped; Localize saves the previous state
            // first and reapplies it through eulaSelected.
            buttonInstall.IsEnabled = false;
           
            using (var stream = new MemoryStream(inputBytes))
            {
                stream.Position = 0;
                // Selecting everything first makes Load replace the whole document instead of
                // inserting at the caret.
                richTextBoxEULA.SelectAll();
                richTextBoxEULA.Selection.Load(stream, DataFormats.Rtf);

            }

            // Add event handler that will process the clicking. Only
            // hyperlinks will raise RequestNavigate event! The one added by an earlier call is
            // removed first, so a link opens once however often the language changed.
            richTextBoxEULA.RemoveHandler(Hyperlink.RequestNavigateEvent,
                new RequestNavigateEventHandler(HandleRequestNavigate));
            richTextBoxEULA.AddHandler(Hyperlink.RequestNavigateEvent,
                new RequestNavigateEventHandler(HandleRequestNavigate));

            // The checkbox label is localized here, not in Localize, so it stays in step with the
            // EULA text.
            checkBoxEULA.Content = Localization.GetString("I_agree_to_the_EULA");
        }

        /// <summary>
        /// Pulses opacity between 0.5 and 1 every 1.5 seconds, reversing forever, to draw attention
        /// to the unchecked checkbox.
        /// </summary>
        private void StartFadeInOutAnimationCheckBoxEULA()
        {

            DoubleAnimation animation = new DoubleAnimation
            {
                From = 0.5,
                To = 1,
                Duration = TimeSpan.FromSeconds(1.5),
                AutoReverse = true,
                RepeatBehavior = RepeatBehavior.Forever
            };

            checkBoxEULA.BeginAnimation(UIElement.OpacityProperty, animation);


        }



        /// <summary>
        /// Starting a new animation without From takes over from the current opacity and ends at 1,
        /// which replaces the forever animation.
        /// </summary>
        private void StopFadeInOutAnimationCheckBoxEULA()
        {
            DoubleAnimation animation = new DoubleAnimation
            {

                To = 1,
                Duration = TimeSpan.FromSeconds(1.5)
            };
            checkBoxEULA.BeginAnimation(UIElement.OpacityProperty, animation);
        }

        //*************************Localization*********************
        private void Localize()
        {
            // Read before ShowEula disables the button, so a checked EULA keeps install enabled
            // after a language change.
            bool wasEulaSelected = buttonInstall.IsEnabled;

            labelMenuItem.Content = Localization.GetString("ITEM_NAME_FOR_FILTER_MENU");
            labelLanguage.Content = Localization.GetString("LANGUAGE");
            textBoxMenuItemName.Text = Localization.GetString("Passport Photo");
            labelInstalledPsVersions.Content = Localization.GetString("INSTALLED_PS_VERSIONS");
            tbButtoninstall.Text = Localization.GetString("INSTALL_PLUGIN");
            buttonUninstall.Content = Localization.GetString("UNINSTALL_PLUGIN");
            this.Title = Localization.GetString("PASSPORT_PHOTO_PLUGIN_INSTALLATION") + " v" + Version;


            // Rebuilds the combo box so its item texts follow the new language.
            LoadComboBoxLanguage();

            //localize progress box
            NotificationCenter.NotificationCenterManager.Instance.PostNotification("Localize");

            // ShowEula runs before eulaSelected so the restored button state isn't overwritten by
            // ShowEula's disable.
            ShowEula();

            eulaSelected(wasEulaSelected);

        }



        /// <summary>
        /// Reads the executable path from the key's DefaultIcon value and, if the file exists and
        /// its major product version is at least minLrVersion, records it and adds it first to the
        /// list box.
        /// </summary>
        private void readAdobeLightroomVersion(string key)
        {

            string lightroomPath = (string)Registry.GetValue(key, "DefaultIcon", null);

            if(lightroomPath != null)
            {

            
                if (System.IO.File.Exists(lightroomPath))
                {
                    FileVersionInfo version_LightroomClassic = System.Diagnostics.FileVersionInfo.GetVersionInfo(lightroomPath);

                    string lrVersionName = version_LightroomClassic.ProductVersion;

                    // E.g. ProductVersion "9.2.1" gives words[0] "9", which passes 9 >= 3.0;
                    // LrVersion becomes "9" and the full "9.2.1" is kept in the display name.
                    string[] words = lrVersionName.Split('.');
                    if (words.Length > 0)
                    {
                        float lrVersionFloat = Helper.StringToFloat(words[0]);

                        if (lrVersionFloat >= minLrVersion)
                        {
                            LrVersion = words[0];
                            LrVersionName = "Adobe Lightroom " + lrVersionName;

                           

                            listBoxPsVersions.Items.Add(LrVersionName);

                        }
                    }
                }

            }
        }

        /// <summary>
        /// Tries three Lr class keys in order and stops at the first that yields a version, then
        /// collects Ps installs, fills the list box and shows the no-installation overlay when
        /// nothing was found.
        /// </summary>
        private void InitPsAndLr()
        {

            readAdobeLightroomVersion("HKEY_LOCAL_MACHINE\\SOFTWARE\\Classes\\Adobe.AdobeLightroom");

            if(LrVersionName == null)
            {
                readAdobeLightroomVersion("HKEY_LOCAL_MACHINE\\SOFTWARE\\Classes\\Adobe.AdobeLightroom64");
            }

            if (LrVersionName == null)
            {
                readAdobeLightroomVersion("HKEY_LOCAL_MACHINE\\SOFTWARE\\Classes\\Adobe.AdobeLightroom32");
            }

            // When true, both the native and the Wow6432Node keys are read into the x64 lists;
            // otherwise only the native key goes into the x86 lists.
            if (Wow.Is64BitOperatingSystem)
            {
                //64 bit operating system

                /////////////////
                //Find Photoshop 64bit
                ////////////////

                try
                {


                    // OpenSubKey returns null when the key is absent, which leaves the lists
                    // empty; any exception in this block stops the rest of this view, keeping
                    // entries already added.
                    RegistryKey photoshopKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Adobe\Photoshop");
                    if (photoshopKey != null)
                    {

                        foreach (string subkeyName in photoshopKey.GetSubKeyNames())
                        {
                            PsVersions_x64_64.Add(subkeyName);
                        }



                        foreach (string psVersion in PsVersions_x64_64)
                        {
                            // Subkeys whose parsed value is below minPsVersion stay in
                            // PsVersions_x64_64 but get no name or path.
                            float psVersionFloat = Helper.StringToFloat(psVersion);

                            if (psVersionFloat >= minPsVersion)
                            {
                                string psVersionKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Adobe\\Photoshop\\" + psVersion;
                                string value = (string)Registry.GetValue(psVersionKey, "ApplicationPath", null);

                                if (value != null)
                                {
                                    // With a trailing backslash, e.g. C:\Programs\PsDir\,
                                    // GetDirectoryName gives C:\Programs\PsDir and GetFileName
                                    // gives "PsDir"; without it, the parent folder's name would be
                                    // shown instead.
                                    string psVerionShortName = Path.GetFileName(Path.GetDirectoryName(value));
                                    PsVersionsName_x64_64.Add(psVerionShortName);
                                    System.Console.WriteLine("64Bit Photoshop is installed on a 64 bit system");

                                    PsInstallPath_x64_64.Add(value);


                                }
                            }
                        }

                    }

                }
                catch
                {

                }




                /////////////////
                //Find Photoshop 32bit
                ////////////////




                try
                {
                    // Same steps as above against the Wow6432Node view, filling the x64_32 lists.
                    RegistryKey photoshopKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Adobe\Photoshop");
                    if (photoshopKey != null)
                    {
                        foreach (string subkeyName in photoshopKey.GetSubKeyNames())
                        {
                            PsVersions_x64_32.Add(subkeyName);
                        }


                        foreach (string psVersion in PsVersions_x64_32)
                        {
                            float psVersionFloat = Helper.StringToFloat(psVersion);

                            if (psVersionFloat >= minPsVersion)
                            {
                                string psVersionKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\Adobe\\Photoshop\\" + psVersion;
                                string value = (string)Registry.GetValue(psVersionKey, "ApplicationPath", null);

                                if (value != null)
                                {
                                    string psVerionShortName = Path.GetFileName(Path.GetDirectoryName(value));
                                    PsVersionsName_x64_32.Add(psVerionShortName);
                                    System.Console.WriteLine("32Bit Photoshop is installed on a 64 bit system");
                                    PsInstallPath_x64_32.Add(value);
                                }
                            }
                        }

                    }

                }
                catch
                {

                }


            }
            else
            {
                //32 bit operating system


                try
                {
                    // Same steps as the 64-bit native view, filling the x86 lists.
                    RegistryKey photoshopKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Adobe\Photoshop");
                    if (photoshopKey != null)
                    {


                        foreach (string subkeyName in photoshopKey.GetSubKeyNames())
                        {
                            PsVersions_x86.Add(subkeyName);
                        }




                        foreach (string psVersion in PsVersions_x86)
                        {
                            float psVersionFloat = Helper.StringToFloat(psVersion);

                            if (psVersionFloat >= minPsVersion)
                            {
                                string psVersionKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Adobe\\Photoshop\\" + psVersion;
                                string value = (string)Registry.GetValue(psVersionKey, "ApplicationPath", null);

                                if (value != null)
                                {
                                    string psVerionShortName = Path.GetFileName(Path.GetDirectoryName(value));
                                    PsVersionsName_x86.Add(psVerionShortName);
                                    System.Console.WriteLine("32 bit Photoshop is installed on a 32 bit system");
                                    PsInstallPath_x86.Add(value);
                                }
                            }
                        }

                    }

                }
                catch
                {

                }
            }


            /////////////////
            //print PsVersions_x64_64
            ////////////////

            foreach (string psVersion in PsVersionsName_x64_64)
            {
                // 64-bit entries are listed before the 32-bit ones; the Lr entry, if any, is
                // already above them.
                listBoxPsVersions.Items.Add(psVersion + " (64 Bit)");
            }



            /////////////////
            //print PsVersions_x64_32
            ////////////////

            foreach (string psVersion in PsVersionsName_x64_32)
            {
                listBoxPsVersions.Items.Add(psVersion + " (32 Bit)");
            }



            /////////////////
            //print PsVersions_x86
            ////////////////

            foreach (string psVersion in PsVersionsName_x86)
            {
                listBoxPsVersions.Items.Add(psVersion + " (32 Bit)");
            }




          

            // Only when no Ps path and no Lr version were found; the overlay covers the same rows
            // as the info panel.
            if (PsInstallPath_x64_64.Count == 0 && PsInstallPath_x64_32.Count == 0 && PsInstallPath_x86.Count == 0 && LrVersionName == null)
            {
                UserControlNoInstallationFound userControlNoInstallationFound = new UserControlNoInstallationFound();
                Grid.SetRow(userControlNoInstallationFound, 2);
                Grid.SetColumnSpan(userControlNoInstallationFound, 3);
                Grid.SetRowSpan(userControlNoInstallationFound, 10);
                gridMain.Children.Add(userControlNoInstallationFound);
            }
        }



        /// <summary>
        /// Rebinds the language list and selects the entry matching Localization.LanguageCode; with
        /// no match nothing is selected.
        /// </summary>
        private void LoadComboBoxLanguage()
        {
            // Setting ItemsSource to null first forces a full rebind even if Helper.GetLanguages
            // returns equal data.
            comboBoxLanguage.ItemsSource = null;
            comboBoxLanguage.ItemsSource = Helper.GetLanguages();


            foreach (var item in comboBoxLanguage.Items)
            {
                if (Localization.LanguageCode == ((LanguageElement)item).LanguageCode)
                {
                    comboBoxLanguage.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the glow and inactive title brushes from the application's resources.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            GlowBrush = (SolidColorBrush)System.Windows.Application.Current.Resources["WpgBrushBackgroundColorPanelControlls"];
            NonActiveWindowTitleBrush = (SolidColorBrush)System.Windows.Application.Current.Resources["WpgBrushBackgroundColor"];
        }




        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void buttonShop_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor-store.example/shop/en");
        }



        /// <summary>
        /// Setting ItemsSource to null raises this with no selection, which the null check ignores;
        /// when LoadComboBoxLanguage reselects the current language, its code equals
        /// lastSelectedItem's, so Localize isn't re-entered.
        /// </summary>
        private void comboBoxLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBoxLanguage.SelectedItem != null)
            {

                if (lastSelectedItem == null || ((LanguageElement)lastSelectedItem).LanguageCode != ((LanguageElement)comboBoxLanguage.SelectedItem).LanguageCode)
                {
                    lastSelectedItem = comboBoxLanguage.SelectedItem;
                    Localization.SetLanguageCode(((LanguageElement)comboBoxLanguage.SelectedItem).LanguageCode);
                    writeSelectedLanguageToFile(Localization.LanguageCode);
                    Localize();
                }
            }

        }

        /// <summary>
        /// Static, so the new delegate built in ShowEula compares equal to the earlier one and
        /// RemoveHandler removes it.
        /// </summary>
        public static void HandleRequestNavigate(object sender, RequestNavigateEventArgs args)
        {
            Process.Start(args.Uri.ToString());
        }

        /// <summary>
        /// Writes the helper executable and its three libraries from resources into
        /// programDataDirectoryPath; returns true only if all four files exist afterwards.
        /// </summary>
        private bool InstallApp()
        {
            string pathExe = programDataDirectoryPath + "PassportPhotoPlugin.exe";
            string path_MahApps_Metro = programDataDirectoryPath + "MahApps.Metro.dll";
            string path_Windows_Interactivity = programDataDirectoryPath + "System.Windows.Interactivity.dll";
            string path_Xceed_Wpf_Toolkit = programDataDirectoryPath + "Xceed.Wpf.Toolkit.dll";

            Helper.ByteArrayToFile(pathExe, Properties.Resources.PassportPhotoPluginExe);
            Helper.ByteArrayToFile(path_MahApps_Metro, Properties.Resources.MahApps_Metro);
            Helper.ByteArrayToFile(path_Windows_Interactivity, Properties.Resources.System_Windows_Interactivity);
            Helper.ByteArrayToFile(path_Xceed_Wpf_Toolkit, Properties.Resources.Xceed_Wpf_Toolkit);

            if (File.Exists(pathExe) && File.Exists(path_MahApps_Metro) && File.Exists(path_Windows_Interactivity) && File.Exists(path_Xceed_Wpf_Toolkit))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Clears the plugin folder under the install's Presets\Scripts, then writes the script
        /// with the helper path and menu name filled in; true if the file exists afterwards.
        /// </summary>
        private bool InstallPhotoshopPlugin(string PS_Path)
        {
            string pathDir = PS_Path + "Presets\\Scripts\\" + PluginDirectory + "\\";
            Helper.EmptyDir(pathDir);


            string text = System.Text.Encoding.UTF8.GetString(Properties.Resources.PassportPhotoPluginJsx);
            // E.g. C:\ProgramData\PassportPhotoPlugin\App\ becomes
            // C:/ProgramData/PassportPhotoPlugin/App/PassportPhotoPlugin.exe in the script.
            text = text.Replace("%PATH%", programDataDirectoryPath.Replace("\\", "/") + "PassportPhotoPlugin.exe");

            // With an empty text box the template's own name is kept.
            if (textBoxMenuItemName.Text != "")
            {
                // Each <name>...</name> pair is replaced; the lazy match with \s* drops
                // surrounding whitespace, and the text box value becomes the replacement string.
                text = Regex.Replace(text, "<name>\\s*(.+?)\\s*</name>", "<name>" + textBoxMenuItemName.Text + "</name>");
            }

            string path = pathDir + "PassportPhotoPlugin.jsx";
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(text);
            Helper.ByteArrayToFile(path, inputBytes);
            if (File.Exists(path))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Clears every profile's preset directory, then writes the template into each; true if at
        /// least one file was written.
        /// </summary>
        private bool InstallLightroomPlugin()
        {
            bool installWorked = false;

            foreach (string pathDirs in directoryPathLightroomExternalEditorPresets)
            {
                //empty Lightroom Dir
                Helper.EmptyDir(pathDirs);
            }




            string text = System.Text.Encoding.UTF8.GetString(Properties.Resources.PassportPhotoPluginlrtemplate);
            text = text.Replace("%PATH%", programDataDirectoryPath.Replace("\\", "/") + "PassportPhotoPlugin.exe");

            // Unlike the script, an empty menu name falls back to the localized default, because
            // the placeholder must be replaced.
            if (textBoxMenuItemName.Text != "")
            {
                text = text.Replace("%MENUITEM%", textBoxMenuItemName.Text);
            }
            else
            {
                text = text.Replace("%MENUITEM%", Localization.GetString("Passport Photo"));
            }


           

            // A failure while writing into one directory skips only that directory, so the
            // directories after it still get their template.
            foreach (string pathDirs in directoryPathLightroomExternalEditorPresets)
            {
                try
                {
                    string path = pathDirs + "PassportPhotoPlugin.lrtemplate";

                    byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(text);

                    Helper.ByteArrayToFile(path, inputBytes);
                    if (File.Exists(path))
                        installWorked = true;
                }
                catch
                {

                }

            }

            return installWorked;
        }

        /// <summary>
        /// Installs the helper, then Lr, then each Ps path; a failed step marks the result
        /// InstallNOK but later steps still run.
        /// </summary>
        private void buttonInstall_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                InstallUninstallState pluginState = InstallUninstallState.InstallOK;

                this.Cursor = Cursors.Wait;

                buttonInstall.IsEnabled = false;

                // Called after the cursor and button change and before the blocking file work on
                // the UI thread.
                Helper.DoEvents();

               
                //INSTALL APP
                if (!InstallApp())
                    pluginState = InstallUninstallState.InstallNOK;




                if (!InstallLightroomPlugin())
                    pluginState = InstallUninstallState.InstallNOK;



                /////////////////
                //INSTALL PLUGIN for PS_x64_64 (Photoshop)
                ////////////////


                foreach(string pathPs_x64_64 in PsInstallPath_x64_64)
                {
                    if(!InstallPhotoshopPlugin(pathPs_x64_64))
                        pluginState = InstallUninstallState.InstallNOK;
                }

                /////////////////
                //INSTALL PLUGIN for PS_x64_32 (Photoshop)
                ////////////////


                foreach (string pathPs_x64_32 in PsInstallPath_x64_32)
                {
                    if (!InstallPhotoshopPlugin(pathPs_x64_32))
                        pluginState = InstallUninstallState.InstallNOK;
                }


                /////////////////
                //INSTALL PLUGIN for PS_x86 (Photoshop)
                ////////////////

                foreach (string pathPs_x86 in PsInstallPath_x86)
                {
                    if (!InstallPhotoshopPlugin(pathPs_x86))
                        pluginState = InstallUninstallState.InstallNOK;
                }


                // Blocks the UI thread for 1.5 seconds before the result overlay appears.
                Thread.Sleep(1500);

                this.Cursor = Cursors.Arrow;
                UserControlSuccessfully userControlSuccessfully = new UserControlSuccessfully(pluginState);

                // The overlay spans ten columns and rows from the grid origin, covering the form.
                Grid.SetColumnSpan(userControlSuccessfully, 10);
                Grid.SetRowSpan(userControlSuccessfully, 10);
                gridMain.Children.Add(userControlSuccessfully);

            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Arrow;
                System.Windows.MessageBox.Show(ex.Message);
            }


            // Reached after both success and exception, so install is enabled again either way.
            this.Cursor = Cursors.Arrow;
            buttonInstall.IsEnabled = true;
        }


        /// <summary>
        /// Clears and deletes the plugin folder under the install's Presets\Scripts; true when the
        /// folder is gone.
        /// </summary>
        private bool UnInstallPluginPhotoshop(string PS_Path)
        {
            string pathDir = PS_Path + "Presets\\Scripts\\" + PluginDirectory + "\\";

            Helper.EmptyDir(pathDir);

            //delete dir
            if (Directory.Exists(pathDir))
            {
                // Directory.Delete without the recursive flag throws if entries remain; the
                // exception ends buttonUninstall_Click in its catch.
                Directory.Delete(pathDir);
                Thread.Sleep(2000);
            }

            return !Directory.Exists(pathDir);
        }


        /// <summary>
        /// Removes the helper program directory the same way; the parent PassportPhotoPlugin and
        /// Installation folders, with language.txt, are left.
        /// </summary>
        private bool UninstallApp()
        {
            Helper.EmptyDir(programDataDirectoryPath);
           

            //delete dir
            if (Directory.Exists(programDataDirectoryPath))
            {
                Directory.Delete(programDataDirectoryPath);
                Thread.Sleep(2000);
            }

            return !Directory.Exists(programDataDirectoryPath);
        }

        /// <summary>
        /// Clears and deletes each profile's preset directory; an exception propagates to the
        /// caller, and otherwise it returns true.
        /// </summary>
        private bool UnInstallPluginLigtroom()
        {

            foreach(string pathDirs in directoryPathLightroomExternalEditorPresets)
            {

            
            Helper.EmptyDir(pathDirs);

                Thread.Sleep(500);

                if (Directory.Exists(pathDirs))
                {
                Directory.Delete(pathDirs);
                }
            
            }
            Thread.Sleep(1000);

            return true;
        }

        /// <summary>
        /// Removes the helper, the Lr directories, then each Ps folder; any false marks
        /// UninstallNOK and later steps still run.
        /// </summary>
        private void buttonUninstall_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                InstallUninstallState pluginState = InstallUninstallState.UninstallOK;

                this.Cursor = Cursors.Wait;

                // Install stays disabled after uninstall; only an install run or toggling the
                // checkbox enables it again.
                buttonInstall.IsEnabled = false;

                if (!UninstallApp())
                    pluginState = InstallUninstallState.UninstallNOK;

                //UNINSTALL PLUGIN for Lightroom
                ////////////////

                if (!UnInstallPluginLigtroom())
                    pluginState = InstallUninstallState.UninstallNOK;



                /////////////////
                //UNINSTALL PLUGIN for PS_x64_64 (Photoshop)
                ////////////////


                foreach (string pathPs_x64_64 in PsInstallPath_x64_64)
                {
                    if (!UnInstallPluginPhotoshop(pathPs_x64_64))
                        pluginState = InstallUninstallState.UninstallNOK;
                }

                /////////////////
                //UNINSTALL PLUGIN for PS_x64_32 (Photoshop)
                ////////////////


                foreach (string pathPs_x64_32 in PsInstallPath_x64_32)
                {
                    if (!UnInstallPluginPhotoshop(pathPs_x64_32))
                        pluginState = InstallUninstallState.UninstallNOK;
                }


                /////////////////
                //UNINSTALL PLUGIN for PS_x86 (Photoshop)
                ////////////////

                foreach (string pathPs_x86 in PsInstallPath_x86)
                {
                    if (!UnInstallPluginPhotoshop(pathPs_x86))
                        pluginState = InstallUninstallState.UninstallNOK;
                }



                this.Cursor = Cursors.Arrow;
                UserControlSuccessfully userControlSuccessfully = new UserControlSuccessfully(pluginState);

                Grid.SetColumnSpan(userControlSuccessfully, 10);
                Grid.SetRowSpan(userControlSuccessfully, 10);
                gridMain.Children.Add(userControlSuccessfully);

            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Arrow;
                System.Windows.MessageBox.Show(ex.Message);
            }

        }

        

        /// <summary>
        /// Compares with the window's own Visibility, which is Visible while the window shows, so a
        /// visible panel is hidden.
        /// </summary>
        private void buttonInfo_Click(object sender, RoutedEventArgs e)
        {
            if (userControlInfo.Visibility == Visibility)
            {
                userControlInfo.Visibility = Visibility.Hidden;
            }
            else
            {
                // Removing and re-adding makes the panel the last child, drawing it above overlays
                // added after it.
                gridMain.Children.Remove(userControlInfo);
                userControlInfo.Visibility = Visibility.Visible;
                gridMain.Children.Add(userControlInfo);
            }
        }

        private void checkBoxEULA_Checked(object sender, RoutedEventArgs e)
        {
            eulaSelected(true);
        }

        /// <summary>
        /// Enables install with the white icon and text, or disables it with the dark icon, text in
        /// the grid background colour and the pulsing checkbox.
        /// </summary>
        private void eulaSelected(bool selected)
        {
            if (selected)
            {
                buttonInstall.IsEnabled = true;
                imageButtonInstall.Source = bitmapImageGoToOutputViewWhite;
                tbButtoninstall.Foreground = System.Windows.Media.Brushes.White;

                StopFadeInOutAnimationCheckBoxEULA();
            }
            else
            {
                buttonInstall.IsEnabled = false;
                imageButtonInstall.Source = bitmapImageGoToOutputViewDark;
                tbButtoninstall.Foreground = gridMain.Background;

                StartFadeInOutAnimationCheckBoxEULA();
            }
        }

        private void checkBoxEULA_Unchecked(object sender, RoutedEventArgs e)
        {
            eulaSelected(false);
        }
    }
}
