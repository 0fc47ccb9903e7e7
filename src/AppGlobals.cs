/*
 * Holds the constants and shared static state the rest of the program reads: output-file suffixes,
 * folder names, default file patterns and the lines of the last log file read. It also provides
 * static helpers that read a log file into logList, list optical drives, map the saved priority
 * setting to a ProcessPriorityClass, convert between int and bool flags, report exceptions in a
 * message box or an appended ErrorLog.txt, and screen path names for certain characters. LogInfo
 * builds a quoted -log= switch from START_PATH and LOGNAME, so START_PATH should be assigned
 * before LOG_SWITCH is read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Diagnostics;
using System.Security;
using System.Security.Principal;
using System.IO;

namespace AnotherEAC3toGUI
{
    /// <summary>
    /// The static field audioOptions starts at FLAC, the zero value.
    /// </summary>
    public enum AudioOptions
    {
        FLAC = 0,
        FLACwithCore = 1,
        HDCore = 2,
        Core = 3,
        AAC = 4
    }

    public enum MovieSearchTypes
    {
        MovieSearch = 0,
        ImageSearch = 1
    }

    /// <summary>
    /// The third and fourth values are separate single filters, and the last value asks for both at
    /// once.
    /// </summary>
    public enum ImageFilter
    {
        AllImages = 0,
        OnlyOver1080High = 1,
        OnlyOver1000Wide = 2,
        Over1080HighAndOver1000Wide = 3
    }

    /// <summary>
    ///   Globals declaration class.
    /// </summary>
    class AppGlobals
    {
         #region Variable Declarations
        
        //application Name
        public static string AppName = "Another EAC3toGUI-Plus";

        /// <summary>
        /// Starts empty; LOG_SWITCH concatenates it as is, so while it is empty the switch points
        /// at "\log.txt".
        /// </summary>
        public static string START_PATH = string.Empty;

        /// <summary>
        /// Relative folder names written with Windows backslash separators.
        /// </summary>
        public const string EAC3TO_LOG_FOLDER = "Logs\\EAC3to";
        public const string GUI_LOG_FOLDER = "Logs\\GUI";

        
        public static string DefaultStreamFileTypes = "*.evo; *.m2ts";
        /// <summary>
        /// Starts as a copy of the default semicolon-separated pattern list but is public and
        /// writable.
        /// </summary>
        public static string StreamFileTypes = DefaultStreamFileTypes;


        public static string[] DefaultLanguage = {"English"};

        public static string forcedSubIDXName  = "Forced Caption.idx";

        public static string chapterSuffix   = " - Chapters.txt";
        public static string SD480pSuffix = " SD480p.mkv";

        public static string SUPSubtitleSuffix = " Subtitle.sup";

        public static string DTSMasterFlacSuffix = " DTS Master.flac";
        public static string DTSMasterAACSuffix  = " DTS Master.m4a";
        public static string DTSMasterSuffix = " DTS Master.dtshd";
        public static string DTSESSuffix     = " DTS-ES.dts";
        public static string DTSCoreSuffix = " DTS Core.dts";

        public static string RAWPCMAACSuffix = " RAW PCM.m4a";
        public static string RAWPCMFlacSuffix = " RAW PCM.flac";
        public static string RAWPCMSuffix = " RAW PCM.wav";

        public static string TrueHDFlacSuffix = " TrueHD.flac"; 
        public static string TrueHDSuffix = " TrueHD.thd";
        public static string TrueHDAACSuffix  = " TrueHD.m4a";

        public static string EmbeddedAC3Suffix = " Embedded.ac3";

        public static string LogSuffix = " - Log.txt";
        public static string customCommandLineText = "Custom Command Line";
	    public static string noMKVMergeText = "(No MKVMerge)";

        public static string LikelySubtitleNotFound = "Likely forced subtitle not found";
        /// <summary>
        /// Seeds the numeric divider in the advanced options dialog, whose range is 1 to 100, so a
        /// value outside that range makes that dialog's constructor throw.
        /// </summary>
        public static long PercentageOfSmallestSubIsLikelyForced = 20;

	    public static bool cancelAnalize = false;

        public static string[] aspectRatios = { "16:9", "2.35:1", "2.40:1", "2.10:1" };

        /// <summary>
        /// Shared buffer that readLogFile empties and refills; it holds only the most recently read
        /// file.
        /// </summary>
        public static List<string> logList = new List<string>();

        public static string[] audioTypes = { "DTS Master", "TrueHD", "RAW/PCM", "DTS, 5.1 channels", "DTS", "AC3 7.1 Channels" };

        public static AudioOptions audioOptions = AudioOptions.FLAC;

        public const string LOGNAME = "log.txt";

        /// <summary>
        /// Both stream folder constants end in a backslash so a file name can be appended directly.
        /// </summary>
        public const string HDDVD_STREAM_FOLDER = @"HVDVD_TS\";

        public const string BLURAY_STREAM_FOLDER = @"BDMV\STREAM\";

        public const string NO_MOVIE_SEARCH = "*none*";

        public const string h264File = " h264.mkv";
        public const string VC1File = " VC-1.mkv";
        public const string MPEG2File = " MPEG2.mkv";

        public const string BadCharStringMsg = "May not contain any of the following characters '?*,:]/[=+<>;\"|'!";
        public const string URLStartTag = "[URL=file://";
        public const string URLCloseTag = "/URL]";
        #endregion

        #region Functions
       

        /// <summary>
        /// Reads the given log file
        /// </summary>
        /// <param name="logFile">full path of log file</param>
        /// <returns>success</returns>
        public static bool readLogFile(string logFile)
        {
            // The file is opened before logList is cleared, so a missing or locked file returns
            // false and leaves the previous lines in place. A failure during reading returns false
            // with only the lines read so far. Each added line has its line terminator removed.
            try
            {
                //This method reads the log file into a list of lines.
                FileStream StreamIn = new FileStream(logFile, FileMode.Open);
                StreamReader StreamInR = new StreamReader(StreamIn);
                logList.Clear();
                string parseString;
                while ((parseString = StreamInR.ReadLine()) != null)
                {
                    logList.Add(parseString);

                }
                StreamIn.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static List<string> GetOpticalDrives()
        {
            // Drives report their type even when no disc is loaded, so empty drives are included.
            // Names come back as roots such as "D:\", and the list is empty when there are no such
            // drives.
            DriveInfo[] drives = DriveInfo.GetDrives();
            List<string> opticalDrives = new List<string>();
            foreach (DriveInfo drive in drives) 
                if (drive.DriveType == DriveType.CDRom) 
                    opticalDrives.Add(drive.Name);
            return opticalDrives;
        }

        public static ProcessPriorityClass GetSelectedProcessPriority() 
        {
        // The setting is matched against enum names by exact, case-sensitive comparison. For
        // example, "High" returns ProcessPriorityClass.High, while "high", an empty string or null
        // falls through to Normal.
        string selectedPriority = (new AppSettings()).ProcessPriority;

        foreach (ProcessPriorityClass proc in Enum.GetValues(typeof(ProcessPriorityClass))) 
            if (proc.ToString() == selectedPriority)
                return proc;

        return ProcessPriorityClass.Normal;
    }

        /// <summary>
        /// Convert intererpreted integer boolean to a bool boolean
        /// </summary>
        /// <param name="myInt"></param>
        /// <returns></returns>
        public static bool intToBool(int myInt)
        {
            //0 = FALSE(Default)
            //1 = TRUE
            if (myInt == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Converts a bool boolean to an interperted integer boolean
        /// </summary>
        /// <param name="myBool"></param>
        /// <returns></returns>
        public static int boolToInt(bool myBool)
        {
            // Inverse of intToBool for 0 and 1; intToBool treats every value other than 1, such as
            // 2 or -1, as false.
            if (myBool)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Shows only the message and writes nothing to the log file.
        /// </summary>
        public static void handleError(Exception err)
        {
            MessageBox.Show(err.Message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void handleError(Exception err, bool WriteLog)
        {
            MessageBox.Show(err.Message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The three-argument overload writes the log whatever flags it receives, so this
            // overload always both shows the message and appends an entry.
            handleError(err, WriteLog, true);
        }


        /// <summary>
        /// Handles an Error.  Overloaded function.  
        /// </summary>
        /// <param name="err">Exception that was thrown</param>
        public static void handleError(Exception err, bool WriteLog, bool Quiet)
        {
            // The FileInfo is used only to test whether the log exists. That result becomes the
            // append flag, so an existing log grows and a missing one is created.
            FileInfo f = new FileInfo(Application.StartupPath + @"\ErrorLog.txt");

            //System.IO.StreamWriter(String, Boolean) Initializes a new instance of the StreamWriter class on the specified path, optionally appending to the file if it exists.
            //True to append data to the file; false to overwrite the file. If the specified file does not exist, this parameter has no effect, and the constructor creates a new file.
            StreamWriter f1 = new StreamWriter(Application.StartupPath + @"\ErrorLog.txt", f.Exists);

            // Each entry is framed by dashed lines and records the time, source, message and stack
            // trace.
            f1.WriteLine("--------------------------------------------------------------------------------------------------");
            f1.WriteLine("Date/Time: " + DateTime.Now);
            f1.WriteLine("Error Source: " + err.Source);
            f1.WriteLine("ErrorMessage: " + err.Message);
            f1.WriteLine("Stack Trace: " + err.StackTrace);
            f1.WriteLine("--------------------------------------------------------------------------------------------------");
            f1.Close();
        }

        /// <summary>
        /// Validates that the path name contains none of the illegal characters.
        /// </summary>
        public static bool isPathNameLegal(string path)
        {


            // Backslash and colon are not listed, so a full path such as C:\Movies\Title passes,
            // while "A/B" or "Title?" fails. An empty string returns true, and a null path throws
            // NullReferenceException at IndexOfAny.
            char[] badChars = { '?', '[', ']', '/', '=', '+', '<', '>', ';', '\"', ',', '*', '|' };

            if (path.IndexOfAny(badChars) > -1) return false;

            return true;
        }

        #endregion

    }
    #region Internal classes
    /// <summary>
    /// Plain data holder that pairs a subtitle file name with a length.
    /// </summary>
    internal class SubtitleFileInfo
    {
        public string fileName;
        public long fileLength;
    }

    class LogInfo
    {
        public string LOG_SWITCH
        {
            get
            {
                // The leading space lets the result be appended straight onto a command line; with
                // START_PATH "C:\Out" it yields -log="C:\Out\log.txt" with the quotes included.
                return " -log=" + '"' + AppGlobals.START_PATH + "\\" + AppGlobals.LOGNAME + '"';
            }
        }
    }

    internal class LogLinkInfo
    {
        public string LogLinkFile;
        public string LogLinkText;
        public int LogLinkIndex;

        /// <summary>
        /// Stores the three values unchanged, with no validation.
        /// </summary>
        public LogLinkInfo(string logLinkFile, string logLinkText, int logLinkIndex)
        {
            LogLinkFile = logLinkFile;
            LogLinkText = logLinkText;
            LogLinkIndex = logLinkIndex;
        }
    }


    #endregion
}
