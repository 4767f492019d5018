/*
 * Holds the scoreboard's settings in static state and converts them to and from text lines.
 * MainSettings, ComSettings, AddressSettings and MessageSettings write '|'-separated lines.
 * UpdateSettings takes one such line, already split into fields, and routes it by its first field
 * to the general fields, to a sport-to-destination mapping list, or to one of the named bar
 * messages. Mode, color and speed names map to marquee codes through dictionaries built on first
 * use, and GetNextBarMessage rotates through the bar message list using a shared index.
 * GlobalSettings and LocalSettings are XML-deserialized once, from a web call and from a local
 * config file, and then cached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using CALREBEX.Web;

namespace CALREBEX.Settings
{
    /// <summary>
    /// Inherits from Constants, which supplies the sport codes used unqualified when mappings are
    /// written and decoded.
    /// </summary>
    public class GeneralSettings : Constants
    {
        #region ShutdownOptions enum
        /// <summary>
        /// Stored in settings text as the single letters SHUTDOWN_CLEAR, SHUTDOWN_CLOCK and
        /// SHUTDOWN_NOTHING.
        /// </summary>
        public enum ShutdownOptions
        {
            ClearBoard,
            DisplayClock,
            DoNothing
        };
        #endregion

        #region Blocks enum
        /// <summary>
        /// Positions of the fields in a General line. The order must match the order in which
        /// MainSettings writes them, because UpdateSettings indexes the split line by these values.
        /// The last four fields are read only when present, so shorter lines still load.
        /// </summary>
        private enum Blocks
        {
            TITLE,
            SPACES_BETWEEN,
            MODE,
            SPEED,
            COLOR,
            DISPLAY_SPORT,
            ZIP_CODE,
            SHUTDOWN,
            MESSAGE_FREQUENCY,
            CommunicationMode,
            SingleComPort,
            TcpPort,
            NetworkAddress
        };

        /// <summary>
        /// Member names are stored as text in the General line and read back with a case-sensitive
        /// Enum.Parse. An unknown or renamed name throws there, which ends parsing of that line.
        /// </summary>
        public enum CommunicationMode
        {
            SingleSerial,
            MultiSerial,
            Network
        }
        #endregion

        #region Message_Blocks enum
        /// <summary>
        /// Field positions in a bar message line as MessageSettings writes it: ID, display time,
        /// then text.
        /// </summary>
        private enum Message_Blocks
        {
            TITLE,
            TIME,
            MESSAGE
        }
        #endregion

        #region Constants
        private const string GENERAL_SETTING = "General";
        private const string COMM_SETTINGS = "CommSettings";
        private const string ADDRESS_SETTINGS = "AddressSettings";

        /// <summary>
        /// IDs of the three rotating bar messages; the seven weekday names serve as IDs for the day
        /// messages.
        /// </summary>
        public static readonly string MESSAGE1 = "Message1";
        public static readonly string MESSAGE2 = "Message2";
        public static readonly string MESSAGE3 = "Message3";

        /// <summary>
        /// Any other letter read from a General line falls back to DoNothing.
        /// </summary>
        public const string SHUTDOWN_CLOCK = "S";
        public const string SHUTDOWN_NOTHING = "N";
        public const string SHUTDOWN_CLEAR = "C";
        #endregion

        #region Variables
        private static int _spacesBetweenScores = 0;
        private static bool _displaySportBeforeScores = true;
        private static string _color = "Red";
        private static int _speed = 1;
        private static string _mode = "Compressed Rotate";
        private static string _zipcode = string.Empty;

        private static ShutdownOptions _actionAtShutdown = ShutdownOptions.DoNothing;
        private static int _messageFrequency = 0;
        /// <summary>
        /// Next slot, 0 to 2, that GetNextBarMessage will try; it is kept across calls so that
        /// successive calls rotate through the slots.
        /// </summary>
        private static int _currentBarMessageIndex = 0;

        /// <summary>
        /// Each table stays null until its Load method builds it on first use.
        /// </summary>
        private static Dictionary<string, string> _modeMappings = null;
        private static Dictionary<string, char> _speedMappings = null;
        private static Dictionary<string, string> _colorMappings = null;

        /// <summary>
        /// Holds the BarMessage entries; LoadMessages builds it on first use.
        /// </summary>
        private static ArrayList _messagesList = null;
        private static bool _bigBoardSettings = false;

        private static GlobalSettings _globalSettings;
        private static LocalSettings _localSettings;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the mapping lists before any line is parsed, since UpdateSettings only appends
        /// to them. SingleComPort starts at 1, the same value a General line falls back to when it
        /// lacks that field.
        /// </summary>
        static GeneralSettings()
        {
            MultiComPortSourceMapping = new List<SportSourceMapping>();
            MultiAddressSourceMapping = new List<SportSourceMapping>();
            BaseUrl = "users.provider.example/~scoreboard";
            SingleComPort = 1;
        }
        #endregion

        /// <summary>
        /// The first field picks the target: "General" sets the general fields, "CommSettings" and
        /// "AddressSettings" each append one mapping, and any other value is looked up as a bar
        /// message ID, with unknown IDs ignored. Any exception is logged and stops the rest of the
        /// line, so fields assigned before the failing one keep their new values.
        /// </summary>
        public static void UpdateSettings(string[] settingsSplit)
        {
            try
            {
                if (settingsSplit[(int)Blocks.TITLE] == GENERAL_SETTING)
                {
                    // Convert.ToInt16 throws on an empty or non-numeric field, and the outer catch
                    // then ends parsing here.
                    _spacesBetweenScores = Convert.ToInt16(settingsSplit[(int)Blocks.SPACES_BETWEEN]);
                    _displaySportBeforeScores = settingsSplit[(int)Blocks.DISPLAY_SPORT] == "Y";
                    // Color and Mode go through their properties, so a name that is not in the
                    // color or mode table leaves the previous value in place.
                    Color = settingsSplit[(int)Blocks.COLOR];
                    // Stored without a range check; SpeedForBoard expects a value from 1 to 5.
                    _speed = Convert.ToInt32(settingsSplit[(int)Blocks.SPEED]);
                    Mode = settingsSplit[(int)Blocks.MODE];
                    _zipcode = settingsSplit[(int)Blocks.ZIP_CODE];
                    switch (settingsSplit[(int)Blocks.SHUTDOWN])
                    {
                        case SHUTDOWN_CLEAR:
                            _actionAtShutdown = ShutdownOptions.ClearBoard;
                            break;
                        case SHUTDOWN_CLOCK:
                            _actionAtShutdown = ShutdownOptions.DisplayClock;
                            break;
                        default:
                            _actionAtShutdown = ShutdownOptions.DoNothing;
                            break;
                    }
                    _messageFrequency = Convert.ToInt32(settingsSplit[(int)Blocks.MESSAGE_FREQUENCY]);
                    // Each trailing field is read only when the line is long enough; otherwise the
                    // default is used. Example: a line with 10 fields has indexes up to 9, so
                    // CommunicationMode (9) is read, while SingleComPort, TcpPort and
                    // NetworkAddress fall back to 1, 1 and empty.
                    CommunicationType = settingsSplit.Length > (int)Blocks.CommunicationMode
                        ? (CommunicationMode)Enum.Parse(typeof(CommunicationMode), settingsSplit[(int)Blocks.CommunicationMode])
                        : CommunicationMode.SingleSerial;
                    SingleComPort = settingsSplit.Length > (int)Blocks.SingleComPort
                        ? int.Parse(settingsSplit[(int)Blocks.SingleComPort])
                        : 1;
                    NetworkPort = settingsSplit.Length > (int)Blocks.TcpPort
                        ? int.Parse(settingsSplit[(int)Blocks.TcpPort])
                        : 1;
                    IPAddress = settingsSplit.Length > (int)Blocks.NetworkAddress
                        ? settingsSplit[(int)Blocks.NetworkAddress]
                        : string.Empty;
                }
                else if (settingsSplit[(int)Blocks.TITLE] == COMM_SETTINGS)
                {
                    // Each such line appends another entry and nothing here clears the list, so
                    // applying the same lines twice adds their entries twice.
                    MultiComPortSourceMapping.Add(DecodeSportMapping(settingsSplit));
                }
                else if (settingsSplit[(int)Blocks.TITLE] == ADDRESS_SETTINGS)
                {
                    MultiAddressSourceMapping.Add(DecodeSportMapping(settingsSplit));
                }
                else
                {
                    // Message lines reuse position 0 for the ID. GetMessage returns null for any
                    // ID outside the ten known messages, so such lines are skipped.
                    BarMessage barMessage = GetMessage(settingsSplit[(int)Blocks.TITLE]);
                    if (barMessage != null)
                    {
                        // Errors within one message, such as a non-numeric time, are swallowed
                        // here and are not logged.
                        try
                        {
                            // An empty time field calls the overload that takes only the text.
                            if (settingsSplit[(int)Message_Blocks.TIME] != string.Empty)
                            {
                                // Stored text uses a lone '\r' for each line break, as
                                // MessageSettings writes it, so the breaks are turned back into
                                // Environment.NewLine here.
                                barMessage.UpdateMessage(settingsSplit[(int)Message_Blocks.MESSAGE].Replace("\r", Environment.NewLine),
                                    Convert.ToInt16(settingsSplit[(int)Message_Blocks.TIME]));
                            }
                            else
                            {
                                barMessage.UpdateMessage(settingsSplit[(int)Message_Blocks.MESSAGE].Replace("\r", Environment.NewLine));
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch(Exception e)
            {
                OpSystem.LogException(e);                
            }
        }

        /// <summary>
        /// Finds a bar message by an ordinal, case-sensitive linear search, loading the default
        /// list first if needed. It returns the first match, or null when nothing matches or the
        /// search throws.
        /// </summary>
        public static BarMessage GetMessage(string messageName)
        {
            BarMessage barMessage = null;
            try
            {
                if (_messagesList == null)
                {
                    LoadMessages();
                }
                foreach (BarMessage item in _messagesList)
                {
                    if (item.MessageID == messageName)
                    {
                        barMessage = item;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }
            return barMessage;
        }

        /// <summary>
        /// Builds an HTML fragment with one '&lt;br&gt;'-prefixed line per stored message giving
        /// the length of its text.
        /// </summary>
        public static string GetLoggingInfo()
        {
            System.Text.StringBuilder info = new System.Text.StringBuilder();
            try
            {
                info.Append("<br>Daily and Weekly specials");
                if (_messagesList == null)
                {
                    LoadMessages();
                }
                foreach (BarMessage item in _messagesList)
                {
                    info.Append("<br>Length of " + item.MessageID + ": " + item.Message.Length);
                }
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }
            return info.ToString();
        }

        /// <summary>
        /// Tries at most the three slots in rotation, starting at _currentBarMessageIndex. A slot
        /// counts only if its display time is positive. Today's day message is appended after a
        /// line break, or used alone when the slot's text is empty. The result carries the slot's
        /// time and a null ID. Returns null when no slot yields text, or on any error.
        /// </summary>
        public static BarMessage GetNextBarMessage()
        {
            try
            {
                // The weekday name, such as "Monday", is the ID of today's day message.
                string dayMessage = GetMessage(DateTime.Now.DayOfWeek.ToString()).Message;
                string message = string.Empty;
                int time = 0;
                for (int indx = 0; indx < 3; indx++)
                {
                    // Wraps the shared index back to slot 0 after slot 2.
                    if (_currentBarMessageIndex > 2)
                        _currentBarMessageIndex = 0;

                    switch (_currentBarMessageIndex)
                    {
                        case 0:
                            message = GetMessage(GeneralSettings.MESSAGE1).Message;
                            time = GetMessage(GeneralSettings.MESSAGE1).TimeDisplayed;
                            break;
                        case 1:
                            message = GetMessage(GeneralSettings.MESSAGE2).Message;
                            time = GetMessage(GeneralSettings.MESSAGE2).TimeDisplayed;
                            break;
                        case 2:
                            message = GetMessage(GeneralSettings.MESSAGE3).Message;
                            time = GetMessage(GeneralSettings.MESSAGE3).TimeDisplayed;
                            break;
                    }
                    // Example: slot 0 has time 0, slot 1 has "Happy hour" with time 10, and
                    // Monday's message is "Wings". Starting at index 0, slot 0 is skipped (index
                    // becomes 1), slot 1 yields "Happy hour\r\nWings" shown for 10, and the index
                    // is left at 2 for the next call.
                    if (time > 0)
                    {
                        if (message.Length > 0)
                        {
                            if (dayMessage.Length > 0)
                                message += "\r\n" + dayMessage;
                        }
                        else
                        {
                            message = dayMessage;
                        }
                        if (message.Length > 0)
                        {
                            // Advances before returning so the next call starts at the following
                            // slot.
                            _currentBarMessageIndex++;
                            return new BarMessage(null, message, time);
                        }
                    }
                    // A skipped slot also advances the index, so after three misses the next call
                    // begins at the same slot again.
                    _currentBarMessageIndex++;
                }
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }
            return null;
        }

        /// <summary>
        /// Reports whether GetNextBarMessage could return a message. Some slot must have a positive
        /// time, and then either a slot with both text and a positive time or a non-empty day
        /// message must exist. A day message alone does not count when all three times are zero,
        /// since GetNextBarMessage uses it only together with a timed slot.
        /// </summary>
        public static bool BarMessageConfigured()
        {
            bool isConfigured = false;
            if (GetMessage(GeneralSettings.MESSAGE1).TimeDisplayed > 0)
                isConfigured = true;
            else if (GetMessage(GeneralSettings.MESSAGE2).TimeDisplayed > 0)
                isConfigured = true;
            else if (GetMessage(GeneralSettings.MESSAGE3).TimeDisplayed > 0)
                isConfigured = true;

            // Now actually see if there is something to display
            if (isConfigured)
            {
                if (GetMessage(GeneralSettings.MESSAGE1).Message.Length > 0 && GetMessage(GeneralSettings.MESSAGE1).TimeDisplayed > 0)
                    return true;
                else if (GetMessage(GeneralSettings.MESSAGE2).Message.Length > 0 && GetMessage(GeneralSettings.MESSAGE2).TimeDisplayed > 0)
                    return true;
                else if (GetMessage(GeneralSettings.MESSAGE3).Message.Length > 0 && GetMessage(GeneralSettings.MESSAGE3).TimeDisplayed > 0)
                    return true;
                else
                {
                    string message = GetMessage(DateTime.Now.DayOfWeek.ToString()).Message;
                    if (message.Length > 0)
                        return true;
                }
            }
            return false;
        }

        #region Private Functions
        /// <summary>
        /// Loads a dictionary that maps modes to the code required to set them in the marquee
        /// </summary>
        private static void LoadModes()
        {
            // Mode names serve both as the choices listed through Modes and as the text saved in
            // the General line. The codes, one or two characters long, are what ModeForBoard
            // returns. Renaming a key stops saved lines that use the old name from setting the
            // mode, because the Mode setter ignores unknown names.
            try
            {
                _modeMappings = new Dictionary<string, string>();
                _modeMappings.Add("Rotate", "a");
                _modeMappings.Add("Hold", "b");
                _modeMappings.Add("Flash", "c");
                _modeMappings.Add("Roll Up", "e");
                _modeMappings.Add("Roll Down", "f");
                _modeMappings.Add("Roll Left", "g");
                _modeMappings.Add("Roll Right", "h");
                _modeMappings.Add("Wipe Up", "i");
                _modeMappings.Add("Wipe Down", "j");
                _modeMappings.Add("Wipe Left", "k");
                _modeMappings.Add("Wipe Right", "l");
                _modeMappings.Add("Scroll", "m");
                _modeMappings.Add("Automode", "o");
                _modeMappings.Add("Roll In", "p");
                _modeMappings.Add("Roll Out", "q");
                _modeMappings.Add("Wipe In", "r");
                _modeMappings.Add("Wipe Out", "s");
                _modeMappings.Add("Compressed Rotate", "t");
                _modeMappings.Add("Twinkle", "n0");
                _modeMappings.Add("Sparkle", "n1");
                _modeMappings.Add("Snow", "n2");
                _modeMappings.Add("Interlock", "n3");
                _modeMappings.Add("Switch", "n4");
                _modeMappings.Add("Slide", "n5");
                _modeMappings.Add("Spray", "n6");
                _modeMappings.Add("Starburst", "n7");
                _modeMappings.Add("Welcome", "n8");
                _modeMappings.Add("Slot Machine", "n9");
                _modeMappings.Add("News Flash", "nA");
                _modeMappings.Add("Trumpet Animation", "nB");
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }
        }

        /// <summary>
        /// Loads a dictionary that maps colors to the codes required to set them in the marquee
        /// </summary>
        private static void LoadColors()
        {
            try
            {
                // The default color "Red" is a key here, so ColorForBoard returns "1" until
                // another known color is set.
                _colorMappings = new Dictionary<string, string>();
                _colorMappings.Add("Red", "1");
                _colorMappings.Add("Green", "2");
                _colorMappings.Add("Amber", "3");
                _colorMappings.Add("Dim Red", "4");
                _colorMappings.Add("Dim Green", "5");
                _colorMappings.Add("Brown", "6");
                _colorMappings.Add("Orange", "7");
                _colorMappings.Add("Yellow", "8");
                _colorMappings.Add("Rainbow 1", "9");
                _colorMappings.Add("Rainbow 2", "A");
                _colorMappings.Add("Color Mix", "B");
                _colorMappings.Add("Autocolor", "C");
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }
        }

        /// <summary>
        /// Loads a dictionary that maps speeds to the codes required to set them in the marquee
        /// </summary>
        private static void LoadSpeeds()
        {
            try
            {
                // The keys for speeds 1 and 5 carry extra text, so SpeedForBoard handles those two
                // speeds without a lookup; speeds 2 to 4 are found by their digit.
                _speedMappings = new Dictionary<string, char>();
                _speedMappings.Add("1 (slowest)", (char)21);
                _speedMappings.Add("2", (char)22);
                _speedMappings.Add("3", (char)23);
                _speedMappings.Add("4", (char)24);
                _speedMappings.Add("5 (fastest)", (char)25);
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }
        }

        /// <summary>
        /// Creates ten slots with empty text and time 0: three rotating messages plus one per
        /// weekday, each keyed by its DayOfWeek name. Calling it again would replace the list and
        /// drop any loaded text.
        /// </summary>
        private static void LoadMessages()
        {
            try
            {
                _messagesList = new ArrayList();
                _messagesList.Add(new BarMessage(GeneralSettings.MESSAGE1, string.Empty, 0));
                _messagesList.Add(new BarMessage(GeneralSettings.MESSAGE2, string.Empty, 0));
                _messagesList.Add(new BarMessage(GeneralSettings.MESSAGE3, string.Empty, 0));
                _messagesList.Add(new BarMessage(DayOfWeek.Sunday.ToString(), string.Empty, 0));
                _messagesList.Add(new BarMessage(DayOfWeek.Monday.ToString(), string.Empty, 0));
                _messagesList.Add(new BarMessage(DayOfWeek.Tuesday.ToString(), string.Empty, 0));
                _messagesList.Add(new BarMessage(DayOfWeek.Wednesday.ToString(), string.Empty, 0));
                _messagesList.Add(new BarMessage(DayOfWeek.Thursday.ToString(), string.Empty, 0));
                _messagesList.Add(new BarMessage(DayOfWeek.Friday.ToString(), string.Empty, 0));
                _messagesList.Add(new BarMessage(DayOfWeek.Saturday.ToString(), string.Empty, 0));
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }
        }
        #endregion

        #region Public Properties
        public static int SpacesBetweenScores
        {
            get { return _spacesBetweenScores; }
            set { _spacesBetweenScores = value; }
        }

        public static bool DisplaySportBeforeScores
        {
            get { return _displaySportBeforeScores; }
            set { _displaySportBeforeScores = value; }
        }

        /// <summary>
        /// Only names in the color table are stored; any other name is ignored and the current
        /// color stays. The current value is therefore always a key, which ColorForBoard's lookup
        /// relies on.
        /// </summary>
        public static string Color
        {
            get { return _color; }
            set
            {
                if (_colorMappings == null)
                    LoadColors();

                if (_colorMappings.ContainsKey(value))
                    _color = value;
            }
        }

        /// <summary>
        /// The same rule applies as for Color: only names in the mode table are stored, and the
        /// default "Compressed Rotate" is one of them, so ModeForBoard's indexer finds the current
        /// value.
        /// </summary>
        public static string Mode
        {
            get { return _mode; }
            set
            {
                if (_modeMappings == null)
                    LoadModes();

                if (_modeMappings.ContainsKey(value))
                    _mode = value;
            }
        }

        public static int Speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        public static string ZipCode
        {
            get { return _zipcode; }
            set { _zipcode = value; }
        }


        public static int MessageFrequency
        {
            get { return _messageFrequency; }
            set { _messageFrequency = value; }
        }

        public static ShutdownOptions ActionAtShutdown
        {
            get { return _actionAtShutdown; }
            set { _actionAtShutdown = value; }
        }

        public static Dictionary<string, string>.KeyCollection Modes
        {
            get
            {
                if (_modeMappings == null)
                    LoadModes();
                return _modeMappings.Keys;
            }
        }

        /// <summary>
        /// Translates the current mode name into its marquee code; for example, the default
        /// "Compressed Rotate" gives "t".
        /// </summary>
        public static string ModeForBoard
        {
            get
            {
                if (_modeMappings == null)
                    LoadModes();
                return _modeMappings[Mode];
            }
        }

        public static Dictionary<string, string>.KeyCollection Colors
        {
            get
            {
                if (_colorMappings == null)
                    LoadColors();
                return _colorMappings.Keys;
            }
        }

        /// <summary>
        /// Translates the current color name into its code; for example, "Amber" gives "3".
        /// </summary>
        public static string ColorForBoard
        {
            get
            {
                if (_colorMappings == null)
                    LoadColors();
                return _colorMappings[Color];
            }
        }

        public static Dictionary<string, char>.KeyCollection Speeds
        {
            get
            {
                if (_speedMappings == null)
                    LoadSpeeds();
                return _speedMappings.Keys;
            }
        }

        /// <summary>
        /// Speeds 1 and 5 return their characters directly, and speeds 2 to 4 are looked up by
        /// their digit. Any other Speed has no key, so the indexer throws KeyNotFoundException.
        /// </summary>
        public static string SpeedForBoard
        {
            get
            {
                if (_speedMappings == null)
                    LoadSpeeds();
                switch (Speed)
                {
                    case 1:
                        return ((char)21).ToString();
                    case 5:
                        return ((char)25).ToString();
                }
                return _speedMappings[Speed.ToString()].ToString();
            }
        }

        /// <summary>
        /// Formats and returns the Settings string
        /// </summary>
        public static string MainSettings
        {
            // Writes the General line in the field order of the Blocks enum, with a trailing '|'
            // after the last field, so that UpdateSettings can read it back by position. Speed is
            // written as its number rather than as a speed table key. DisplaySportBeforeScores
            // goes through BoolToYN, and UpdateSettings treats only "Y" as true when reading it
            // back.
            get
            {
                string shutdownOption = string.Empty;
                // Each ShutdownOptions value maps to the letter that UpdateSettings turns back
                // into the same option.
                switch (_actionAtShutdown)
                {
                    case ShutdownOptions.ClearBoard:
                        shutdownOption = SHUTDOWN_CLEAR;
                        break;
                    case ShutdownOptions.DisplayClock:
                        shutdownOption = SHUTDOWN_CLOCK;
                        break;
                    case ShutdownOptions.DoNothing:
                        shutdownOption = SHUTDOWN_NOTHING;
                        break;
                }
                return GENERAL_SETTING + '|'
                    + SpacesBetweenScores.ToString() + '|'
                    + Mode + '|'
                    + Speed + '|'
                    + Color + '|'
                    + BoolToYN(DisplaySportBeforeScores) + '|'
                    + ZipCode + '|'
                    + shutdownOption + '|'
                    + MessageFrequency.ToString() + '|'
                    + CommunicationType.ToString() + '|'
                    + SingleComPort.ToString() + '|'
                    + NetworkPort.ToString() + '|'
                    + IPAddress + '|';
            }
        }

        public static string ComSettings
        {
            get
            {
                return MapSportSources(COMM_SETTINGS, MultiComPortSourceMapping);
            }
        }

        public static string AddressSettings
        {
            get
            {
                return MapSportSources(ADDRESS_SETTINGS, MultiAddressSourceMapping);
            }
        }

        /// <summary>
        /// Writes one line per mapping, separated by '\n' with none before the first: the category,
        /// the destination, then the code of each enabled sport, each followed by '|'. Example:
        /// destination 2 with only MLB and NHL enabled gives "CommSettings|2|" followed by the MLB
        /// code, '|', the NHL code and '|'. An empty list gives an empty string.
        /// </summary>
        private static string MapSportSources(string category, List<SportSourceMapping> sportMappings)
        {
            var mapper = new StringBuilder();
            var first = true;
            foreach (var mapping in sportMappings)
            {
                mapper.Append(first ? string.Empty : '\n'.ToString());
                mapper.Append($"{category}{'|'}{mapping.Destination}{'|'}");
                mapper.Append(mapping.MLBEnabled ? $"{MLB}{'|'}" : string.Empty);
                mapper.Append(mapping.NFLEnabled ? $"{NFL}{'|'}" : string.Empty);
                mapper.Append(mapping.NBAEnabled ? $"{NBA}{'|'}" : string.Empty);
                mapper.Append(mapping.NHLEnabled ? $"{NHL}{'|'}" : string.Empty);
                mapper.Append(mapping.NCAAFootballEnabled ? $"{NcaaFootball}{'|'}" : string.Empty);
                mapper.Append(mapping.NCAABasketballEnabled ? $"{NcaaBasketball}{'|'}" : string.Empty);
                mapper.Append(mapping.NCAAHockeyEnabled ? $"{NcaaHockey}{'|'}" : string.Empty);
                mapper.Append(mapping.PGAEnabled ? $"{PGA}{'|'}" : string.Empty);
                mapper.Append(mapping.NASCAREnabled ? $"{Nascar}{'|'}" : string.Empty);
                if (mapping.CFLEnabled)
                {
                    mapper.Append($"{CFL}{'|'}");
                }
                first = false;
            }
            return mapper.ToString();
        }

        /// <summary>
        /// Rebuilds a mapping by checking every field of the line, so sport codes may appear in any
        /// order. A field that matches no sport code but parses as an integer sets the destination,
        /// and the last such field wins. Other fields, such as the category title or an empty
        /// trailing field, are ignored. A line with no numeric field leaves the destination at 0.
        /// </summary>
        private static SportSourceMapping DecodeSportMapping(string[] inputLine)
        {
            var mapping = new SportSourceMapping();
            foreach (var input in inputLine)
            {
                switch (input)
                {
                    case MLB:
                        mapping.MLBEnabled = true;
                        break;
                    case NFL:
                        mapping.NFLEnabled = true;
                        break;
                    case NBA:
                        mapping.NBAEnabled = true;
                        break;
                    case NHL:
                        mapping.NHLEnabled = true;
                        break;
                    case NcaaFootball:
                        mapping.NCAAFootballEnabled = true;
                        break;
                    case NcaaBasketball:
                        mapping.NCAABasketballEnabled = true;
                        break;
                    case NcaaHockey:
                        mapping.NCAAHockeyEnabled = true;
                        break;
                    case PGA:
                        mapping.PGAEnabled = true;
                        break;
                    case Nascar:
                        mapping.NASCAREnabled = true;
                        break;
                    case CFL:
                        mapping.CFLEnabled = true;
                        break;
                    default:
                        // This is here as the com port setting - if we put another switch entry over
                        // the range of this the destination could vary
                        if (int.TryParse(input, out var destination))
                        {
                            mapping.Destination = destination;
                        }
                        break;
                }
            }

            return mapping;
        }

        /// <summary>
        /// Formats and returns the settings string for the bar messages
        /// </summary>
        public static string MessageSettings
        {
            // Writes every slot, including empty ones, as '\n' followed by ID|time|text||, so the
            // result starts with a newline. Line breaks in the text become a lone '\r' to keep
            // each message on one line, and UpdateSettings turns them back.
            get
            {
                System.Text.StringBuilder info = new System.Text.StringBuilder();
                if (_messagesList == null)
                {
                    LoadMessages();
                }
                foreach (BarMessage barMessage in _messagesList)
                {
                    info.Append('\n' + barMessage.MessageID + '|'
                            + barMessage.TimeDisplayed.ToString() + '|'
                            + barMessage.Message.Replace(Environment.NewLine, "\r") + "||");
                }
                return info.ToString();
            }
        }

        public static bool BigBoardSettings
        {
            get { return _bigBoardSettings; }
        }

        /// <summary>
        /// Multi Port configured scoreboards require sports segregated
        /// into unique ports.  This variable supports this functionality.
        /// </summary>
        public static List<SportSourceMapping> MultiComPortSourceMapping { get; set;}

        /// <summary>
        /// Multi Addressed boards require sports segregated into unique 
        /// addresses.  This var supports this.
        /// </summary>
        public static List<SportSourceMapping> MultiAddressSourceMapping { get; set;}

        /// <summary>
        /// Defaults to SingleSerial, the enum's first value, until a General line sets it.
        /// </summary>
        public static CommunicationMode CommunicationType { get; set; }

        /// <summary>
        /// In the event of a single communication port connection
        /// the serial port can be configured here.
        /// </summary>
        public static int SingleComPort { get; set; }

        /// <summary>
        /// In a multi-address scoreboard configuration the ipaddress can be
        /// configured here
        /// </summary>
        public static string IPAddress { get; set; }

        /// <summary>
        /// In a multi-address scoreboard configuration the network port monitored by
        /// the attached hardware can be configured here
        /// </summary>
        public static int NetworkPort { get; set; }

        /// <summary>
        /// Fetches the text on first access, encodes it as ASCII and XML-deserializes it. On any
        /// failure the error is logged and null is returned; because the field stays null, the next
        /// access tries again. Properties with initial values in GlobalSettings and FTPSettings
        /// keep those values when the XML omits their elements.
        /// </summary>
        public static GlobalSettings GlobalSettings
        {
            get
            {
                try
                {
                    if (_globalSettings == null)
                    {
                        var stream = new MemoryStream(Encoding.ASCII.GetBytes(WebStuff.GetGlobalSettings()));
                        var serializer = new XmlSerializer(typeof(GlobalSettings));
                        _globalSettings = serializer.Deserialize(stream) as GlobalSettings;
                        stream.Close();
                    }
                }
                catch (Exception e)
                {
                    OpSystem.LogException(e);
                }
                return _globalSettings;
            }
        }

        /// <summary>
        /// Reads localSettings.config from OpSystem.RelativePath on first access and caches the
        /// result. FileMode.OpenOrCreate creates an empty file when none exists, and an empty file
        /// yields a default LocalSettings. Unlike GlobalSettings, exceptions here, such as those
        /// from malformed XML, are not caught and reach the caller.
        /// </summary>
        public static LocalSettings LocalSettings
        {
            get
            {
                if (_localSettings == null)
                {
                    using (var stream = new FileStream($"{OpSystem.RelativePath}localSettings.config", FileMode.OpenOrCreate))
                    {
                        var serializer = new XmlSerializer(typeof(LocalSettings));
                        if (stream.Length == 0)
                            _localSettings = new LocalSettings();
                        else
                            _localSettings = serializer.Deserialize(stream) as LocalSettings;
                    }
                }
                return _localSettings;
            }
        }

        /// <summary>
        /// Builds a new single-entry list on each call, with every sport enabled and destination 0.
        /// </summary>
        public static List<SportSourceMapping> MapEverything
        {
            get
            {
                var mapping = new SportSourceMapping
                {
                    MLBEnabled = true,
                    NFLEnabled = true,
                    NBAEnabled = true,
                    NHLEnabled = true,
                    NCAAFootballEnabled = true,
                    NCAABasketballEnabled = true,
                    NCAAHockeyEnabled = true,
                    PGAEnabled = true,
                    NASCAREnabled = true,
                    CFLEnabled = true,
                    Destination = 0
                };
                return new List<SportSourceMapping>() { mapping };
            }
        }

        public static string BaseUrl { get; set; }

        #endregion
    }
}
