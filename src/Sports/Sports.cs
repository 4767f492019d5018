namespace CALREBEX.Sports {
	using System.Net.Sockets;
	using System.Windows.Forms;
	using System.Collections;
	using CALREBEX.Settings;

    /// <summary>
	/// A sport event, such as "Anaheim leads Florida 2-1"
	/// </summary>
    public class Event {
        /// <summary>
        /// The various statuses
        /// </summary>
        public enum GameStatus {
            /// <summary>
            /// the game hasn't started yet
            /// </summary>
            HasNotStarted,
            /// <summary>
            /// the game is in progress
            /// </summary>
            InProgress,
            /// <summary>
            /// the game has finished
            /// </summary>
            HasFinished,
            /// <summary>
            /// the game will start in the future
            /// </summary>
            Future,
            /// <summary>
            /// special events, such as "Playoffs are 5/25, Draft day is 6/15" etc.
            /// </summary>
            SpecialEvent,
            /// <summary>
            /// this is a title
            /// </summary>
            TitleBar,
        }

        /// <summary>
        /// Defaults apply only when fields are read before construction. The constructor always
        /// overwrites both.
        /// </summary>
        private string eventString = string.Empty;
        private GameStatus status = GameStatus.HasNotStarted;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="formatedEventString">The event string to set (e.g. "Game 1: Florida leads Anaheim 4-2")</param>
        /// <param name="gameStatus">This game's GameStatus</param>
        public Event(string formatedEventString, GameStatus gameStatus) {
            this.eventString = formatedEventString;
            this.status = gameStatus;
        }

        /// <summary>
        /// Game description string (e.g. "Game 7: Isles: 1  Sens: 2 3rd - 12:40")
        /// </summary>
        public string EventString {
            get { return this.eventString; }
        }

        /// <summary>
        /// This game's GameStatus
        /// </summary>
        public GameStatus Status {
            get { return this.status; }
        }
    }

    /// <summary>
    /// Pairs a conference name with a table of its teams. The table is stored as given, without
    /// being copied.
    /// </summary>
    internal class Conference {
        private string     _conferenceName  = string.Empty;
        private Hashtable  _conferenceTeams = null;

        public Conference(string conferenceName, Hashtable conferenceTeams) {
            _conferenceName = conferenceName;
            _conferenceTeams = conferenceTeams;
        }

        public string ConferenceName { get { return _conferenceName; } }
        public Hashtable ConferenceTeams { get { return _conferenceTeams; } }
    }
}
