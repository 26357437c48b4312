using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace PassportPhotoPluginInstallation
{
    public static class Helper
    {
        /// <summary>
        /// Every visual descendant of the given type, depth first.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T descendant in FindVisualChildren<T>(child))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// Runs the dispatcher's pending work down to background priority, which includes layout
        /// and rendering.
        /// </summary>
        public static void DoEvents()
        {
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
        }

        /// <summary>
        /// Writes the file, creating its folder first when it is missing.
        /// </summary>
        public static void ByteArrayToFile(string path, byte[] bytes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
        }

        /// <summary>
        /// Deletes every file and subfolder in the folder and keeps the folder itself. A missing
        /// folder is left as it is.
        /// </summary>
        public static void EmptyDir(string path)
        {
            if (!Directory.Exists(path))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(path))
            {
                File.Delete(file);
            }
            foreach (string directory in Directory.GetDirectories(path))
            {
                Directory.Delete(directory, true);
            }
        }

        /// <summary>
        /// Reads a version such as "60.0" with the invariant culture, whatever the Windows
        /// language. What does not parse gives 0.
        /// </summary>
        public static float StringToFloat(string s)
        {
            float value;
            return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// One element per language, named in the current language.
        /// </summary>
        public static List<LanguageElement> GetLanguages()
        {
            List<LanguageElement> languages = new List<LanguageElement>();
            foreach (string code in Localization.LanguageCodes)
            {
                languages.Add(new LanguageElement(code, Localization.GetString("LANGUAGE_" + code)));
            }
            return languages;
        }
    }
}
