namespace CALREBEX.Sports {
	using System;
	using System.Windows.Forms;
	using System.Collections;
	using System.Xml;
	using CALREBEX.Settings;
	using CALREBEX.Web;

	/// <summary>
	/// Abstract class which all sports inherit from, contains methods to get lscores and parse them.
	/// </summary>
	public abstract class Sport : Constants {

		/// <summary>
		/// Positions of the fields in a settings line split on '|'. The Settings getter writes them
		/// back in this same order, so a renumbered entry breaks round-tripping.
		/// </summary>
		private enum Blocks {
			TITLE=0,
			SHOW_ODDS=1,
			UNUSED=2,
			SHOW_ALL=3,
			SHOW_TOP=4,
			FAVORITES=5,
		}

		#region Local variables

		private bool _showAllGames=false;
		private string _favoritesSetting = string.Empty;
		private Hashtable _favoritesTable = new Hashtable();
		protected int _showTopSetting = 0;

		protected ArrayList _scoresList = new ArrayList();
		protected string _scores = string.Empty;
		protected string _description = string.Empty;	// what this sport is called, such as "RHB" when displaying "Depth Chart - RHB"
		protected string _formalName = string.Empty;	// formal name, such as "Radio Hockey" for RHB, so the pop up box can show "foo isn't on the %_formalName% schedule
		protected string _extraTitleInfo = string.Empty;	// such as "Data provided by ESPN", which does not appear in the titlebar
		protected string _chooseFavoritesHeadline = string.Empty;	// Such as "Team Name", or "Player", "Driver", etc
		protected string _chooseFavoritesCaption = string.Empty;		// The caption at the top, such as "Which Hockey Team(s) Do You Want?"
		protected ChooseFavoritesWindow.DisplayExtrasType _extras = ChooseFavoritesWindow.DisplayExtrasType.None;
		private ChooseFavoritesWindow _chooseFavoritesWindow;
		protected bool _showOdds;
		#endregion

		public void UpdateSettings(string[] settingsLine) {
			// A line shorter than six blocks throws IndexOutOfRange partway through. The fields
			// already assigned keep their new values, and the later ones keep their old ones.
			try {
				_showOdds = (settingsLine[(int)Blocks.SHOW_ODDS] == "Y");
				// Ignore the next block, it is unused
				_showAllGames = (settingsLine[(int)Blocks.SHOW_ALL] == "Y");
				string showTopString = settingsLine[(int)Blocks.SHOW_TOP];
				// An empty block means "show top" is off (0). Any other non-numeric text makes
				// Convert throw, and the catch then leaves favourites unchanged from the previous
				// load.
				if (showTopString == string.Empty)
					this._showTopSetting = 0;
				else
					_showTopSetting = Convert.ToInt32(showTopString);

				_favoritesSetting = settingsLine[(int)Blocks.FAVORITES].Trim();
				SetFavorites(_favoritesSetting);
			}
			catch (Exception ex) {
				OpSystem.LogException(ex);
			}
		}
		
		public string Settings {
			get {
				// Output is "desc|Y|N||N|3|fav1:fav2:||||". Each favourite keeps a trailing ':';
				// SetFavorites skips the empty piece this leaves. Hashtable order is unspecified,
				// so favourites may come back in a different order.
				string settings = _description + '|' + BoolToYN(_showOdds) + '|' + string.Empty + '|' + BoolToYN(_showAllGames) + '|' + _showTopSetting.ToString() + '|';
				foreach (string favorite in _favoritesTable.Values) {
					settings +=  favorite + ":";
				}
				settings += "||||";
				return settings;
			}
		}

		public string Description {
			get { return _description;}
		}

		/// <summary>
		/// This method gets the latest scores and calls a sport specific, implemented method
		/// </summary>
		/// <returns></returns>
		public string UpdateScores() {
			// The reset happens before any fetch, so stale scores never survive a failed or
			// skipped update.
			_scores = string.Empty;
			_scoresList.Clear();
			string debug = _description + " Info:<br>";
			debug += "Displaying this sport: " + DisplayThisSport.ToString() + BREAK;
			debug += "Displaying all " + _description + " = " + ShowAllGames.ToString() + BREAK;
			debug += "Show top: " + _showTopSetting.ToString() + "<br><br>";
			string scores;
			try {
				if (DisplayThisSport) {
					scores = GetScores();
					// On a failed fetch the method returns before FormatScores, so Scores and
					// ScoresList stay empty from the reset above.
					if (scores == WebStuff.SITE_NOT_FOUND)
						return debug;
					string[] scoreArray = scores.Split('\n');
					FormatScores(scoreArray);
				}
			}
			catch (Exception ex) {
				OpSystem.LogException(ex);
			}
			return debug;
		}

