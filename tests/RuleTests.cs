using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CALREBEX.ScoreBoard;
using CALREBEX.Settings;
using CALREBEX.Sports;
using CALREBEX.Sports.Team;
using CALREBEX.Web;
using Xunit;
using static CALREBEX.Tests.StandIns;

namespace CALREBEX.Tests
{
    /// <summary>The rules that the jobs rest on: settings lines, feeds, messages, board memory.</summary>
    [Collection("program")]
    public class RuleTests
    {
        /// <summary>
        /// Month and day with no leading zeros, such as 3/7, the date form the feed lines use;
        /// Tomorrow goes through AddDays so that a month end rolls over, for example 1/31 to 2/1.
        /// </summary>
        static readonly string Today = DateTime.Today.Month + "/" + DateTime.Today.Day;
        static readonly string Tomorrow = DateTime.Today.AddDays(1).Month + "/" + DateTime.Today.AddDays(1).Day;

        /// <summary>
        /// Pairs each event's computed status with the text it keeps, so one assertion checks both
        /// the classification and what is shown.
        /// </summary>
        static string[] Shown(Sport sport)
        {
            return sport.ScoresList.Cast<Event>().Select(ev => ev.Status + " " + ev.EventString).ToArray();
        }

        [Fact]
        public void GeneralLine_IsReadBackAsWrittenAndShorterLinesTakeTheDefaults()
        {
            // Every field is set away from its default so the written line proves each one is
            // serialised. DisplaySportBeforeScores false is written as N and DisplayClock as S.
            GeneralSettings.SpacesBetweenScores = 2;
            GeneralSettings.Mode = "Hold";
            GeneralSettings.Speed = 4;
            GeneralSettings.Color = "Amber";
            GeneralSettings.DisplaySportBeforeScores = false;
            GeneralSettings.ZipCode = "89101";
            GeneralSettings.ActionAtShutdown = GeneralSettings.ShutdownOptions.DisplayClock;
            GeneralSettings.MessageFrequency = 7;
            GeneralSettings.CommunicationType = GeneralSettings.CommunicationMode.MultiSerial;
            GeneralSettings.SingleComPort = 3;
            GeneralSettings.NetworkPort = 4001;
            GeneralSettings.IPAddress = "board.local";
            string line = GeneralSettings.MainSettings;
            Assert.Equal("General|2|Hold|4|Amber|N|89101|S|7|MultiSerial|3|4001|board.local|", line);

            // A line that differs in every field is read first, so that reading the original line
            // back must change every value to restore it exactly.
            GeneralSettings.UpdateSettings("General|0|Rotate|1|Green|Y||C|0|Network|1|1|x|".Split('|'));
            GeneralSettings.UpdateSettings(line.Split('|'));
            Assert.Equal(line, GeneralSettings.MainSettings);

            // A short line of nine fields with an unknown colour and shutdown letter. The colour
            // keeps its previous value, Amber. The shutdown option falls to N, and the missing
            // trailing fields take SingleSerial, 1, 1 and an empty address.
            GeneralSettings.UpdateSettings("General|0|Rotate|2|No Such Colour|Y||X|0".Split('|'));
            Assert.Equal("General|0|Rotate|2|Amber|Y||N|0|SingleSerial|1|1||", GeneralSettings.MainSettings);
        }

        [Theory]
        [InlineData(1, "\u0015")]
        [InlineData(3, "\u0017")]
        [InlineData(5, "\u0019")]
        public void BoardCodes_SpeedModeAndColour(int speed, string code)
        {
            // Across the three speeds the code rises by one for every step of speed: 1 gives
            // U+0015 and 5 gives U+0019. The mode and colour codes do not depend on speed.
            GeneralSettings.Speed = speed;
            GeneralSettings.Mode = "Compressed Rotate";
            GeneralSettings.Color = "Rainbow 2";
            Assert.Equal(code, GeneralSettings.SpeedForBoard);
            Assert.Equal("t", GeneralSettings.ModeForBoard);
            Assert.Equal("A", GeneralSettings.ColorForBoard);
        }

