/*
 * View model for the options page. On construction it loads the UI language and user name from the
 * ProgrammConfigManager singleton and records the name, version, write time and path of the
 * running executable in AssemblyInfoList. Bound properties raise change notifications, and
 * AllLanguages supplies the choices. SaveCommand calls SaveOptions, which writes the user name and
 * any changed language back to the config, tells the user about a language change in the new
 * language, and persists the config.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Input;
using SydaTia;
using Obbera.Model;
using System.IO;

namespace Obbera.Page.ViewModel
{
    class VMProgramSettings : ViewModelBase
    {
        public VMProgramSettings()
        {
            ReadUserAndLanguageInfo();

            FileInfo info = new FileInfo(@".");
            string path = info.DirectoryName.ToUpper();

            try
            {
                // Created first, so a failure further down leaves an empty list rather than a null
                // one for bindings.
                this.AssemblyInfoList = new ObservableCollection<AssemblyInfo>();
                Process currentproc;

                currentproc = Process.GetCurrentProcess();
                ProcessModule procMod = currentproc.MainModule;
                string filemoduleName = procMod.ModuleName;
                string fileName = filemoduleName.ToLower();
                FileVersionInfo myFileVersionInfo = procMod.FileVersionInfo;
                // Built from the four file-version fields; for example major 2, minor 0, build 15
                // and private 3 give 2.0.15.3.
                string fileVersion = myFileVersionInfo.FileMajorPart + "." + myFileVersionInfo.FileMinorPart + "." + myFileVersionInfo.FileBuildPart + "." + myFileVersionInfo.FilePrivatePart;
                DateTime fileDateTime = System.IO.File.GetLastWriteTime(procMod.FileName);
                // G is the general date with long time, formatted in the current thread's culture.
                string fileDateText = fileDateTime.ToString("G");
                string filepath = procMod.FileName;
                string lowerCaseFilePath = filepath.ToLower();
                AssemblyInfo programInfo = new AssemblyInfo(fileName, fileVersion, fileDateText, lowerCaseFilePath);
                this.AssemblyInfoList.Add(programInfo);
                
            }
            catch (Exception e)
            {
                String s = e.Data.ToString();
            }
        }

        private void ReadUserAndLanguageInfo()
        {
            ProgrammConfigManager pcm = ProgrammConfigManager.Instance;
            try
            {
                // A stored name that CultureInfo rejects, unknown or null, throws and falls back
                // to the culture below, so UILanguage is never left null.
                this.UILanguage = new CultureInfo(pcm.Data.Language);
            }
            catch (Exception)
            {
                this.UILanguage = new CultureInfo("");
            }
            // Null or empty user info leaves Username at its previous value, which is null on
            // first construction.
            if ((pcm.Data.UserInfo != null) && (pcm.Data.UserInfo != String.Empty))
            {
                this.Username = pcm.Data.UserInfo;
            }
        }

        private CultureInfo _uilanguage;
        public CultureInfo UILanguage
        {
            get { return this._uilanguage; }
            set
            {
                this._uilanguage = value;
                OnPropertyChanged("UILanguage");
            }
        }

        private String _username;
        public String Username
        {
            get { return this._username; }
            set
            {
                this._username = value;
                OnPropertyChanged("Username");
            }
        }

        /// <summary>
        /// Evaluated on each read by calling Localize.GetAllLanguages.
        /// </summary>
        public ObservableCollection<CultureInfo> AllLanguages { get { return Localize.GetAllLanguages(); } }

        private RelayCommand _saveCommand = null;
        public ICommand SaveCommand
        {
            get
            {
                // Created once on first access; the command parameter is ignored.
                if (this._saveCommand == null)
                {
                    this._saveCommand = new RelayCommand((item) => SaveOptions());
                }
                return this._saveCommand;
            }
        }

        /// <summary>
        /// String-only record shown per module; the date is already formatted text.
        /// </summary>
        public class AssemblyInfo
        {
            public AssemblyInfo(string moduleName, string version, string dt, string fileName)
            {
                ModuleName = moduleName;
                Version = version;
                DateTime = dt;
                FileName = fileName;
            }
            public string ModuleName { get; set; }
            public string Version { get; set; }
            public string DateTime { get; set; }
            public string FileName { get; set; }
        }

        public ObservableCollection<AssemblyInfo> AssemblyInfoList { get; private set; }

        internal void SaveOptions()
        {
            //Save User and Language Info
            ProgrammConfigManager pcm = ProgrammConfigManager.Instance;

            //Save User
            pcm.Data.UserInfo = this._username;

            //Save Language
            if (pcm.Data.Language != _uilanguage.Name)
            {
                // Only a changed culture name, such as stored de-DE and selected en-US, triggers
                // storing the new name and showing the notice, whose text is read from the
                // GartaTro resources in that new culture.
                pcm.Data.Language = this._uilanguage.Name;
                CultureInfo uilanguage = new CultureInfo(pcm.Data.Language);
                string resourceFile = "Obbera.Page.GartaTro";
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                ResourceManager resourceManager = new ResourceManager(resourceFile, executingAssembly);
                MessageBox.Show(Localize.GetText(resourceManager, "MessageBoxSelectLanguage.Text", uilanguage), "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            // Saved in every case, so the user name written above is persisted even when the
            // language is unchanged.
            pcm.Save();
        }
    }
}