		public string ChooseFavoritesCaption { 
			get { return _chooseFavoritesCaption;	}
		}

		public string ChooseFavoritesHeadline { 
			get { return _chooseFavoritesHeadline;}
		}

		/// <summary>
		/// This method is called from UpdateScores(), and calls out to a web helper class to grab the scores.
		/// It could also be overriden by derived classes, say to go to a specific web site.
		/// </summary>
		/// <returns></returns>
		public virtual string GetScores() {	
			return WebStuff.GetScores(_description);
		}

		/// <summary>
		/// Formatting is application dependant, the Sport derived class knows how to format scores, therefore ask it to do so here.
		/// </summary>
		/// <param name="scoreArray"></param>
		public abstract void FormatScores(string[] scoreArray);

		public abstract ArrayList GetAllScores();

		public bool DisplayThisSport {
			get {
				// A sport is fetched only when at least one display setting asks for games. With
				// all three off, UpdateScores skips the web call entirely.
				if (ShowAllGames || _favoritesTable.Count>0 || _showTopSetting > 0)
					return true;
				else
					return false;
			}
		}
	
		public bool ShowAllGames {
			set { _showAllGames = value;}
			get { return _showAllGames;}
		}

		public bool ShowOdds {
			set { _showOdds = value;}
			get { return _showOdds;}
		}

		public string Scores { get { return _scores;} }
		
		public ArrayList ScoresList { get { return _scoresList;} }
		
		/// <summary>
		/// The user's favorites for this sport
		/// </summary>
		public Hashtable FavoritesTable { 
			set { _favoritesTable = value; }
			get { return _favoritesTable;	}
		}

		public void SetFavorites(string favoritesString) {
			try {
				// The table is cleared even when the new string is empty, so an empty setting
				// removes every favourite.
				_favoritesTable.Clear();
				if (favoritesString.Length == 0)
					return;

				string[] favorites = favoritesString.Split(':');
				foreach (string favorite in favorites) {
					// Empty pieces come from "a::b" or a trailing ':'. A duplicate name makes
					// Hashtable.Add throw, and the catch then stops loading the names that follow
					// it.
					if (favorite != string.Empty)
						_favoritesTable.Add(favorite, favorite);
				}
			}
			catch (Exception ex) {
				OpSystem.LogException(ex);
			}
		
		}

		public int ShowTopSetting { 
			get { return _showTopSetting; }
			set { _showTopSetting = value; }
		}
		
		public void ShowFavoritesWindow(RequestUpdate updateSettingsOnWeb) {
			try {
				// Only one favourites window per sport is kept open. A closed or hidden one is
				// replaced, and an open one is just brought forward.
				if (_chooseFavoritesWindow == null || !_chooseFavoritesWindow.Visible) {
					_chooseFavoritesWindow = new ChooseFavoritesWindow(this, updateSettingsOnWeb);
					_chooseFavoritesWindow.Show();
				}
				_chooseFavoritesWindow.BringToFront();
			}
			catch (Exception ex) {
				OpSystem.LogException(ex);
			}
		}

		public string FormalName { 
			get { return _formalName;}
		}

		public string ExtraTitleInfo { 
			get { return _extraTitleInfo;}
		}

		public CALREBEX.Settings.ChooseFavoritesWindow.DisplayExtrasType ExtraInfo { 
			get { return _extras;} 
		}
	}

	internal abstract class IndividualSport : Sport {
		/// <summary>
		/// This method takes a sports line and pulls off the athlete name
		/// </summary>
		/// <param name="sportsLine"></param>
		/// <returns></returns>
		public virtual string GetAthleteName(string sportsLine) {
			try {
				// Drops everything before the first space. For "1 Jane Doe (USA)" this gives "
				// Jane Doe (USA)".
				int posName = sportsLine.IndexOf(" ");
				if (posName > -1)
					sportsLine = sportsLine.Substring(posName);
				int posESPN = sportsLine.IndexOf("(");
				// The leading space left by the previous step goes with the Trim below.
				if (posESPN > -1)
					sportsLine = sportsLine.Substring(0, posESPN);
			}
			catch (Exception ex) {
				OpSystem.LogException(ex);
			}
			return sportsLine.Trim();
		}			
	}
}