        [Fact]
        public void CommAndAddressLines_AreWrittenWithTheEnabledSportsAndReadBack()
        {
            // Each mapping becomes one line: the destination, then only the enabled sports, each
            // followed by a pipe. Lines are joined by \n with no newline at the end.
            GeneralSettings.MultiComPortSourceMapping = new List<SportSourceMapping>
            {
                new SportSourceMapping { Destination = 2, MLBEnabled = true, NFLEnabled = true, CFLEnabled = true },
                new SportSourceMapping { Destination = 3, NHLEnabled = true, PGAEnabled = true },
            };
            Assert.Equal("CommSettings|2|MLB|NFL|CFL|\nCommSettings|3|NHL|PGA|", GeneralSettings.ComSettings);

            // Cleared first so the address list holds only what the renamed lines read back, which
            // shows that comm and address lines share one format.
            GeneralSettings.MultiAddressSourceMapping.Clear();
            foreach (string line in GeneralSettings.ComSettings.Replace("CommSettings", "AddressSettings").Split('\n'))
                GeneralSettings.UpdateSettings(line.Split('|'));
            Assert.Equal("AddressSettings|2|MLB|NFL|CFL|\nAddressSettings|3|NHL|PGA|", GeneralSettings.AddressSettings);
        }

        [Fact]
        public void MessageLines_KeepLineBreaksAsCarriageReturnsAndAnEmptyTimeKeepsTheTime()
        {
            // A \r inside the message field becomes Environment.NewLine in the stored text and is
            // written back as \r. The leading \n in the check shows that Message3's line follows
            // another line.
            GeneralSettings.UpdateSettings("Message3|30|Two\rlines||".Split('|'));
            Assert.Equal("Two" + Environment.NewLine + "lines", GeneralSettings.GetMessage(GeneralSettings.MESSAGE3).Message);
            Assert.Contains("\nMessage3|30|Two\rlines||", GeneralSettings.MessageSettings);

            // An empty time field leaves the earlier 30 seconds in place while the text is still
            // replaced.
            GeneralSettings.UpdateSettings("Message3||Only text||".Split('|'));
            Assert.Equal(30, GeneralSettings.GetMessage(GeneralSettings.MESSAGE3).TimeDisplayed);
            Assert.Equal("Only text", GeneralSettings.GetMessage(GeneralSettings.MESSAGE3).Message);
        }

        [Fact]
        public void BarMessages_RotateSkippingUntimedSlotsAndCarryTodaysSpecial()
        {
            // Today's special is looked up by the day name, such as Monday.
            string today = DateTime.Now.DayOfWeek.ToString();
            GeneralSettings.GetMessage(GeneralSettings.MESSAGE1).UpdateMessage("One", 10);
            GeneralSettings.GetMessage(GeneralSettings.MESSAGE2).UpdateMessage(string.Empty, 5);
            GeneralSettings.GetMessage(GeneralSettings.MESSAGE3).UpdateMessage("Three", 0);
            GeneralSettings.GetMessage(today).UpdateMessage(string.Empty);
            // The rotation index is static and other tests move it, so it is reset through
            // reflection. Message2 has no text and no special to carry, and Message3 has no time,
            // so only "One" comes back.
            Set(typeof(GeneralSettings), "_currentBarMessageIndex", 0);
            Assert.Equal(new[] { "One", "One" }, new[] { GeneralSettings.GetNextBarMessage().Message, GeneralSettings.GetNextBarMessage().Message });

            // With a special set, slot one gets it appended after CRLF. Slot two's empty text
            // becomes the special alone, shown for slot two's 5 seconds. Untimed Message3 is
            // skipped, so the third call wraps back to slot one.
            GeneralSettings.GetMessage(today).UpdateMessage("Special");
            Set(typeof(GeneralSettings), "_currentBarMessageIndex", 0);
            BarMessage first = GeneralSettings.GetNextBarMessage(), second = GeneralSettings.GetNextBarMessage();
            Assert.Equal("One\r\nSpecial", first.Message);
            Assert.Equal("Special", second.Message);
            Assert.Equal(5, second.TimeDisplayed);
            Assert.Equal("One\r\nSpecial", GeneralSettings.GetNextBarMessage().Message);

            // With every slot at zero seconds nothing is configured and the rotation yields null.
            // A timed slot with empty text counts only while there is a special to show in it.
            GeneralSettings.GetMessage(GeneralSettings.MESSAGE1).UpdateMessage("One", 0);
            GeneralSettings.GetMessage(GeneralSettings.MESSAGE2).UpdateMessage(string.Empty, 0);
            Assert.False(GeneralSettings.BarMessageConfigured());
            Assert.Null(GeneralSettings.GetNextBarMessage());
            GeneralSettings.GetMessage(GeneralSettings.MESSAGE2).UpdateMessage(string.Empty, 5);
            Assert.True(GeneralSettings.BarMessageConfigured());
            GeneralSettings.GetMessage(today).UpdateMessage(string.Empty);
            Assert.False(GeneralSettings.BarMessageConfigured());
        }

