/*
 * Resolves text keys through a ResourceManager and writes the texts it finds into WPF controls.
 * The GetText overloads narrow to one call that takes a culture, defaulting to the built-in
 * manager and CurrentUICulture, and they throw when no text exists. FillWPFControls walks the
 * logical tree and skips names that have no text. GetAllLanguages lists the cultures installed
 * next to the assembly.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows;
using System.Windows.Controls;

namespace SydaTia
{
    /// <summary>
    /// Looks up the program's texts. Without a ResourceManager the resource SydaTia.SydaTia is read.
    /// </summary>
    public static class Localize
    {
        private static readonly ResourceManager _resManager = new ResourceManager("SydaTia.SydaTia", typeof(Localize).Assembly);

        public static string GetText(string key)
        {
            return GetText(_resManager, key);
        }

        public static string GetText(ResourceManager resManager, string key)
        {
            return GetText(resManager, key, CultureInfo.CurrentUICulture);
        }

        public static string GetText(ResourceManager resManager, string key, CultureInfo culture)
        {
            // GetString falls back through the culture's parents to the neutral resources before
            // it returns null.
            string text = resManager.GetString(key, culture);
            if (text == null)
                throw new TranslationNotFoundException(key);
            return text;
        }

        public static void FillWPFControls(object root)
        {
            FillWPFControls(root, _resManager);
        }

        /// <summary>
        /// Sets the text of each named control below root from its "Name.Text" key, where one exists.
        /// </summary>
        public static void FillWPFControls(object root, ResourceManager resManager)
        {
            FrameworkElement element = root as FrameworkElement;
            if (element != null && !string.IsNullOrEmpty(element.Name))
            {
                // Uses CurrentUICulture. For example, a Button named ObberaButtonReread reads
                // "ObberaButtonReread.Text" and, being a ContentControl, gets that text as its
                // Content.
                string text = resManager.GetString(element.Name + ".Text");
                if (text != null)
                {
                    // HeaderedContentControl derives from ContentControl, so it must be tested
                    // first; otherwise the Content of an Expander or GroupBox would be replaced
                    // instead of its Header.
                    if (element is TextBlock)
                        ((TextBlock)element).Text = text;
                    else if (element is HeaderedContentControl)
                        ((HeaderedContentControl)element).Header = text;
                    else if (element is HeaderedItemsControl)
                        ((HeaderedItemsControl)element).Header = text;
                    else if (element is ContentControl)
                        ((ContentControl)element).Content = text;
                }
            }
            // Logical children may be plain objects such as strings; these are visited but neither
            // filled nor descended into.
            if (root is DependencyObject)
            {
                foreach (object child in LogicalTreeHelper.GetChildren((DependencyObject)root))
                    FillWPFControls(child, resManager);
            }
        }

        /// <summary>
        /// The neutral language, under the name "en-GB" that ProgrammConfig falls back to, and each
        /// culture that a satellite of SydaTia exists for.
        /// </summary>
        public static ObservableCollection<CultureInfo> GetAllLanguages()
        {
            ObservableCollection<CultureInfo> languages = new ObservableCollection<CultureInfo>();
            languages.Add(new CultureInfo("en-GB"));
            string folder = Path.GetDirectoryName(typeof(Localize).Assembly.Location);
            foreach (string dir in Directory.GetDirectories(folder))
            {
                // Only subfolders that hold the satellite assembly count as languages.
                if (!File.Exists(Path.Combine(dir, "SydaTia.resources.dll")))
                    continue;
                try
                {
                    // A folder name that is not a culture throws and is skipped. Contains keeps a
                    // second en-GB entry out.
                    CultureInfo culture = new CultureInfo(Path.GetFileName(dir));
                    if (!languages.Contains(culture))
                        languages.Add(culture);
                }
                catch (CultureNotFoundException)
                {
                }
            }
            return languages;
        }
    }
}
