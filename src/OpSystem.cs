/*
 * Provides static helpers that hide the differences between Windows and Linux hosts: file paths,
 * serial port names, starting the installer, reading a disk serial number and writing logs. The
 * host kind is worked out lazily from the startup path and cached in a shared static field, which
 * the public members check before they branch on it. Many methods catch their own exceptions and
 * pass them to LogException, which appends them to a dated file in a Logs folder beside the
 * executable. On Linux the serial number comes from a script that is written, run and deleted, and
 * whose output file is then parsed.
 */
using System;
using System.IO;
using System.Management;

namespace CALREBEX
{
    /// <summary>
    /// This Class Will Take Care of All OpSystem Constants and Communications
    /// </summary>
    public class OpSystem
    {
        #region Global Vars
        /// <summary>
        /// Unknown is the starting value and means DetermineOpSystem has not run yet; nothing sets
        /// it back to Unknown.
        /// </summary>
        private enum OS : int { Windows, Linux, Unknown };
        private static readonly string BatchFileName = "MyBat.bat";
        /// <summary>
        /// Directory the executable was started from; it is the base for every path and file search
        /// here, and for the Windows/Linux guess.
        /// </summary>
        private static readonly string myDirectory = System.Windows.Forms.Application.StartupPath;
        /// <summary>
        /// Cached host kind shared by all static members; each public member that branches on it
        /// first calls DetermineOpSystem if it is still Unknown.
        /// </summary>
        private static OS myOperatingSystem = OS.Unknown;
        
        /// <summary>5 Meg MAX Log Folder Size
        /// </summary>
        private static long MAX_LOG_FOLDER_SIZE = 5000000;
        #endregion Global Vars

        #region Constructor
        /// <summary>
        /// All members are static, so an instance carries no state of its own.
        /// </summary>
        public OpSystem()
        {
        }
        #endregion Constructor

        #region Methods and Properties


