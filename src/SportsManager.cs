/*
 * Owns the list of sports and a background thread that checks two shared request flags every 100
 * ms. When the scores flag is set, the thread refreshes every sport, raises ScoresUpdated and
 * sends a heartbeat. When the settings flag is set, it builds settings text from the general and
 * per-sport settings, writes it to a file named for the bar and uploads that file. UpdateSettings
 * works the other way: it downloads the bar's settings and routes each line to the sport it names
 * or to the general settings. Every file, upload and heartbeat is keyed by MyBarName, so that must
 * be set before either flag is raised.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;

using System.Net;
using CALREBEX.Web;
using System.Threading;
using System.Windows.Forms;
using CALREBEX.Sports;
using CALREBEX.Sports.Team;
using CALREBEX.Settings;

namespace CALREBEX
{
    public class SportsManager : Constants
    {        
        #region Variables
        
         /// <summary>
         /// Static and raised from the polling thread, so its handlers run on that thread, not on
         /// the UI thread.
         /// </summary>
         public static event MainWindow.UpdateGridDelegate ScoresUpdated;
        /// <summary>
        /// Index of the '|'-separated block that names the sport or setting in each settings line.
        /// </summary>
        private const int SETTING_OR_SPORTS_NAME_BLOCK = 0; 

        /// <summary>
        /// The key for the settings download, the written settings file and its '.data' upload, and
        /// the heartbeat.
        /// </summary>
        private string _myBarName = string.Empty;

        private bool _running = false;

        private Thread _sportsManagerThread;
        
        /// <summary>
        /// Shared with whoever requests updates. The polling loop locks on each object while it
        /// reads and clears the flag, so anyone setting the flag should lock on the same object.
        /// </summary>
        RequestUpdate _updateScoresRequested;
        RequestUpdate _updateFTPSettingsRequested; 
        
        private ArrayList _sportsList = new ArrayList();

     /// <summary>
     /// Set once at construction and sent with every heartbeat.
     /// </summary>
     private string _logInTime = string.Empty; 
        #endregion
        #region Methods
        public SportsManager(RequestUpdate RequestScoresUpdate, RequestUpdate RequestFTPUpdate)
        {
           _logInTime = GetTime(); 

            _updateScoresRequested = RequestScoresUpdate;
            _updateFTPSettingsRequested = RequestFTPUpdate;

            // The sports are loaded before the thread starts, so the polling loop only ever sees
            // the finished list.
            LoadSportsList();

            _sportsManagerThread = new Thread(CheckForUpdateRequest);
            _sportsManagerThread.IsBackground = true;
            // A background thread, so it does not keep the process alive after the foreground
            // threads end.
            _sportsManagerThread.Start();

        }

        private void CheckForUpdateRequest()
        {
            _running = true;

            bool scoresUpdate = false;
            bool ftpUpdate = false; 

            while (_running)
            {
                try
                {
                    lock (_updateScoresRequested)
                    {
                        if (_updateScoresRequested.RequestForUpdate)
                        {
                            // The flag is cleared inside the lock before the slow update runs. A
                            // request made during the update sets it again and triggers one more
                            // pass on a later loop.
                            _updateScoresRequested.RequestForUpdate = false;
                            scoresUpdate = true;
                        }
                        else
                        {
                            scoresUpdate = false;
                        }
                    }

                    if (scoresUpdate)
                    {
                        UpdateScores();
                        scoresUpdate = false;
                    }

                    lock (_updateFTPSettingsRequested)
                    {
                        if (_updateFTPSettingsRequested.RequestForUpdate)
                        {
                            _updateFTPSettingsRequested.RequestForUpdate = false;
                            ftpUpdate = true;
                        }
                        else
                        {
                            ftpUpdate = false;
                        }
                    }

                    if (ftpUpdate)
                    {
                        // The settings text is rebuilt from the current in-memory state on each
                        // request and written locally before the upload reads the file.
                        string appSettings = GetAllSettings();
                        OpSystem.WriteSettingsFile(_myBarName, appSettings);
                        MainWindow.UpdateStatus("Uploading your bar's settings to the web server."); 
                        FTPStuff.UploadSettings(_myBarName + ".data");
                        MainWindow.UpdateStatus(string.Empty); 
                    }

                }
                catch (Exception e)
                {
                    OpSystem.LogException(e);
                }

                // The polling interval: a request waits up to about 100 ms, plus any work already
                // running.
                Thread.Sleep(100);
            }
        }
       
        private void UpdateScores()
        {
            try
            {
                foreach (Sport someSports in _sportsList)
                {
                    MainWindow.UpdateStatus("Updating " + someSports.Description  + " scores."); 

                    // Sports update one after another on this thread. If one throws, the single
                    // catch skips the rest of the sports, the event and the heartbeat.
                    someSports.UpdateScores();
                }

                MainWindow.UpdateStatus(string.Empty);
                ScoresUpdated(); 

                // The heartbeat's settings slot is filled with the machine's address text from
                // GetIPAddress.
                Heartbeat(GetIPAddress()); 
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }
        }
      
        /// <summary>
        /// This order sets the order of the GetAllScores text, of the sport lines in the uploaded
        /// settings, and of AllSports. GetOneSport returns the first sport whose Description
        /// matches.
        /// </summary>
        private void LoadSportsList()
        {
            try
            {
                ChooseFavoritesWindow.DisplayExtrasType noExtras = ChooseFavoritesWindow.DisplayExtrasType.None;
                ChooseFavoritesWindow.DisplayExtrasType topInfo = ChooseFavoritesWindow.DisplayExtrasType.DisplayTop;


                _sportsList.Add(new CALREBEX.Sports.TeamSport(MLB, TeamNames.MLBConferences(), noExtras));
                _sportsList.Add(new CALREBEX.Sports.TeamSport(NFL, TeamNames.NFLConferences(), noExtras));
                _sportsList.Add(new CALREBEX.Sports.TeamSport(NcaaFootball, TeamNames.NCAAFootballConferences(), topInfo, NcaaFootballFormal));
                _sportsList.Add(new CALREBEX.Sports.TeamSport(CFL, TeamNames.CFLConferences(), noExtras, CFLFormal));
                _sportsList.Add(new CALREBEX.Sports.TeamSport(NBA, TeamNames.NBAConferences(), noExtras));
                _sportsList.Add(new CALREBEX.Sports.TeamSport(NcaaBasketball, TeamNames.NCAABasketballConferences(), topInfo, NcaaBasketballFormal));
                _sportsList.Add(new CALREBEX.Sports.TeamSport(NHL, TeamNames.NHLConferences(), noExtras));
                _sportsList.Add(new CALREBEX.Sports.TeamSport(NcaaHockey, TeamNames.NCAAHockeyConferences(), topInfo, NcaaHockeyFormal));

                _sportsList.Add(new CALREBEX.Sports.PGA());
                _sportsList.Add(new CALREBEX.Sports.Nascar());
            }
            catch (Exception e)
            {
                OpSystem.LogException(e); 
            }
        }

        /// <summary>
        /// Builds 'month/day/year h:mm:ss AM|PM' by hand, with no zero padding on month, day or
        /// hour. For example, 13:05:09 gives '1:05:09 PM', 0:07:03 gives '12:07:03 AM', and
        /// 12:00:00 stays '12:00:00 PM'.
        /// </summary>
        private string GetTime()
        {
            string returnStr = string.Empty; 

            try
            {
                System.DateTime now = System.DateTime.Now;
                string myMonth = now.Month.ToString();
                string myDay = now.Day.ToString();
                string myYear = now.Year.ToString();
                returnStr = myMonth + "/" + myDay + "/" + myYear;

                int myHour = now.Hour;
                int myMinute = now.Minute;
                int mySecond = now.Second;
                string myLabel = " AM";

                if (myHour > 11)
                {
                    if (myHour != 12)
                    {
                        myHour = myHour - 12;
                    }

                    myLabel = " PM";
                }

                if (myHour == 0)
                {
                    myHour = 12;
                }

                returnStr += " " + myHour.ToString();
                returnStr += ":" + (myMinute < 10 ? "0" + myMinute.ToString() : myMinute.ToString());
                returnStr += ":" + (mySecond < 10 ? "0" + mySecond.ToString() : mySecond.ToString());
                returnStr += myLabel;
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }

            return returnStr;
        }

        #region Settings Methods
        /// <summary>
        /// Joins lines with '\n' in this order: the main settings, then the COM and address blocks
        /// only when their mappings hold entries, then one line per sport in list order, then the
        /// fixed PBA and SPECIAL lines. MessageSettings is appended directly after the SPECIAL line
        /// with no newline of its own.
        /// </summary>
        private string GetAllSettings()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append(GeneralSettings.MainSettings);

                if (GeneralSettings.MultiComPortSourceMapping.Count > 0)
                {
                    sb.Append('\n' + GeneralSettings.ComSettings);
                }

                if (GeneralSettings.MultiAddressSourceMapping.Count > 0)
                {
                    sb.Append('\n' + GeneralSettings.AddressSettings);
                }

                foreach (Sport someSports in _sportsList)
                {
                    sb.Append('\n' + someSports.Settings);
                }

                sb.Append('\n' + "PBA|Y||N|0|||||" + '\n' + "SPECIAL|N||||||||");

                sb.Append(GeneralSettings.MessageSettings);
            }
            catch (Exception e)
            {
                OpSystem.LogException(e); 
            }

            return sb.ToString();
        }

        private void Heartbeat(string currentSettings)
        {
            try
            {
                // Takes the first three dot-separated parts of the product version. With fewer
                // parts the indexing throws, and the only result is a log entry.
                string[] verArray = System.Windows.Forms.Application.ProductVersion.Split('.');
               
                // The status text is built with HTML '<br>' line breaks.
                WebStuff.DoHeartbeat(_myBarName,
                "Version " + verArray[0] + "." + verArray[1] + "." + verArray[2] + "<br>"
                + "Login Time:  " + _logInTime + "<br>" 
                + "Last Update: " + GetTime() + "<br><br>"
                + currentSettings
                + "<br>Communication Type: " + GeneralSettings.CommunicationType.ToString()
                + "<br>CommPort: " + GeneralSettings.SingleComPort.ToString()
                + "<br>IP Address: " + GeneralSettings.IPAddress
                + "<br>Network Port: " + GeneralSettings.NetworkPort.ToString()
                + "<br>Current Server: " + GeneralSettings.BaseUrl 
                + "<br>Message Frequency: " + GeneralSettings.MessageFrequency.ToString()); 
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }

        }

        /// <summary>
        /// Lists every address the host name resolves to, one '&lt;br&gt;'-prefixed line each,
        /// between fixed header and footer lines. On a DNS failure the result is an empty string.
        /// </summary>
        private string GetIPAddress()
        {
            string ipAddress = string.Empty;

            try
            {
                IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
                string ipInfo = string.Empty;

                foreach (IPAddress ip in host.AddressList)
                {
                    ipInfo += "<br>IP Address. . . . . . . . . . . . : " + ip.ToString();
                }

                ipAddress = "<br>IP address: Windows IP Configuration<br>Ethernet adapter Wireless Network Connection:" +
                      "<br>Connection-specific DNS Suffix . : lv.cox.net" +
                      ipInfo +
                      "<br>Subnet Mask . . . . . . . . . . . : 0.0.0.0" +
                      "<br>Default Gateway . . . . . . . . . : 0.0.0.0";
                  
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }

            return ipAddress;
        }
      

        /// <summary>
        /// A linear search by Description that returns null when no sport matches; UpdateSettings
        /// relies on that null to send the line to the general settings.
        /// </summary>
        public Sport GetOneSport(string SportsName)
        {
            Sport returnSport = null;

            try
            {
                foreach (Sport mySports in _sportsList)
                {
                    if (mySports.Description == SportsName)
                    {
                        returnSport = mySports;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }

            return returnSport;
        }

        public void UpdateSettings()
        { 
            try
            {
                string settingsFile = WebStuff.GetBarSettings(_myBarName);

                // A missing settings file leaves all current settings and mappings untouched.
                if (settingsFile == WebStuff.SITE_NOT_FOUND)
                {
                    return;
                }

                string[] settingsArray = settingsFile.Split('\n');

                // Both mappings are cleared before parsing, so the downloaded lines rebuild them
                // from scratch instead of adding to the old entries.
                GeneralSettings.MultiAddressSourceMapping.Clear();
                GeneralSettings.MultiComPortSourceMapping.Clear();

                foreach (string oneSetting in settingsArray)
                {
                    if (oneSetting == string.Empty)
                        continue;

                    // Block 0 names the sport; the whole array of blocks, name included, goes to
                    // the chosen handler.
                    string[] settingBlocks =  oneSetting.Split('|'); 
                    string sportsName = settingBlocks[SETTING_OR_SPORTS_NAME_BLOCK];
                    Sport sportsType = this.GetOneSport(sportsName);

                    if (sportsType == null)
                    {
                       
                       CALREBEX.Settings.GeneralSettings.UpdateSettings(settingBlocks);
                    }
                    else
                    {

                         sportsType.UpdateSettings(settingBlocks);                       
                    }
                }
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }

        }
        #endregion
        #endregion
       
        #region Properties

        public string MyBarName
        {
            get
            {
                return _myBarName;
            }
            set
            {
                _myBarName = value;
            }
        }

        /// <summary>
        /// Concatenates the Scores text of the sports whose DisplayThisSport is set, in list order,
        /// with no separator added here.
        /// </summary>
        public string GetAllScores()
        {
            string allSports = string.Empty; 

            try
            {
                foreach (Sport someSports in _sportsList)
                {
                    if ( someSports.DisplayThisSport)
                    {
                        allSports += someSports.Scores;
                    }
                }
            }
            catch (Exception e)
            {
                OpSystem.LogException(e); 
            }

            return allSports;
        }

        /// <summary>
        /// Returns the live list itself, not a copy.
        /// </summary>
        public ICollection AllSports
        {
            get
            {
                return _sportsList; 
            }
        }

        /// <summary>
        /// Clearing _running lets the loop end on its own; Abort then stops the thread even if it
        /// is in the middle of an update or asleep.
        /// </summary>
        public void ShutDown()
        {
            _running = false;
            _sportsManagerThread.Abort(); 
        }
        #endregion
    }
}
