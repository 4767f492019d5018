/*
 * Fetches text from the configured web server over HTTP and reports status to it. Each call builds
 * a URL from GeneralSettings.BaseUrl and reads the body through scrapeURL. GetRegisteredSites can
 * switch BaseUrl to the backup server, and that change affects every later call. CheckForUpdate
 * compares the server's version number with this program's; when the server's is newer, it
 * downloads the installer and the new executable through FTPStuff.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Net;

using CALREBEX.Settings;

namespace CALREBEX.Web
{
	public class WebStuff
	{
        /// <summary>
        /// GetScores treats a body equal to this value as a missing scores page and returns an
        /// empty string instead.
        /// </summary>
        public static string SITE_NOT_FOUND;

        public static string GetBarSettings(string barName)
        {
            string URL = string.Format("http://{0}/{1}.data", GeneralSettings.BaseUrl, barName);
            return scrapeURL(URL);
        }

        public static string GetGlobalSettings()
        {
            string URL = string.Format("http://{0}/Garsatix/MELDALIOGlobalSettings.xml", GeneralSettings.BaseUrl);
            return scrapeURL(URL);
        }

        public static string GetScores(string sportDescription)
        {
            // The description is lowercased to form the file name, so "Hockey" fetches
            // hockeyfinallist.data.
            string URL = string.Format("http://{0}/Garsatix/Scores/{1}finallist.data", GeneralSettings.BaseUrl, sportDescription.ToLower());
            string result = scrapeURL(URL);
            if (result == SITE_NOT_FOUND)
                return string.Empty;
            else
                return result;
        }

        public static string GetRegisteredSites()
        {
            string URL = string.Format("http://{0}/Garsatix/meldalio.txt",GeneralSettings.BaseUrl);
            string result = scrapeURL(URL);
            // A null result (failed request) or empty text triggers one retry against the backup
            // server, and BaseUrl stays changed for all later calls.
            if (string.IsNullOrEmpty(result))
            {
                // Try Backup Server
                GeneralSettings.BaseUrl = GeneralSettings.LocalSettings.BackupServer;
                URL = string.Format("http://{0}/Garsatix/meldalio.txt", GeneralSettings.BaseUrl);
                result = scrapeURL(URL);
            }
            return result;
        }

        public static void DoHeartbeat(string barName, string LoggingInfo)
        {
            // The password, bar name and logging text are URL-encoded; the server's reply is
            // discarded.
            string URL = string.Format("http://{0}/rwtsedit2.cgi?pword={1}&user=",GeneralSettings.BaseUrl, HttpUtility.UrlEncode(GeneralSettings.GlobalSettings.HeartbeatPassword));
            string param = "&rwtsstring=";
            scrapeURL(URL + HttpUtility.UrlEncode(barName) + param + HttpUtility.UrlEncode(LoggingInfo));
        }

        public static string RegisterSite(string siteName, string serialNumber)
        {
            // Returns the server's reply text, or null if the request fails.
            string URL = string.Format("http://{0}/register.cgi?newword={1}&serial={2}",GeneralSettings.BaseUrl, siteName, serialNumber);
            return scrapeURL(URL);
        }

        public static bool CheckForUpdate()
        {
            string URL = string.Format("http://{0}/Garsatix/Version/CALREBEX_Version.txt",GeneralSettings.BaseUrl);
            string result = scrapeURL(URL);
            // Null means the version file could not be fetched, so no update is attempted.
            if (result == null)
                return false;

            try
            {
                bool isHigherVersion = false;
                // Both versions need at least three numeric dot-separated parts, or the exception
                // is logged and false is returned. Major, then minor, then revision decide which
                // is newer: server 2.1.0 beats local 2.0.9 because 1 > 0.
                string[] serverVersion = result.Split('.');
                int serverMajor = Convert.ToInt32(serverVersion[0]);
                int serverMinor = Convert.ToInt32(serverVersion[1]);
                int serverRevision = Convert.ToInt32(serverVersion[2]);
                string[] localVersion = System.Windows.Forms.Application.ProductVersion.Split('.');
                int localMajor = Convert.ToInt32(localVersion[0]);
                int localMinor = Convert.ToInt32(localVersion[1]);
                int localRevision = Convert.ToInt32(localVersion[2]);
                if (serverMajor > localMajor)
                {
                    isHigherVersion = true;
                }
                else if (serverMajor == localMajor && serverMinor > localMinor)
                {
                    isHigherVersion = true;
                }
                else if (serverMajor == localMajor && serverMinor == localMinor && serverRevision > localRevision)
                {
                    isHigherVersion = true;
                }
                if(isHigherVersion)
                {
                    // Old copies are deleted first, so the File.Exists checks below reflect only
                    // this run's downloads.
                    string installfile = OpSystem.RelativePath + "Installer.exe";
                    string installDebugFile = OpSystem.RelativePath + "Installer.pdb";
                    if (File.Exists(installfile))
                        File.Delete(installfile);
                    if (File.Exists(installDebugFile))
                        File.Delete(installDebugFile);

                    MainWindow.UpdateStatus("Downloading the Installer");
                    FTPStuff.Download(installfile, "Garsatix/Version/Installer.exe");
                    // Without the installer, the application download is skipped.
                    if (!File.Exists(installfile))
                        return false;

                    // Debug files are fetched only on Windows, and nothing checks whether they
                    // arrived.
                    if (OpSystem.IsWindows)
                    {
                        MainWindow.UpdateStatus("Downloading the Installer's debug information.");
                        FTPStuff.Download(installDebugFile, "Garsatix/Version/Installer.pdb");
                    }
                    

                    string exefile = OpSystem.RelativePath + "MELDALIONew.exe";
                    string debugFile = OpSystem.RelativePath + "MELDALIO.pdb";

                    if (File.Exists(exefile))
                        File.Delete(exefile);

                    if (File.Exists(debugFile))
                        File.Delete(debugFile);

                    MainWindow.UpdateStatus("Downloading the new Application.");
                    FTPStuff.Download(exefile, "Garsatix/Version/MELDALIO.exe");

                    if (OpSystem.IsWindows)
                    {
                        MainWindow.UpdateStatus("Downloading the new Application's debug information.");
                        FTPStuff.Download(debugFile, "Garsatix/Version/MELDALIO.pdb");
                    }

                    // Returns true only when the new executable, saved as MELDALIONew.exe, has
                    // arrived.
                    return File.Exists(exefile);
                    
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
                return false;
            }

        }

        private static string scrapeURL(string URL)
        {
            HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(URL);
            HttpWebResponse myResponse = null;

            try
            {
                // A failed request returns null and a failure while reading returns an empty
                // string; both are logged.
                myResponse = (HttpWebResponse)myRequest.GetResponse();
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
                return null;
            }

            string str = string.Empty;
            try
            {
                using (StreamReader readStream = new StreamReader(myResponse.GetResponseStream()))
                {
                    str = readStream.ReadToEnd();
                    readStream.Close();
                }
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }
            return str;
        }
    }
}