        #region GetSerialNumber
        /// <summary>
        /// Gets the Serial Number of the Drive for the Current OpSystem
        /// </summary>
        /// <returns>
        /// The Serial Number without dashes, empty if it could not be read
        /// </returns>
        public static string GetSerialNumber()
        {
            // Starts empty, so an unrecognised host or a failed lookup gives "".
            String ret = "";
            try
            {
                if (myOperatingSystem == OS.Unknown)
                {
                    DetermineOpSystem();
                }
                // Windows reads the C: volume serial through WMI, Linux goes through the hdparm
                // script, and any other value leaves the result empty.
                switch (myOperatingSystem)
                {
                    case OS.Linux:
                        ret = GetLinuxSerialNumber();
                        break;
                    case OS.Windows:
                        ret = GetWindowsSerialNumber();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // A failure in either lookup is logged and the empty string is returned instead of
                // the exception.
                LogException(e);
            }

            // Dashes are stripped so both platforms give a plain string; "AB-12" becomes "AB12".
            return ret.Replace("-", string.Empty);
        }
        #endregion GetSerialNumber

        #region ReadInFile
        public static string ReadInFile(string fileName)
        {
            DirectoryInfo fileDir = new DirectoryInfo(myDirectory);
            // GetFiles runs before the try, so a failure to list the startup directory propagates
            // to the caller instead of being logged.
            FileInfo[] files = fileDir.GetFiles();
            String fileContents = string.Empty;
            try
            {

                foreach (FileInfo file in files)
                {
                    try
                    {

                        // Matching is by substring of the file name, so asking for "settings" also
                        // matches "old_settings.data"; the first match in listing order wins and
                        // ends the loop, and if nothing matches the empty string is returned.
                        if (file.Name.Contains(fileName))
                        {
                            FileStream fs = file.OpenRead();
                            StreamReader sr = new StreamReader(fs);
                            fileContents = sr.ReadToEnd();

                            // Close the streamreader
                            sr.Close();

                            break;

                        }
                    }
                    catch (Exception ex)
                    {
                        // A file that cannot be read is logged, and the search moves on to the
                        // next file.
                        LogException(ex);
                    }
                }



            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return fileContents;
        }

        #endregion ReadInFile

        #region WriteSettingsFile
        public static void WriteSettingsFile(string barName, String fileContents)
        {
            // The file sits beside the executable as barName plus ".data"; StreamWriter(path)
            // overwrites an existing file of that name instead of appending.
            String path = RelativePath + barName + ".data";
            // Created outside the try, so a failure to open the file propagates to the caller;
            // only write errors are logged.
            StreamWriter write = new StreamWriter(path);
            try
            {
                // AutoFlush and the explicit Flush push the text out before Close runs in the
                // finally block.
                write.AutoFlush = true;
                write.Write(fileContents);
                write.Flush();
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                write.Close();
            }



        }
        #endregion WriteSettingsFile
        #region LaunchInstaller

        public static void LaunchInstaller()
        {

            try
            {
                if (myOperatingSystem == OS.Unknown)
                {
                    DetermineOpSystem();
                }
                // On Windows the installer is started directly; elsewhere it runs under the mono
                // runtime, with its path quoted so a startup directory containing spaces stays one
                // argument.
                if (myOperatingSystem == OS.Windows)
                {
                    System.Diagnostics.Process.Start(RelativePath + @"Installer.exe");
                }
                else
                {
                    System.Diagnostics.Process myLaunch = new System.Diagnostics.Process();
                    myLaunch.StartInfo.FileName = "mono";
                    myLaunch.StartInfo.Arguments = "\"" + RelativePath + "Installer.exe" + "\"";
                    myLaunch.Start();
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }



        }

        #endregion LaunchInstaller
        #region ConvertToLocalTimeZone
        public static string ConvertToLocalTimeZone(string easternTime)
        {
            String ret = easternTime;
            try
            {
                easternTime = easternTime.Trim();
                // Only the first space-separated word containing a colon is kept, so "Post 7:30
                // PM" reduces to "7:30"; if no word has a colon, the whole trimmed string is split
                // instead.
                String[] words = easternTime.Split(' ');
                foreach (String s in words)
                {
                    if (s.Contains(":"))
                    {
                        easternTime = s.Trim();
                        break;
                    }
                }
                // Both parts must parse as integers; input without a colon leaves one part, so
                // indexing [1] throws and the catch returns the original untrimmed input.
                String[] hourAndMinute = easternTime.Split(new char[] { ':' });
                int myHour = Convert.ToInt32(hourAndMinute[0]);
                int myMin = Convert.ToInt32(hourAndMinute[1]);
                // The date part is arbitrary; only hour and minute are printed, so AddHours
                // rolling back past midnight does not change the output.
                DateTime racedateTime = new DateTime(1979, 10, 4, myHour, myMin, 0, DateTimeKind.Local);

                // The offset is chosen from the first letter of the local standard time zone name:
                // E keeps the hour, and C, M and P subtract one, two and three hours. Any other
                // zone keeps the hour as well.
                String timeZone = TimeZone.CurrentTimeZone.StandardName.ToUpper();
                if (timeZone.StartsWith("E"))
                {
                    racedateTime = racedateTime.AddHours(0);
                }
                else if (timeZone.StartsWith("C"))
                {
                    racedateTime = racedateTime.AddHours(-1);
                }
                else if (timeZone.StartsWith("M"))
                {
                    racedateTime = racedateTime.AddHours(-2);
                }
                else if (timeZone.StartsWith("P"))
                {
                    racedateTime = racedateTime.AddHours(-3);
                }

                // Converts to a 12-hour clock without AM/PM: 19:30 in a P zone becomes 16:30 and
                // prints "4:30", 0:15 prints "12:15", and 2:00 in a P zone rolls back to 23:00 and
                // prints "11:00".
                if (racedateTime.Hour > 12)
                {
                    racedateTime = racedateTime.AddHours(-12);
                }
                if (racedateTime.Hour == 0)
                {
                    racedateTime = racedateTime.AddHours(12);
                }
                // The minute text is copied as written, so "7:05" keeps its leading zero, while
                // the hour is printed without one.
                ret = racedateTime.Hour + ":" + hourAndMinute[1];

            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return ret;
        }

        #endregion ConvertToLocalTimeZone

        #region GetComPort
        /// <summary>
        /// Builds a platform serial port name from a number: 1 gives "Com1" on Windows and
        /// "/dev/ttyS1" on Linux. MinComPort gives the lowest number for each host.
        /// </summary>
        public static string GetComPort(int comPortNum)
        {
            string portName = string.Empty;
            if (myOperatingSystem == OS.Unknown)
            {
                DetermineOpSystem();
            }
            if (myOperatingSystem == OS.Windows)
            {
                portName = "Com" + comPortNum;
            }
            else
            {
                portName = "/dev/ttyS" + comPortNum;
            }
            return portName;
        }

        #endregion GetComPort
        #region WriteToLocalFile
        /// <summary>
        /// Appends a timestamped entry to fileName beside the executable and creates the file when
        /// it is absent. Each entry is the current time, the message and an extra blank line.
        /// </summary>
        public static void WriteToLocalFile(string fileName, string message)
        {
            StreamWriter sw = null;
            try
            {
                String path = RelativePath + fileName;

                // delcare and check for path existing...
                if (!File.Exists(path))
                {
                    // create a file to write to. 
                    sw = File.CreateText(path);
                }
                else
                {
                    sw = new StreamWriter(path, true);

                }
                sw.AutoFlush = true;
                // write the error message.
                sw.WriteLine(DateTime.Now.ToString());
                sw.WriteLine(message);
                sw.WriteLine(System.Environment.NewLine);
            }
            catch (Exception ex)
            {
                // Write failures here go to LogException, so they end up in the dated error log
                // and not in fileName.
                LogException(ex);
            }
            finally
            {
                if (sw != null)
                {
                    // close the stream...
                    sw.Close();
                }
            }
        }

        #endregion WriteToLocalFile

        #region LogException

        /// <summary>
        /// Writes out a Log File 
        /// </summary>
        /// <param name="ex"></param>
        public static void LogException(Exception ex)
        {
            // Entries go to ERROR_month-day-year.txt, with no zero padding, so one file per day
            // collects every exception logged that day; the separator follows the detected host.
            StreamWriter sw = null;
            try
            {

                if (myOperatingSystem == OS.Unknown)
                {
                    DetermineOpSystem();
                }
                string path = string.Empty;
                String dir = string.Empty;
                if (myOperatingSystem == OS.Windows)
                {
                    dir = myDirectory + @"\Logs";
                    path = dir + @"\ERROR_" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + "-" + DateTime.Now.Year.ToString() + ".txt";
                }
                else
                {
                    dir = myDirectory + @"/Logs";
                    path = dir + @"/ERROR_" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + "-" + DateTime.Now.Year.ToString() + ".txt";
                }


                // Make sure path contains filename...
                if (!Directory.Exists(dir))
                {
                    // The first logged exception creates the Logs folder; later calls check the
                    // total size of the existing folder instead.
                    Directory.CreateDirectory(dir);
                }
                else
                {
                    // Make Sure that the Directory is under 5MEGs...
                    if (GetFolderSize(dir) > MAX_LOG_FOLDER_SIZE)
                    {
                        // Delete All of the previous entries and start over...
                        Directory.Delete(dir, true);
                        // A total above MAX_LOG_FOLDER_SIZE (5,000,000 bytes, counted across
                        // subfolders) deletes every earlier log, today's file included, so logging
                        // starts again in an empty folder.
                        Directory.CreateDirectory(dir);
                    }
                }

                // delcare and check for path existing...
                if (!File.Exists(path))
                {
                    // create a file to write to. 
                    sw = File.CreateText(path);
                }
                else
                {
                    sw = new StreamWriter(path, true);

                }
                sw.AutoFlush = true;
                // write the error message.
                sw.WriteLine(DateTime.Now.ToString());
                sw.WriteLine(ex.ToString());
                sw.WriteLine(System.Environment.NewLine);
            }
            finally
            {
                // The logging itself has no catch: a failure to create the folder or write the
                // file propagates to whoever called LogException. Only the final Close is wrapped,
                // so it cannot throw as well.
                try
                {
                    if (sw != null)
                    {
                        // close the stream...
                        sw.Close();
                    }
                }
                catch
                {
                }
            }
        }
        #endregion LogException


        /// <summary>
        /// Guesses the host from the startup path: a backslash means Windows and anything else
        /// means Linux, so it always leaves one of those two values.
        /// </summary>
        private static void DetermineOpSystem()
        {
            if (myDirectory.Contains("\\"))
            {
                // a Windows System..
                myOperatingSystem = OS.Windows;
            }
            else
            {
                myOperatingSystem = OS.Linux;
            }
        }

        #region GetFolderSize

        /// <summary>
        /// Sums the byte length of every file in the folder and all its subfolders; an empty folder
        /// gives 0.
        /// </summary>
        private static long GetFolderSize(String folderName)
        {
            long folderSize = 0;
            DirectoryInfo dirInfo = new DirectoryInfo(folderName);
            FileInfo[] fileList = dirInfo.GetFiles("*.*", System.IO.SearchOption.AllDirectories);
            foreach (FileInfo s in fileList)
            {
                folderSize += s.Length;
            }
            return folderSize;
        }
        #endregion GetFolderSize

        /// <summary>
        /// Order matters: the script must exist before it runs, and RunBat waits for it to finish
        /// so the output file is complete before GetSerNum parses it.
        /// </summary>
        private static string GetLinuxSerialNumber()
        {
            // NEED TO Call HDPARM through MyBat 

            WriteBat();
            RunBat();
            return GetSerNum();
        }


        #region WriteBat

        /// <summary>
        /// Writes my Bat File Out...
        /// </summary>
        private static void WriteBat()
        {
            try
            {
                // Any earlier copy is deleted so the script is always written fresh.
                String batFile = RelativePath + BatchFileName;
                // Delete the batch file if already in place...
                if (System.IO.File.Exists(batFile))
                {

                    // Delete the file.
                    System.IO.File.Delete(batFile);

                }

                System.IO.StreamWriter bat = new StreamWriter(batFile);
                bat.WriteLine("@echo on");
                bat.WriteLine("echo Main running");
                // The script runs hdparm -i on /dev/sda through sudo and redirects the report to
                // tempBatch.txt, the file GetSerNum later looks for.
                bat.WriteLine("echo <PASSWORD>|sudo -S hdparm -i /dev/sda > tempBatch.txt");
                bat.WriteLine("echo Main ending");
                bat.Close();
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

        }
        #endregion WriteBat
        #region RunBat

        /// <summary>
        /// Runs my Bat File and Deletes it afterwards...
        /// </summary>
        private static void RunBat()
        {
            System.Diagnostics.Process suspectProcess = null;
            System.Diagnostics.Process Process1 = null;
            try
            {
                suspectProcess = new System.Diagnostics.Process();
                // Starts su with a user argument without waiting for it or reading its result; the
                // script below runs as a separate process.
                suspectProcess.StartInfo.FileName = "su";
                suspectProcess.StartInfo.Arguments = "tickeruser";
                suspectProcess.Start();

                Process1 = null;
                DirectoryInfo fileDir = new DirectoryInfo(myDirectory);
                // Searches the startup directory for .bat files and runs the first one whose name
                // contains the script name through bash, then deletes it after bash exits.
                FileInfo[] files = fileDir.GetFiles("*.bat*");
                foreach (FileInfo file in files)
                {
                    try
                    {
                        if (file.Name.Contains("MyBat.bat"))
                        {
                            Process1 = new System.Diagnostics.Process();
                            Process1.StartInfo.FileName = "bash";
                            Process1.StartInfo.Arguments = "\"" + file.FullName + "\"";
                            Process1.Start();
                            // Waiting here is what gives GetSerNum a finished tempBatch.txt to
                            // read.
                            Process1.WaitForExit();
                            File.Delete(file.FullName);
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogException(ex);
                    }
                }




            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }
        #endregion RunBat

        #region GetSerNum
        /// <summary>
        /// Reads in the File Created to Obtain the Serial Number of the Hard Drive...
        /// </summary>
        /// <returns></returns>
        private static string GetSerNum()
        {

            DirectoryInfo fileDir = new DirectoryInfo(myDirectory);
            FileInfo[] files = fileDir.GetFiles("*.txt*");
            foreach (FileInfo file in files)
            {
                try
                {

                    if (file.Name.Contains("tempBatch.txt"))
                    {
                        FileStream fs = file.OpenRead();
                        StreamReader sr = new StreamReader(fs);
                        string ln = sr.ReadToEnd();
                        // The serial is the text after "SerialNo=", past any leading spaces, up to
                        // the next space: for "SerialNo=  XY123 Other" both spaces are skipped and
                        // "XY123" is taken.
                        int sNum = ln.IndexOf("SerialNo=");
                        sNum += ("SerialNo=").Length;
                        while (ln.Substring(sNum, 1) == " ")
                        {
                            sNum++;
                        }
                        // If no space follows the serial, IndexOf returns -1 and Substring throws;
                        // the catch logs it and the search continues, so the method can end up
                        // returning "".
                        int sEnd = ln.IndexOf(" ", sNum);
                        String ser = ln.Substring(sNum, sEnd - sNum);

                        // Line breaks are removed in case the serial runs into a line end.
                        ser = ser.Replace("\r", string.Empty);
                        ser = ser.Replace("\n", string.Empty);
                        ser = ser.Replace("\r\n", string.Empty);
                        ser = ser.Trim();

                        // Close the streamreader
                        sr.Close();

                        // The output file is deleted once it has been parsed, so each call needs a
                        // fresh run of the script.
                        File.Delete(file.FullName);

                        return ser;
                    }
                }
                catch (Exception ex)
                {
                    OpSystem.LogException(ex);
                }

            }
            return "";
        }
        #endregion GetSerNum
        #region GetWindowsSerialNumber
        private static string GetWindowsSerialNumber()
        {
            // VolumeSerialNumber is hexadecimal text; it is parsed as an unsigned 32-bit value and
            // returned in decimal, so "0000001F" becomes "31".
            return uint.Parse(GetVolumeSerial("C"), System.Globalization.NumberStyles.HexNumber).ToString();
        }
        private static string GetVolumeSerial(string strDriveLetter)
        {
            // A null or empty letter falls back to C, and the WMI path takes the form
            // win32_logicaldisk.deviceid="C:".
            if (strDriveLetter == String.Empty || strDriveLetter == null) strDriveLetter = "C";
            ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");
            disk.Get();
            return disk["VolumeSerialNumber"].ToString();
        }
        #endregion GetWindowsSerialNumber
        #region  Properties
        /// <summary>
        /// Determines the MIN Default Com Port Number - 0/1
        /// </summary>
        public static int MinComPort
        {
            // Windows numbering starts at 1 (Com1) and Linux at 0 (/dev/ttyS0), matching the names
            // GetComPort builds.
            get
            {

                if (myOperatingSystem == OS.Unknown)
                {
                    DetermineOpSystem();
                }
                if (myOperatingSystem == OS.Windows)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// The startup directory with the host's separator at the end, so callers can append a bare
        /// file name, as in RelativePath + "Installer.exe".
        /// </summary>
        public static string RelativePath
        {
            get
            {
                if (myOperatingSystem == OS.Unknown)
                {
                    DetermineOpSystem();
                }
                switch (myOperatingSystem)
                {
                    case OS.Windows:
                        return (myDirectory + "\\");
                    case OS.Linux:
                        return (myDirectory + "/");
                    default:
                        return (myDirectory + "\\");
                }
            }
        }

        /// <summary>
        /// Resolved lazily like the other properties; true only when the startup path contains a
        /// backslash.
        /// </summary>
        public static bool IsWindows
        {
            get
            {
                if (myOperatingSystem == OS.Unknown)
                {
                    DetermineOpSystem();
                }
                return (myOperatingSystem == OS.Windows);

            }
        }

        #endregion Properties
        #endregion Methods and Properties
    }
}