        [Fact]
        public void SportLine_IsReadWrittenAndEmptyOrRepeatedFavouritesHandled()
        {
            // Fields in order: name, odds, an empty field, all games, top count, then favourites
            // each ending in a colon. The regex allows either order because the favourites table
            // does not fix one.
            TeamSport sport = new TeamSport("NHL", TeamNames.NHLConferences(), ChooseFavoritesWindow.DisplayExtrasType.None);
            sport.UpdateSettings("NHL|Y||N|4|BOS:TOR:||||".Split('|'));
            Assert.True(sport.ShowOdds);
            Assert.False(sport.ShowAllGames);
            Assert.Equal(4, sport.ShowTopSetting);
            Assert.Matches(@"^NHL\|Y\|\|N\|4\|(BOS:TOR:|TOR:BOS:)\|\|\|\|$", sport.Settings);

            // An empty top field is written as 0 and an empty favourites field clears the
            // favourites.
            sport.UpdateSettings("NHL|N||Y||||||".Split('|'));
            Assert.Equal("NHL|N||Y|0|||||", sport.Settings);
            Assert.True(sport.DisplayThisSport);

            // The repeated BOS is stored once, and the table ends with that single key.
            sport.SetFavorites("BOS:BOS:TOR");
            Assert.Equal(new[] { "BOS" }, sport.FavoritesTable.Keys.Cast<string>());

            // A line with only the odds field changes odds alone. All games, top count and
            // favourites keep their current values.
            sport.UpdateSettings("NHL|Y".Split('|'));
            Assert.Equal("NHL|Y||Y|0|BOS:||||", sport.Settings);
        }

        [Fact]
        public void TeamFeed_StatusesFromTheLine()
        {
            // Lines are chosen as follows: F gives HasFinished with its odds dropped, and a period
            // with a clock gives InProgress. Today's date with an EST time gives HasNotStarted,
            // with the date removed and the time converted. Tomorrow's date and TBA give Future.
            // The empty line adds no event.
            TeamSport nfl = new TeamSport("NFL", TeamNames.NFLConferences(), ChooseFavoritesWindow.DisplayExtrasType.None);
            nfl.ShowAllGames = true;
            nfl.FormatScores(new[] { "KC 24 BUF 20 " + Today + " F (KC -2.5)", "PHI 14 DAL 10 " + Today + " 3rd 4:12",
                "GB at CHI " + Today + " 8:20 EST (GB -3 o/u 44.5)", "SF at SEA " + Tomorrow + " 4:25 EST", "LAR at ARI TBA", string.Empty });
            Assert.Equal(new[] { "HasFinished KC 24 BUF 20 F", "InProgress PHI 14 DAL 10 3rd 4:12",
                "HasNotStarted GB at CHI " + OpSystem.ConvertToLocalTimeZone("8:20"),
                "Future SF at SEA " + Tomorrow + " " + OpSystem.ConvertToLocalTimeZone("4:25"), "Future LAR at ARI TBA" }, Shown(nfl));
        }

