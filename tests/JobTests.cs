/*
 * Drives the program end to end with xUnit, one test per job: most tests open a MainWindow, act on
 * its controls and assert on its private fields, tables and timers, which the statically imported
 * Get, Set and Call helpers reach by name. Results are read from files under Run and from a
 * BoardListener that receives what the board controls send, and tests that read such a file delete
 * it first. GeneralSettings is static and shared by every test, so the class sits in the "program"
 * collection, whose tests xUnit never runs in parallel, and tests set the settings they rely on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CALREBEX.Settings;
using CALREBEX.Sports;
using CALREBEX.Web;
using Xunit;
using static CALREBEX.Tests.StandIns;

namespace CALREBEX.Tests
{
    /// <summary>
    /// One test a job of ../shared/JOBS.md, through the program's own code. Jobs 7 to 13 run behind
    /// the licence check, so their tests call the code that runs after it.
    /// </summary>
    [Collection("program")]
    public class JobTests
    {
        /// <summary>
        /// Reads the first column of every row as a string; the grids' rows take the form
        /// "Status%text", such as "TitleBar%MLB". A first cell that is DBNull or not a string makes
        /// the cast throw InvalidCastException instead of returning null.
        /// </summary>
        static string[] Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => (string)row[0]).ToArray();
        }

        /// <summary>
        /// Points the program at the listener: network mode on loopback at the listener's port,
        /// with MultiAddressSourceMapping emptied so no address mapping left by an earlier test
        /// carries over. The settings are set before SetupComControls rebuilds _comControls so the
        /// rebuilt controls pick them up, and each one is then started so it can send.
        /// </summary>
        static void BoardsOnTheNetwork(MainWindow window, BoardListener board)
        {
            GeneralSettings.CommunicationType = GeneralSettings.CommunicationMode.Network;
            GeneralSettings.IPAddress = "127.0.0.1";
            GeneralSettings.NetworkPort = board.Port;
            GeneralSettings.MultiAddressSourceMapping.Clear();
            Call(window, "SetupComControls");
            Get<List<ComControl>>(window, "_comControls").ForEach(control => control.Start());
        }

        [Fact]
        public void Job01_Start_MainWindowOpensWithItsPartsAndTheAuthenticationCountdown()
        {
            MainWindow window = new MainWindow();
            try
            {
                window.Show();
                Label status = Get<Label>(window, "lblStatus");
                // The licence check fails on this machine (see Job02), so the status settles on
                // the retry countdown; seeing it shows that the start-up check has run.
                Assert.True(Until(() => status.Text.StartsWith("You were not authenticated. Authenticating again in ")), status.Text);
                // Only visible buttons carrying a Tag count as sport buttons; their order is the
                // window's Controls order, ten sports from NCAAH to MLB.
                string[] sports = window.Controls.OfType<Button>().Where(button => button.Visible && button.Tag != null).Select(button => (string)button.Tag).ToArray();
                Assert.Equal(new[] { "NCAAH", "NHL", "NCAAB", "NBA", "PGA", "CFL", "NCAAF", "NFL", "NASCAR", "MLB" }, sports);
                Assert.True(Get<DataGrid>(window, "gamesDisplayedGrid").Visible);
                string[] legend = { "Has Not Begun", "In Progress", "Finished", "To be played in the future", "Special Event" };
                Assert.All(legend, text => Assert.Contains(window.Controls.OfType<Label>(), label => label.Text == text));
                Assert.Equal(new[] { "File", "About" }, window.Menu.MenuItems.Cast<MenuItem>().Select(item => item.Text));
                Assert.True(Get<NotifyIcon>(window, "_trayIcon").Visible);
            }
            finally
            {
                // Closed in finally so a failed assertion still closes the window before the next
                // test opens its own.
                Close(window);
            }
        }

        [Fact]
        public void Job02_LicenceCheck_RefusesThisMachineAndRegistrationReportsFailure()
        {
            MainWindow window = new MainWindow();
            try
            {
                Label status = Get<Label>(window, "lblStatus");
                List<string> seen = new List<string>();
                // Subscribed before Show so every status text is recorded: the countdown can
                // replace the failure message before a poll of status.Text would see it, so the
                // test searches this history instead.
                status.TextChanged += (sender, e) => seen.Add(status.Text);
                window.Show();
                Assert.True(Until(() => Get<GroupBox>(window, "registerGroupBox").Visible && status.Text.Contains("Authenticating again in")));

                Button register = Get<Button>(window, "btnRegister");
                // With the bar name still empty, the click must not start a registration, so
                // _registering stays false.
                register.PerformClick();
                Assert.False(Get<bool>(window, "_registering"));

                TextBox barName = Get<TextBox>(window, "txtRegister");
                barName.Text = "Joes Bar";
                register.PerformClick();
                Assert.True(Until(() => seen.Contains("We could not register you")));
                // After the refusal the bar name box is emptied and _authenticated stays false.
                Assert.True(Until(() => barName.Text == string.Empty));
                Assert.False(Get<bool>(window, "_authenticated"));
            }
            finally
            {
                Close(window);
            }
        }

        [Fact]
        public void Job03_Favourites_OkSavesShowsTheGamesAndUploadsTheSettings()
        {
            MainWindow window = new MainWindow();
            try
            {
                window.Show();
                // Deleted so that the Until on Uploaded below can pass only on an upload made
                // during this test.
                File.Delete(Path.Combine(Run, "ftp", "public_html", ".data"));
                // Nulling _messagesList makes the uploaded messages the ten records with time 0
                // and no text that the EndsWith below expects, not texts set by earlier tests.
                Set(typeof(GeneralSettings), "_messagesList", null);
                Sport mlb = Get<SportsManager>(window, "_sportsManager").GetOneSport("MLB");
                window.Controls.OfType<Button>().First(button => (string)button.Tag == "MLB").PerformClick();
                ChooseFavoritesWindow favourites = Get<ChooseFavoritesWindow>(mlb, "_chooseFavoritesWindow");
                Assert.True(Until(() => Get<Label>(favourites, "lblLoading").Text == "Updated scores loaded"));
                // A row in the favourites window carries the month and the day without leading
                // zeros and the odds in parentheses; the main grid's row below drops both and
                // indents the game by four spaces.
                Assert.Equal("HasFinished%NYY 5 BOS 3 " + DateTime.Today.Month + "/" + DateTime.Today.Day + " F (NYY -150)",
                    Rows(Get<DataTable>(favourites, "dataTable"))[0]);

                TreeView tree = Get<TreeView>(favourites, "FavoritesTreeView");
                // One node per MLB division; the team nodes beneath them carry their abbreviation
                // as Tag, which is how the test finds the team to check.
                Assert.Equal(6, tree.Nodes.Count);
                tree.Nodes.Cast<TreeNode>().SelectMany(division => division.Nodes.Cast<TreeNode>()).First(team => (string)team.Tag == "NYY").Checked = true;
                Get<Button>(favourites, "btnOK").PerformClick();

                // The saved settings string holds the checked favourite followed by a colon among
                // its pipe-separated fields.
                Assert.Equal("MLB|N||N|0|NYY:||||", mlb.Settings);
                Assert.True(Until(() => Rows(Get<DataTable>(window, "dataTable")).Length == 2));
                Assert.Equal(new[] { "TitleBar%MLB", "HasFinished%    NYY 5 BOS 3 F" }, Rows(Get<DataTable>(window, "dataTable")));
                // The record is matched with a newline on each side, so it has to be a whole line
                // of the upload, not the start of a longer one.
                Assert.True(Until(() => Uploaded(".data").Contains("\nMLB|N||N|0|NYY:||||\n")));
                Assert.EndsWith("\nMessage1|0|||\nMessage2|0|||\nMessage3|0|||\nSunday|0|||\nMonday|0|||\nTuesday|0|||"
                    + "\nWednesday|0|||\nThursday|0|||\nFriday|0|||\nSaturday|0|||", Uploaded(".data"));

                // Scores that come back before the window is shown reach its table through this thread only.
                using (ChooseFavoritesWindow early = new ChooseFavoritesWindow(mlb, new RequestUpdate()))
                {
                    // Sleeping blocks this thread for a second, and the table is still empty
                    // afterwards, so no other thread wrote the scores into it; they appear only
                    // while Until runs on this thread.
                    Thread.Sleep(1000);
                    Assert.Empty(Rows(Get<DataTable>(early, "dataTable")));
                    Assert.True(Until(() => Rows(Get<DataTable>(early, "dataTable")).Length > 0));
                }
            }
            finally
            {
                Close(window);
            }
        }

        [Fact]
        public void Job04_Settings_OkSavesAndUploadsAndRestartsTheBoardControls()
        {
            using (BoardListener board = new BoardListener())
            {
                MainWindow window = new MainWindow();
                try
                {
                    window.Show();
                    File.Delete(Path.Combine(Run, "ftp", "public_html", ".data"));
                    Call(window, "Settings_Click", null, EventArgs.Empty);
                    SettingsWindow settings = Get<SettingsWindow>(window, "_settingsWindow");
                    // Chooses whichever colour differs from the current one, so finding it saved
                    // and uploaded shows the OK took effect.
                    string colour = GeneralSettings.Color == "Green" ? "Amber" : "Green";
                    Get<ComboBox>(settings, "cbbColor").Text = colour;
                    Get<RadioButton>(settings, "rdoNetwork").Checked = true;
                    Get<TextBox>(settings, "txtIPAddress").Text = "127.0.0.1";
                    Get<NumericUpDown>(settings, "numNetworkPort").Value = board.Port;
                    Get<TextBox>(settings, "txtBackupServer").Text = WebStandIn;
                    // The boards are driven only behind the licence check: passed, as a successful check sets it.
                    Assert.True(Until(() => Get<Label>(window, "lblStatus").Text.Contains("Authenticating again in")));
                    // Set only after the countdown appears, so the licence check has already
                    // failed once before the flag is forced.
                    Set(window, "_authenticated", true);
                    Get<Button>(settings, "btnOk").PerformClick();

                    Assert.Contains("<BackupServer>" + WebStandIn + "</BackupServer>", File.ReadAllText(OpSystem.RelativePath + "localSettings.config"));
                    Assert.True(Until(() => Uploaded(".data").StartsWith("General|")));
                    Assert.Contains("|" + colour + "|", Uploaded(".data").Split('\n')[0]);
                    // The General record ends with the communication type, a 1, the port and the
                    // address, each followed by a pipe.
                    Assert.EndsWith("|Network|1|" + board.Port + "|127.0.0.1|", Uploaded(".data").Split('\n')[0]);

                    // The controls rebuilt for the new colour are started: the next scores reach the board.
                    Sport nhl = Get<SportsManager>(window, "_sportsManager").GetOneSport("NHL");
                    nhl.ShowAllGames = true;
                    nhl.UpdateScores();
                    Call(window, "UpdateGrid");
                    Assert.True(Until(() => board.Text.Contains("BOS 3 TOR 2 F")));

                    // A settings file that cannot be written keeps the window open; the bar's settings still go up.
                    string config = OpSystem.RelativePath + "localSettings.config", saved = File.ReadAllText(config);
                    Call(window, "Settings_Click", null, EventArgs.Empty);
                    settings = Get<SettingsWindow>(window, "_settingsWindow");
                    File.Delete(Path.Combine(Run, "ftp", "public_html", ".data"));
                    // A directory with the settings file's name makes writing that file fail.
                    File.Delete(config);
                    Directory.CreateDirectory(config);
                    try
                    {
                        Get<Button>(settings, "btnOk").PerformClick();
                        Assert.True(settings.Visible);
                        Assert.True(Until(() => Uploaded(".data").StartsWith("General|")));
                    }
                    finally
                    {
                        // The directory has to go before the file can be written back to the same
                        // path.
                        Directory.Delete(config);
                        File.WriteAllText(config, saved);
                        settings.Close();
                    }
                }
                finally
                {
                    Close(window);
                }
            }
        }

        [Fact]
        public void Job05_Messages_OkKeepsTheMessagesAndUploadsThem()
        {
            MainWindow window = new MainWindow();
            try
            {
                window.Show();
                File.Delete(Path.Combine(Run, "ftp", "public_html", ".data"));
                // Stored values above the boxes' ranges open and are kept.
                GeneralSettings.MessageFrequency = 120;
                GeneralSettings.GetMessage(GeneralSettings.MESSAGE2).UpdateMessage("Wings", 900);
                Call(window, "Messages_Click", null, EventArgs.Empty);
                MessagesWindow messages = Get<MessagesWindow>(window, "_messagesWindow");
                Get<TextBox>(messages, "txtAnnouncement1").Text = "Happy hour" + Environment.NewLine + "4 to 7";
                Get<NumericUpDown>(messages, "numMessageTime1").Value = 20;
                Get<TextBox>(messages, "txtFriday").Text = "Live music";
                Get<NumericUpDown>(messages, "numMinutes").Value = 5;
                Get<Button>(messages, "btnOk").PerformClick();

                Assert.Equal(20, GeneralSettings.GetMessage(GeneralSettings.MESSAGE1).TimeDisplayed);
                Assert.Equal("Live music", GeneralSettings.GetMessage("Friday").Message);
                Assert.Equal(5, GeneralSettings.MessageFrequency);
                // The two-line announcement appears with only \r between its lines, leaving \n to
                // separate the upload's records.
                Assert.True(Until(() => Uploaded(".data").Contains("\nMessage1|20|Happy hour\r4 to 7||")));
                Assert.Contains("\nFriday|0|Live music||", Uploaded(".data"));
                Assert.Contains("\nMessage2|900|Wings||", Uploaded(".data"));
            }
            finally
            {
                Close(window);
            }
        }

        [Fact]
        public void Job06_AboutExitAndTrayMenu()
        {
            MainWindow window = new MainWindow();
            try
            {
                window.Show();
                // MenuItems[1] is About; the version is checked only as three dotted numbers.
                window.Menu.MenuItems[1].PerformClick();
                AboutWindow about = Application.OpenForms.OfType<AboutWindow>().Single();
                Assert.Matches(@"^Version: \d+\.\d+\.\d+$", Get<Label>(about, "lblVersion").Text);
                about.Close();

                ContextMenu tray = Get<NotifyIcon>(window, "_trayIcon").ContextMenu;
                Assert.Equal(new[] { "Configure", "-", "Exit" }, tray.MenuItems.Cast<MenuItem>().Select(item => item.Text));
                // Hidden first, so Configure is seen to make the window visible again.
                window.Visible = false;
                tray.MenuItems[0].PerformClick();
                Assert.True(window.Visible);

                window.Menu.MenuItems[0].MenuItems[0].PerformClick();
                // Exit may dispose the window or only hide it, and either passes.
                Assert.True(Until(() => window.IsDisposed || !window.Visible));
            }
            finally
            {
                Close(window);
            }
        }

        [Fact]
        public void Job07_BarSettings_AreDownloadedAndApplied()
        {
            SportsManager manager = new SportsManager(new RequestUpdate(), new RequestUpdate());
            try
            {
                // The bar name selects which bar's settings are downloaded.
                manager.MyBarName = "SampleBar";
                // Added beforehand so that finding only Destinations 2 and 3 afterwards shows the
                // download replaced the list instead of adding to it.
                GeneralSettings.MultiComPortSourceMapping.Add(new SportSourceMapping { Destination = 9 });
                manager.UpdateSettings();

                Assert.Equal(3, GeneralSettings.Speed);
                Assert.Equal(GeneralSettings.ShutdownOptions.ClearBoard, GeneralSettings.ActionAtShutdown);
                Assert.Equal(5, GeneralSettings.MessageFrequency);
                Assert.Equal(GeneralSettings.CommunicationMode.SingleSerial, GeneralSettings.CommunicationType);
                Assert.Equal(4001, GeneralSettings.NetworkPort);
                Assert.Equal(new[] { 2, 3 }, GeneralSettings.MultiComPortSourceMapping.Select(mapping => mapping.Destination));
                Assert.True(GeneralSettings.MultiComPortSourceMapping[1].NHLEnabled);
                // Sorted because enumerating the favourites Hashtable gives no set order.
                Assert.Equal(new[] { "CHC", "NYY" }, manager.GetOneSport("MLB").FavoritesTable.Keys.Cast<string>().OrderBy(team => team));
                Assert.True(manager.GetOneSport("MLB").ShowOdds);
                Assert.Equal(10, manager.GetOneSport("NCAAF").ShowTopSetting);
                Assert.Equal("Wings half price" + Environment.NewLine + "during every game", GeneralSettings.GetMessage(GeneralSettings.MESSAGE2).Message);
            }
            finally
            {
                // ShutDown in finally stops the manager even when an assertion fails.
                manager.ShutDown();
            }
        }

        [Fact]
        public void Job08_Scores_AreFetchedFilteredShownAndSentToTheBoards()
        {
            using (BoardListener board = new BoardListener())
            {
                MainWindow window = new MainWindow();
                try
                {
                    window.Show();
                    // Kept to check below that the update puts a new timer in _clock and stops
                    // this one.
                    System.Windows.Forms.Timer firstClock = Get<System.Windows.Forms.Timer>(window, "_clock");
                    GeneralSettings.DisplaySportBeforeScores = true;
                    GeneralSettings.SpacesBetweenScores = 0;
                    BoardsOnTheNetwork(window, board);
                    SportsManager manager = Get<SportsManager>(window, "_sportsManager");
                    // NFL games are limited to this favourite and NCAA football to the top-5
                    // setting, which gives one NFL row and two NCAA rows in the grid.
                    manager.GetOneSport("NFL").SetFavorites("KC");
                    manager.GetOneSport("NCAAF").ShowTopSetting = 5;

                    RequestUpdate scores = Get<RequestUpdate>(window, "_updateScoresRequest");
                    lock (scores)
                        scores.RequestForUpdate = true;

                    Assert.True(Until(() => Rows(Get<DataTable>(window, "dataTable")).Length > 0));
                    Assert.Equal(new[] { "TitleBar%NFL", "HasFinished%    KC 24 BUF 20 F", "TitleBar%NCAA Football",
                        "HasFinished%    #3 UGA 31 #9 BAMA 24 F", "InProgress%    #1 OSU 17 MICH 10 3rd 8:40" }, Rows(Get<DataTable>(window, "dataTable")));
                    // With DisplaySportBeforeScores on, each sport's "Update" line goes to the
                    // board before its scores, and lines are joined by \r\n.
                    Assert.True(Until(() => board.Text.Contains("NFL Update\r\nKC 24 BUF 20 F\r\nNCAA Football Update\r\n#3 UGA")));
                    // The clock that the update replaced is stopped.
                    Assert.True(Until(() => Get<System.Windows.Forms.Timer>(window, "_clock") != firstClock));
                    Assert.False(firstClock.Enabled);

                    // Controls rebuilt while the scores are being sent, as the daily check does, let the send finish.
                    Exception failed = null;
                    // The cast makes null the single argument, not a null argument array.
                    Thread send = new Thread(() => { try { Call(window, "SendScoresBackgroundThread", (object)null); } catch (Exception e) { failed = e; } });
                    // Holding the first control's _bufferTable lock blocks the send at that
                    // control; SetupComControls then replaces the controls while the send is still
                    // working through the old ones.
                    lock (Get<object>(Get<List<ComControl>>(window, "_comControls")[0], "_bufferTable"))
                    {
                        send.Start();
                        Assert.True(Until(() => send.ThreadState == ThreadState.WaitSleepJoin));
                        Call(window, "SetupComControls");
                    }
                    // Once the lock is released, the send must finish without throwing.
                    Assert.True(Until(() => !send.IsAlive));
                    Assert.Null(failed);
                }
                finally
                {
                    Close(window);
                }
            }
        }

        [Fact]
        public void Job09_BoardOutput_ClearsConfiguresAndSendsTheScoresAsVariables()
        {
            using (BoardListener board = new BoardListener())
            {
                GeneralSettings.CommunicationType = GeneralSettings.CommunicationMode.Network;
                GeneralSettings.Mode = "Compressed Rotate";
                GeneralSettings.Color = "Red";
                GeneralSettings.Speed = 1;
                // One board at Destination 10 with only NHL enabled, so the NBA score must not be
                // sent.
                ComControl control = new ComControl(new List<SportSourceMapping> { new SportSourceMapping { Destination = 10, NHLEnabled = true } }, "127.0.0.1", board.Port);
                control.Start();
                control.ClearBoard();
                control.AddScoreToBuffer("NHL", "BOS 3 TOR 2");
                control.AddScoreToBuffer("NBA", "BOS 112 NYK 104");
                control.LoadScoreValues();
                control.Stop();

                Assert.True(Until(() => board.Closed));
                string sent = board.Text;
                // Requiring layout > 0 rather than >= 0 means bytes, the clear, came before the
                // layout; the three frames must then appear in this order.
                int layout = sent.IndexOf("\u0001Z0A\u0002E$AAU00FDFFFEBAU00FDFFFEABL007D0000");
                int textFile = sent.IndexOf("\u0001Z0A\u0002AA\u001b0t\u001c1\u0015\u0010A\0");
                int scores = sent.IndexOf("\u0001Z0A\u0002GABOS 3 TOR 2\0");
                Assert.True(layout > 0 && textFile > layout && scores > textFile, sent);
                Assert.DoesNotContain("NYK", sent);
            }
        }

        [Fact]
        public void Job10_BarMessages_TheNextAnnouncementWithTodaysSpecialGoesToTheBoards()
        {
            using (BoardListener board = new BoardListener())
            {
                GeneralSettings.GetMessage(GeneralSettings.MESSAGE1).UpdateMessage("Happy hour", 20);
                // Message1 alone has both text and a time above 0, and GetNextBarMessage returns
                // it with today's special after \r\n and its 20 kept.
                GeneralSettings.GetMessage(GeneralSettings.MESSAGE2).UpdateMessage(string.Empty, 0);
                GeneralSettings.GetMessage(GeneralSettings.MESSAGE3).UpdateMessage("Wings", 0);
                GeneralSettings.GetMessage(DateTime.Now.DayOfWeek.ToString()).UpdateMessage("Trivia tonight");
                GeneralSettings.CommunicationType = GeneralSettings.CommunicationMode.Network;
                GeneralSettings.Mode = "Hold";

                Assert.True(GeneralSettings.BarMessageConfigured());
                BarMessage message = GeneralSettings.GetNextBarMessage();
                Assert.Equal("Happy hour\r\nTrivia tonight", message.Message);
                Assert.Equal(20, message.TimeDisplayed);

                ComControl control = new ComControl(new List<SportSourceMapping> { new SportSourceMapping { Destination = 1 }, new SportSourceMapping { Destination = 2 } }, "127.0.0.1", board.Port);
                control.Start();
                control.SendBarMessage(message.Message.ToCharArray());
                control.Stop();
                Assert.True(Until(() => board.Closed));
                // Each board keeps the message: it is the last thing sent to its address.
                foreach (string address in new[] { "\u0001Z01\u0002", "\u0001Z02\u0002" })
                    Assert.Equal(board.Text.LastIndexOf(address), board.Text.IndexOf(address + "AA\u001b0b\u001cC\u0015\u0010AHappy hour\r\nTrivia tonight\0"));
            }
        }

        [Fact]
        public void Job11_Heartbeat_IsSentAfterEachScoresUpdate()
        {
            string heartbeats = Path.Combine(Run, "heartbeats.txt");
            // Deleted so the Until below sees only a heartbeat sent during this test.
            File.Delete(heartbeats);
            RequestUpdate scores = new RequestUpdate();
            MainWindow.UpdateGridDelegate gridUpdated = () => { };
            // ScoresUpdated is static, so the handler is removed in finally to leave no subscriber
            // behind for later tests.
            SportsManager.ScoresUpdated += gridUpdated;
            SportsManager manager = new SportsManager(scores, new RequestUpdate());
            try
            {
                manager.MyBarName = "HeartbeatBar";
                GeneralSettings.BaseUrl = WebStandIn;
                lock (scores)
                    scores.RequestForUpdate = true;

                Assert.True(Until(() => File.Exists(heartbeats) && File.ReadAllText(heartbeats).Contains("\tHeartbeatBar\t")));
                string beat = File.ReadAllText(heartbeats);
                // The heartbeat is tab-separated with the bar name as a field, and its details are
                // joined by <br>.
                Assert.Matches(@"\tHeartbeatBar\tVersion \d+\.\d+\.\d+<br>Login Time:  \d+/\d+/\d+ ", beat);
                Assert.Contains("<br>Communication Type: ", beat);
                Assert.Contains("<br>Current Server: " + WebStandIn + "<br>Message Frequency: ", beat);
            }
            finally
            {
                manager.ShutDown();
                SportsManager.ScoresUpdated -= gridUpdated;
            }
        }

        [Fact]
        public void Job12_Update_DownloadsTheInstallerAndProgramThenClosingLaunchesTheInstaller()
        {
            string served = Path.Combine(Run, "ftp", "Garsatix", "Version");
            string[] local = typeof(MainWindow).Assembly.GetName().Version.ToString().Split('.');
            // Serves a major version one above this assembly's: a local major of N gives
            // "N+1.0.0", so the served version is newer.
            File.WriteAllText(Path.Combine(served, "CALREBEX_Version.txt"), (int.Parse(local[0]) + 1) + ".0.0");
            // The Installer program appends to installer-started.txt when started, so deleting it
            // first lets the Until below see only this launch.
            File.Delete(OpSystem.RelativePath + "installer-started.txt");
            MainWindow window = null;
            try
            {
                // An installer that cannot be downloaded leaves no file behind and no update.
                File.Move(Path.Combine(served, "Installer.exe"), Path.Combine(served, "Installer.held"));
                try
                {
                    Assert.False(WebStuff.CheckForUpdate());
                    Assert.False(File.Exists(OpSystem.RelativePath + "Installer.exe"));
                }
                finally
                {
                    File.Move(Path.Combine(served, "Installer.held"), Path.Combine(served, "Installer.exe"));
                }

                Assert.True(WebStuff.CheckForUpdate());
                Assert.Equal(File.ReadAllBytes(Path.Combine(served, "Installer.exe")), File.ReadAllBytes(OpSystem.RelativePath + "Installer.exe"));
                Assert.True(File.Exists(OpSystem.RelativePath + "MELDALIONew.exe"));

                window = new MainWindow();
                window.Show();
                // Set so that closing the window takes the path that starts the installer.
                Set(window, "_installNewVersion", true);
                window.Close();
                Assert.True(Until(() => File.Exists(OpSystem.RelativePath + "installer-started.txt")));
            }
            finally
            {
                // Removed so later tests are not served a newer version.
                File.Delete(Path.Combine(served, "CALREBEX_Version.txt"));
                if (window != null)
                    Close(window);
            }
        }

        /// <summary>
        /// Each case pairs a shutdown action with a regex for everything the board receives; the
        /// ClearBoard pattern escapes $, which would otherwise anchor the end, and DoNothing's ^$
        /// requires that nothing was sent.
        /// </summary>
        [Theory]
        [InlineData(GeneralSettings.ShutdownOptions.ClearBoard, "\u0001Z00\u0002E\\$AAU")]
        [InlineData(GeneralSettings.ShutdownOptions.DisplayClock, "^\0{20}\u0001Z00\u0002E \\d{4}\u0004\0{20}\u0001Z00\u0002AA\u001b0b\u001c1\u0013\u0004$")]
        [InlineData(GeneralSettings.ShutdownOptions.DoNothing, "^$")]
        public void Job13_Shutdown_ClearsShowsTheClockOrLeavesTheBoardsAndClosesThePorts(GeneralSettings.ShutdownOptions action, string sent)
        {
            using (BoardListener board = new BoardListener())
            {
                MainWindow window = new MainWindow();
                try
                {
                    window.Show();
                    BoardsOnTheNetwork(window, board);
                    GeneralSettings.ActionAtShutdown = action;
                    window.Close();

                    // Closing the window must close the ports, which the listener reports as
                    // Closed; only then is its text complete.
                    Assert.True(Until(() => board.Closed));
                    Assert.Matches(sent, board.Text);
                }
                finally
                {
                    Close(window);
                }
            }
        }
    }
}
