/*
 * Stores the application's user settings as values under HKEY_CURRENT_USER\Software\<AppName> in
 * the Windows registry. The constructor creates that key. Each property then maps to one named
 * value and calls a private helper to read or write it. Every helper opens the key, does one read
 * or write, and closes the key again, so the registry is the only state kept between calls.
 * Booleans are stored as the integers 1 and 0. Strings, integers and enum names are stored as they
 * are. A getter given a default returns that default when its value has never been written.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace AnotherEAC3toGUI
{
    class AppSettings
    {
        /// <summary>
        /// Holds only the key opened by the latest helper call. Each helper assigns it again and
        /// closes it before returning, so no open handle outlives a call.
        /// </summary>
        RegistryKey regKey;

        /// <summary>
        /// Every helper opens Software\&lt;AppName&gt; and calls methods on the key it gets back,
        /// so that key must exist first. Creating it here once per instance lets a fresh user
        /// profile read defaults instead of failing on a missing key.
        /// </summary>
        public AppSettings()
        {
            regKey = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            regKey.CreateSubKey(AppGlobals.AppName).Close();
            regKey.Close();
        }

        //Application Window Postion
        public int MainWindowPostionLeft
        {
            // Window geometry reads as 0 until it is saved. PositionNotSet shows whether these
            // values mean anything yet.
            get { return getRegInt("Main Window Postion Left",0); }
            set { setRegInt("Main Window Postion Left", value); }
        }
        //Application Window Postion
        public int MainWindowPostionTop
        {
            get { return getRegInt("Main Window Postion Top",0); }
            set { setRegInt("Main Window Postion Top", value); }
        }
        //Application Window Width
        public int MainWindowWidth
        {
            get { return getRegInt("Main Window Width", 0); }
            set { setRegInt("Main Window Width", value); }
        }

        //Application Window Height
        public int MainWindowHeight
        {
            get { return getRegInt("Main Window Height", 0); }
            set { setRegInt("Main Window Height", value); }
        }

        //Application Position Not Set
        public bool PositionNotSet
        {
            // Defaults to 1, which reads as true, until a position has been saved. Only then are
            // the stored geometry values worth applying.
            get { return AppGlobals.intToBool(getRegInt("Position Not Set",1)); }
            set { setRegInt("Position Not Set", AppGlobals.boolToInt(value)); }
        }

        //StreamPath
        public string StreamPath
        {
            // Falls back to the user's Personal (My Documents) folder when no path has been saved.
            get { return getRegString("StreamPath",System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)); }
            set { setRegString("StreamPath", value); }
        }

        //ImagePath
        public string ImagePath
        {
            get { return getRegString("ImagePath", System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)); }
            set { setRegString("ImagePath", value); }
        }

        //ProcessPriorityClass
        public string ProcessPriority
        {
            set { setRegString("ProcessPriority",value); }
            // Stored as the name of a ProcessPriorityClass member. The default is the text of
            // Normal.
            get { return getRegString("ProcessPriority", ProcessPriorityClass.Normal.ToString()); }
        }

        public int LikleySubDivisor
        {
            set { setRegInt("LikleySubDivisor", value); }
            get { return getRegInt("LikleySubDivisor", 20); }
        }

        public int SleepTime
        {
            set { setRegInt("SleepTime", value); }
            // This uses the overload with no default, so a missing value reads as 0.
            get { return getRegInt("SleepTime"); }
        }

        public int MovieArtSearchWidth
        {
            set { setRegInt("MovieArtSearchWidth", value); }
            get { return getRegInt("MovieArtSearchWidth", 1000); }
        }

        

        public bool KillPowerDVD
        {
            set { setRegBool("KillPowerDVD", value); }
            // Written as 1 or 0 through setRegBool. A missing value reads as false here.
            get { return getRegBool("KillPowerDVD", false); }
        }

        public bool WorkFileLocationDifferent
        {
            set { setRegBool("WorkFileLocationDifferent", value); }
            get { return getRegBool("WorkFileLocationDifferent", false); }
        }

        public string WorkPath
        {
            get { return getRegString("WorkPath", System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)); }
            set { setRegString("WorkPath", value); }
        }

        //StreamFileTypes
        public string StreamFileTypes
        {
            get { return getRegString("StreamFileTypes", AppGlobals.DefaultStreamFileTypes); }
            set { setRegString("StreamFileTypes", value); }
        }

        //Default Language
        public string DefaultLanguage
        {
            get
            {
                // Works out a fallback for the getter at the end. The stored
                // DefaultSubTitleLanguage value still wins whenever it exists. With an empty
                // AppGlobals.DefaultLanguage array the upper bound is -1, so neither branch runs
                // and the fallback stays empty.
                string defaultValue = string.Empty;

                // A one-entry array has upper bound 0. If nothing is stored, getRegString(key)
                // returns "", so the fallback becomes that single entry and the final read returns
                // it. The loop below then runs zero times.
                if (AppGlobals.DefaultLanguage.GetUpperBound(0) == 0)
                {
                    defaultValue = getRegString("DefaultSubTitleLanguage");
                    if (defaultValue.Trim() == string.Empty)
                        defaultValue = AppGlobals.DefaultLanguage[0];
                }
                for (int i = 0; i < AppGlobals.DefaultLanguage.GetUpperBound(0); i++)
                {
                    if (i < AppGlobals.DefaultLanguage.GetUpperBound(0) - 1)
                        defaultValue += ",";
                    defaultValue += AppGlobals.DefaultLanguage[i];
                }
                return getRegString("DefaultSubTitleLanguage", defaultValue);
            }
            set { setRegString("DefaultSubTitleLanguage", value); }
        }

        public string EAC3toPath
        {
            get { return getRegString("EAC3toPath", string.Empty); }
            set { setRegString("EAC3toPath", value); }
        }

        public bool DetectDiskWhenInserted
        {
            get { return getRegBool("DetectDiskWhenInserted",false); }
            set { setRegBool("DetectDiskWhenInserted",value); }
        }

        public bool DownloadMovieInfo
        {
            get { return getRegBool("DownloadMovieInfo", false); }
            set { setRegBool("DownloadMovieInfo", value); }
        }

        public bool DownloadOver1080High
        {
            get { return getRegBool("DownloadOver1080High", true); }
            set { setRegBool("DownloadOver1080High", value); }
        }

        public bool DownloadOver1000Wide
        {
            get { return getRegBool("DownloadOver1000Wide", true); }
            set { setRegBool("DownloadOver1000Wide", value); }
        }

        public string DefaultOpticalDrive
        {
            get { return getRegString("DefaultOpticalDrive", string.Empty); }
            set { setRegString("DefaultOpticalDrive", value); }
        }

        public string BDSup2SubPath
        {
            get { return getRegString("BDSup2SubPath", string.Empty); }
            set { setRegString("BDSup2SubPath", value); }
        }
        public string CaptionResolution
        {
            get { return getRegString("CaptionResolution","1080"); }
            set { setRegString("CaptionResolution", value); }
        }
        public bool ShutDownAfterBatch
        {
            get { return getRegBool("ShutDownAfterBatch", false); }
            set { setRegBool("ShutDownAfterBatch", value); }
        }

        public string MKVMergePath
        {
            // Fixed install path used until the user saves another one.
            get { return getRegString("MKVMergePath", @"C:\Program Files\MKVtoolnix\mkvmerge.exe"); }
            set { setRegString("MKVMergePath", value); }
        }

        public bool OutputFolderSameAsInputStream
        {
            get { return getRegBool("OutputFolderSameAsInputStream", false); }
            set { setRegBool("OutputFolderSameAsInputStream", value); }
        }
        public bool DeleteWorkFilesAfterRemux
        {
            get { return getRegBool("DeleteWorkFilesAfterRemux", true); }
            set { setRegBool("DeleteWorkFilesAfterRemux", value); }
        }

        public bool AskDefaultFolder
        {
            get { return getRegBool("AskDefaultFolder", false); }
            set { setRegBool("AskDefaultFolder", value); }
        }

        public AudioOptions AudioType
        {
            get
            {
                // The value is stored as the enum member's name. FLAC is returned when nothing is
                // stored. Any other string that matches none of the four names, including the name
                // of Core itself, reads back as Core.
                string tmp = getRegString("AudioType", AudioOptions.FLAC.ToString());
                if (tmp == AudioOptions.FLAC.ToString()) return AudioOptions.FLAC;
                else if (tmp == AudioOptions.FLACwithCore.ToString()) return AudioOptions.FLACwithCore;
                else if (tmp == AudioOptions.HDCore.ToString()) return AudioOptions.HDCore;
                else if (tmp == AudioOptions.AAC.ToString()) return AudioOptions.AAC;
                else return AudioOptions.Core;
            }
            set { setRegString("AudioType", value.ToString()); }
        }

        public bool AddNonForcedCaptionsForDefaultLanguage
        {
            get { return getRegBool("AddNonForcedCaptionsForDefaultLanguage", false); }
            set { setRegBool("AddNonForcedCaptionsForDefaultLanguage", value); }
        }

        public string LastGUILogFile
        {
            // Defaults to Default.log in the folder held by AppGlobals.START_PATH.
            get { return getRegString("LastGUILogFile",AppGlobals.START_PATH + "\\Default.log"); }
            set { setRegString("LastGUILogFile", value); }
        }

        public string DefaultOutputFolder
        {
            get { return getRegString("DefaultOutputFolder", System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)); }
            set { setRegString("DefaultOutputFolder", value); }
        }

        public string AC3_DTSEncoding
        {
            get { return getRegString("AC3_DTSEncoding", "Default"); }
            set { setRegString("AC3_DTSEncoding", value); }
        }

        public bool DTSCoreHDDTS
        {
            get { return getRegBool("DTSCoreHDDTS", false); }
            set { setRegBool("DTSCoreHDDTS", value); }
        }

        public bool PlayWhenSelected
        {
            get { return getRegBool("PlayWhenSelected", true); }
            set { setRegBool("PlayWhenSelected", value); }
        }

        #region Getters and Setters
        ///Strings
        private string getRegString(string key)
        {
            // All the helpers below follow the same open, use, close pattern. OpenSubKey returns
            // null for a missing key, so they rely on the constructor having created it. This
            // overload reads a missing value as the empty string.
            regKey = Registry.CurrentUser.OpenSubKey(@"Software\" + AppGlobals.AppName, true);
            string tmp = regKey.GetValue(key, "").ToString();
            regKey.Close();
            return tmp;
        }

        private string getRegString(string key, string defaultValue)
        {
            regKey = Registry.CurrentUser.OpenSubKey(@"Software\" + AppGlobals.AppName, true);
            string tmp = regKey.GetValue(key, defaultValue).ToString();
            regKey.Close();//close key
            return tmp;
        }

        private void setRegString(string key, string regValue)
        {

            regKey = Registry.CurrentUser.OpenSubKey(@"Software\" + AppGlobals.AppName, true);
            regKey.SetValue(key, regValue);
            regKey.Close();//close key
        }

        private int getRegInt(string key, int defaultValue)
        {
            regKey = Registry.CurrentUser.OpenSubKey(@"Software\" + AppGlobals.AppName, true);
            // GetValue returns the default boxed as an int when the value is missing.
            // Convert.ToInt32 also accepts a stored string of digits, such as "25", but throws on
            // text that is not a number.
            int tmp = Convert.ToInt32(regKey.GetValue(key,defaultValue));
            regKey.Close();//close key
            return tmp;
        }

        private bool getRegBool(string key)
        {
            regKey = Registry.CurrentUser.OpenSubKey(@"Software\" + AppGlobals.AppName, true);
            // With no default, GetValue returns null for a missing value. Convert.ToInt32 turns
            // null into 0, which reads as false.
            bool tmp = intToBool(Convert.ToInt32(regKey.GetValue(key)));
            regKey.Close();//close key
            return tmp;
        }

        private bool getRegBool(string key, bool defaultValue)
        {
            regKey = Registry.CurrentUser.OpenSubKey(@"Software\" + AppGlobals.AppName, true);
            // The default is passed in its stored form, 1 or 0, so that a missing value and a
            // stored value go through the same conversion.
            bool tmp = intToBool(Convert.ToInt32(regKey.GetValue(key,boolToInt(defaultValue))));
            regKey.Close();//close key
            return tmp;
        }

        private void setRegBool(string key, bool regValue)
        {

            regKey = Registry.CurrentUser.OpenSubKey(@"Software\" + AppGlobals.AppName, true);
            regKey.SetValue(key, boolToInt(regValue));
            regKey.Close();//close key
        }

        ///Integers
        private int getRegInt(string key)
        {
            regKey = Registry.CurrentUser.OpenSubKey(@"Software\" + AppGlobals.AppName, true);
            // A missing value comes back as null, and Convert.ToInt32 makes that 0.
            int tmp = Convert.ToInt32(regKey.GetValue(key));
            regKey.Close();//close key
            return tmp;
        }

        private void setRegInt(string key, int regValue)
        {

            regKey = Registry.CurrentUser.OpenSubKey(@"Software\" + AppGlobals.AppName, true);
            regKey.SetValue(key, regValue);
            regKey.Close();//close key
        }
        #endregion

        private bool intToBool(int myInt)
        {
            // Only exactly 1 counts as true. Any other stored number, such as 2 or -1, reads as
            // false.
            if (myInt == 1) return true;
            return false;
        }

        private int boolToInt(bool myBool)
        {
            if (myBool) return 1;
            return 0;
        }
    }
}