        [Fact]
        public void TeamFeed_FavouritesTopRankedAndOdds()
        {
            // With a top limit of 5, the game with #3 is shown and the one with only #12 is not.
            // UNC is shown as a favourite but UNCW is not, so favourites match the whole
            // abbreviation. Odds stay because ShowOdds is set, and Scores joins the lines with \n.
            TeamSport ncaa = new TeamSport("NCAAF", TeamNames.NCAAFootballConferences(), ChooseFavoritesWindow.DisplayExtrasType.DisplayTop, "NCAA Football");
            ncaa.SetFavorites("UNC");
            ncaa.ShowTopSetting = 5;
            ncaa.ShowOdds = true;
            ncaa.FormatScores(new[] { "#3 UGA 31 #9 BAMA 24 F (UGA -4)", "#12 TEX at OU 7:30 (TEX -6.5)", "UNC at DUKE 12:00 (DUKE -7)", "UNCW at ECU 1:00" });
            Assert.Equal("#3 UGA 31 #9 BAMA 24 F (UGA -4)\nUNC at DUKE 12:00 (DUKE -7)", ncaa.Scores);
        }

        [Fact]
        public void GolfFeed_PlacesWithTiesTeeTimesAndHoles()
        {
            // The first line is the tournament title. With top 2, both players tied at T2 count as
            // second, and place 4 is shown only because it is a favourite. A hole count in
            // brackets gives InProgress, F gives HasFinished, and a tee time gives HasNotStarted
            // once converted.
            PGA pga = new PGA();
            pga.ShowTopSetting = 2;
            pga.SetFavorites("Drew Hollis");
            pga.FormatScores(new[] { "The Sample Classic", "1 Avery Stone (15) -14", "T2 Blake Rivers (F) -11", "T2 Casey Fields (12) -11",
                "4 Drew Hollis (1:40) -9", "5 Emery Lane (E) -8", "6 Finn Rowe (27) -7", "7 Gray Moss -6" });
            Assert.Equal("PGA - The Sample Classic", pga.FormalName);
            Assert.Equal(new[] { "InProgress 1 Avery Stone (15) -14", "HasFinished T2 Blake Rivers (F) -11", "InProgress T2 Casey Fields (12) -11",
                "HasNotStarted 4 Drew Hollis (" + OpSystem.ConvertToLocalTimeZone("1:40") + ") -9" }, Shown(pga));
            // The place, the bracketed part and the score are stripped, leaving the name.
            Assert.Equal("Blake Rivers", pga.GetAthleteName("T2 Blake Rivers (F) -11"));

            // Emptied so that only the second feed's events are checked. ShowAllGames lifts the
            // top limit. Here (E) reads as in progress, (27) as finished, and a line with no
            // brackets as not started.
            pga.ScoresList.Clear();
            pga.ShowAllGames = true;
            pga.FormatScores(new[] { "Title", "5 Emery Lane (E) -8", "6 Finn Rowe (27) -7", "7 Gray Moss -6" });
            Assert.Equal(new[] { "InProgress 5 Emery Lane (E) -8", "HasFinished 6 Finn Rowe (27) -7", "HasNotStarted 7 Gray Moss -6" }, Shown(pga));
        }

        [Theory]
        [InlineData("Sample 400 0 of 267", "HasNotStarted")]
        [InlineData("Sample 400 120 of 267", "InProgress")]
        [InlineData("Sample 400 267 of 267", "HasFinished")]
        public void RaceFeed_LapsGiveTheStatusAndPlacesOrFavouritesTheLines(string title, string status)
        {
            // Every line takes the status from the laps in the title: none run, some or all. Top 2
            // plus the favourite in fourth drops only third place. The text after the 11
            // characters of "Sample 400 " becomes the extra title, for example "120 of 267 laps
            // completed".
            Nascar race = new Nascar();
            race.ShowTopSetting = 2;
            race.SetFavorites("Sam Pitman");
            race.FormatScores(new[] { title, "1 Alex Racer (24)", "2 Jordan Speedman (11)", "3 Riley Turner (9)", "4 Sam Pitman (5)" });
            Assert.Equal("NASCAR - Sample 400", race.FormalName);
            Assert.Equal(title.Substring(11) + " laps completed", race.ExtraTitleInfo);
            Assert.Equal(new[] { status + " 1 Alex Racer (24)", status + " 2 Jordan Speedman (11)", status + " 4 Sam Pitman (5)" }, Shown(race));
        }

        [Fact]
        public void EasternTimes_AreShiftedToTheLocalZoneOnATwelveHourClock()
        {
            // The expected shift comes from the first letter of the standard zone name, Eastern 0
            // down to Pacific -3, and any other zone expects no shift.
            string zone = TimeZone.CurrentTimeZone.StandardName.ToUpper();
            int shift = zone.StartsWith("E") ? 0 : zone.StartsWith("C") ? -1 : zone.StartsWith("M") ? -2 : zone.StartsWith("P") ? -3 : 0;
            // Adding 24 before the modulo keeps negative hours positive, and 0 maps to 12. For a
            // Pacific zone, 1:05 becomes -2, then 22 % 12 = 10, giving 10:05.
            Func<int, string> hour = h => ((h + 24) % 12 == 0 ? 12 : (h + 24) % 12).ToString();
            // The time is taken out of surrounding text and converted from 24 hours, so 19:30 in
            // an Eastern zone gives 7:30. Text that is not a time comes back unchanged.
            Assert.Equal(hour(19 + shift) + ":30", OpSystem.ConvertToLocalTimeZone("Post 19:30 EST"));
            Assert.Equal(hour(1 + shift) + ":05", OpSystem.ConvertToLocalTimeZone("1:05"));
            Assert.Equal(hour(12 + shift) + ":00", OpSystem.ConvertToLocalTimeZone("12:00"));
            Assert.Equal("ab:cd", OpSystem.ConvertToLocalTimeZone("ab:cd"));
        }

        [Fact]
        public void BoardMemory_FillsTwentySlotsOf120AndSplitsTheAdvert()
        {
            // Each slot keeps 120 characters followed by five \0, and the 121st character starts
            // the next slot.
            Memory memory = new Memory();
            foreach (char c in new string('x', 120) + "yz")
                memory.AddMemoryValue(c);
            Assert.Equal(new string('x', 120) + new string('\0', 5), new string(memory.MemoryContents[0].MemoryValue));
            Assert.StartsWith("yz\0", new string(memory.MemoryContents[1].MemoryValue));

            memory.ClearMemory();
            // 20 slots of 120 hold 2400 characters, so the 50 extra are dropped, and the last slot
            // is named T.
            foreach (char c in new string('w', 20 * 120 + 50))
                memory.AddMemoryValue(c);
            Assert.Equal(20 * 120, memory.MemoryContents.Sum(spot => spot.MemoryValue.Count(c => c == 'w')));
            Assert.Equal("T", memory.MemoryContents.Last().MemoryName);

            // The advert is split across the first two slots with position 120 left as \0. After
            // that, further characters are not stored.
            memory.LoadAdString();
            string advert = new string(memory.MemoryContents[0].MemoryValue) + new string(memory.MemoryContents[1].MemoryValue);
            Assert.StartsWith("Interested in ordering", advert);
            Assert.Equal('\0', memory.MemoryContents[0].MemoryValue[120]);
            memory.AddMemoryValue('q');
            Assert.DoesNotContain('q', memory.MemoryContents.SelectMany(spot => spot.MemoryValue));

            MemorySpot spotA = new MemorySpot("A");
            // Ten characters do not fill a slot.
            spotA.AddValue(new char[10]);
            Assert.False(spotA.MemoryFull);
        }

        [Fact]
        public void Boards_OnMultipleSerialLinesAreAddressed00()
        {
            using (BoardListener board = new BoardListener())
            {
                GeneralSettings.CommunicationType = GeneralSettings.CommunicationMode.MultiSerial;
                // The mapping's destination is 10, yet under MultiSerial the frame is addressed
                // 00. Stop closes the connection, and waiting for that ensures every byte has
                // arrived before matching the padding, clock frame and four digits.
                ComControl control = new ComControl(new List<SportSourceMapping> { new SportSourceMapping { Destination = 10 } }, "127.0.0.1", board.Port);
                control.Start();
                control.ShowClock();
                control.Stop();
                Assert.True(Until(() => board.Closed));
                Assert.Matches("^\0{20}\u0001Z00\u0002E \\d{4}\u0004", board.Text);
            }
        }

        [Fact]
        public void Boards_RebuiltBySettingsBeforeTheLicenceCheckHasPassedAreSentNothing()
        {
            using (BoardListener board = new BoardListener())
            {
                // The window is shown and then rebuilt for the network board at the listener's
                // port. An NHL update and a grid refresh are forced through reflection, and for
                // two seconds the board must receive nothing. Its text is passed as the failure
                // message to show what was sent.
                MainWindow window = new MainWindow();
                try
                {
                    window.Show();
                    GeneralSettings.CommunicationType = GeneralSettings.CommunicationMode.Network;
                    GeneralSettings.IPAddress = "127.0.0.1";
                    GeneralSettings.NetworkPort = board.Port;
                    window.UpdateVisibleSettings();
                    Sport nhl = Get<SportsManager>(window, "_sportsManager").GetOneSport("NHL");
                    nhl.ShowAllGames = true;
                    nhl.UpdateScores();
                    Call(window, "UpdateGrid");
                    Assert.False(Until(() => board.Text.Length > 0, 2), board.Text);
                }
                finally
                {
                    // Close also drops the static event handlers, so later score updates in other
                    // tests do not reach this window.
                    Close(window);
                }
            }
        }

        [Fact]
        public void SportsList_HoldsEveryLeagueWithItsConferencesAndTeams()
        {
            // Each team league is recorded as conferences/teams, for example NFL 8/32, in
            // AllSports order. Every team abbreviation must be uppercase letters only, and
            // ShutDown runs even when an assertion fails.
            SportsManager manager = new SportsManager(new RequestUpdate(), new RequestUpdate());
            try
            {
                List<string> leagues = new List<string>();
                foreach (Sport sport in manager.AllSports)
                {
                    TeamSport team = sport as TeamSport;
                    leagues.Add(sport.Description + (team == null ? string.Empty : " " + team.TeamConferences.Count + "/"
                        + team.TeamConferences.Cast<Conference>().Sum(conference => conference.ConferenceTeams.Count)));
                    if (team != null)
                        Assert.All(team.TeamConferences.Cast<Conference>().SelectMany(conference => conference.ConferenceTeams.Keys.Cast<string>()),
                            abbreviation => Assert.Matches(@"^[A-Z]+$", abbreviation));
                }
                Assert.Equal(new[] { "MLB 6/30", "NFL 8/32", "NCAAF 4/67", "CFL 2/9", "NBA 6/30", "NCAAB 5/79", "NHL 4/32", "NCAAH 7/64", "PGA", "NASCAR" }, leagues);
            }
            finally
            {
                manager.ShutDown();
            }
        }

        [Theory]
        [InlineData(1, 0, 0, true)]
        [InlineData(0, 1, 0, true)]
        [InlineData(0, 0, 1, true)]
        [InlineData(0, 0, 0, false)]
        [InlineData(-1, 9, 9, false)]
        public void UpdateCheck_ComparesMajorThenMinorThenRevision(int major, int minor, int revision, bool newer)
        {
            Version local = typeof(MainWindow).Assembly.GetName().Version;
            string versionFile = Path.Combine(Run, "ftp", "Garsatix", "Version", "CALREBEX_Version.txt");
            File.WriteAllText(versionFile, (local.Major + major) + "." + (local.Minor + minor) + "." + (local.Build + revision));
            try
            {
                Assert.Equal(newer, WebStuff.CheckForUpdate());
            }
            finally
            {
                // Deleted so that the next case, or a later test, does not see this version.
                File.Delete(versionFile);
            }
        }
    }
}
