/*
 * Turns scraped score lines for one team sport into Event objects with a game status. GetAllScores
 * fetches the sport's lines through WebStuff.GetScores and keeps every line. FormatScores takes
 * lines that were already fetched and keeps only those that match the favorites or top-ranking
 * filters. It adds each kept line to the newline-joined _scores text and to _scoresList. Both
 * methods rely on DetermineGameStatus, which reads dates, times and status markers from a line and
 * may rewrite that line through its ref argument.
 */
using System;
using System.Collections;
using System.Web;
using CALREBEX.Web;
using CALREBEX.Settings;
namespace CALREBEX.Sports
{
	public class TeamSport : Sport
	{
		/// <summary>
		/// These markers are searched for after date handling: " at " marks a game not yet started,
		/// and " F " marks a finished one. The surrounding spaces keep them from matching inside
		/// words.
		/// </summary>
		private const string HASNT_STARTED_INDICATOR = " at ";
		private const string IS_FINISHED_INDICATOR = " F ";


		/// <summary>
		/// Holds the conference list given to the constructor; TeamConferences returns it
		/// unchanged.
		/// </summary>
		private ArrayList _teamConferences = null;

		/// <summary>
		/// Uses the description both as the key for fetching scores and as the name shown in the
		/// favorites window captions.
		/// </summary>
		public TeamSport(string sportDescription,ArrayList teamConferences, ChooseFavoritesWindow.DisplayExtrasType extras)
		{
			_description = sportDescription;
            _formalName = sportDescription;
			_chooseFavoritesCaption = "Today's " + _formalName + " Games";
			_chooseFavoritesHeadline = "Your Favorite " + _formalName + " Teams";
			_teamConferences = teamConferences;
			_extras = extras;
		}

		/// <summary>
		/// Works like the other constructor but lets the display name differ from the description,
		/// which still names the scores file that GetAllScores fetches.
		/// </summary>
		public TeamSport(string sportDescription,ArrayList teamConferences, ChooseFavoritesWindow.DisplayExtrasType extras, string formalDescription)
		{
			_description = sportDescription;
            _formalName = formalDescription;
			_chooseFavoritesCaption = "Today's " + _formalName + " Games";
			_chooseFavoritesHeadline = "Your Favorite " + _formalName + " Teams";
			_teamConferences = teamConferences;
			_extras = extras;
		}

		public override void FormatScores(string[] scoreArray)
		{
			try
			{
				string game = string.Empty;
				bool addToScores = false;
				foreach(string scrapedItem in scoreArray)
				{
					if(scrapedItem == string.Empty)
					{
						continue;
					}

					string score = scrapedItem;
					addToScores = false;
					// Passing removeDate as true strips a date token that is today or already
					// past, so it is not shown.
					Event.GameStatus status = DetermineGameStatus(true,ref score);

					string odds = string.Empty;
					// Everything from the first "(" onward is kept as odds; the game text ends one
					// character earlier, which drops the space before it.
					int ptr = score.IndexOf("(");
					if (ptr > -1)
					{
						odds = score.Substring(ptr).Trim();
						game = score.Substring(0,ptr-1).Trim();
					}
					else
					{
						game = score.Trim();
					}

					if (ShowAllGames)
					{
						addToScores = true;
					}
					else
					{
						// Any single token can select the line: either a "#N" rank token with N no
						// greater than _showTopSetting, or a token found in FavoritesTable. With a
						// setting of 10, "#7" qualifies but "#12" does not. Ranks are ignored when
						// the setting is 0 or less.
						string[] teams = game.Split(' ');
						foreach(string teamName in teams)
						{
							if (teamName.StartsWith("#") && _showTopSetting > 0)
							{
								string strRanking = teamName.Replace("#",string.Empty);
								// A non-numeric rank throws here; the outer catch logs it and ends
								// the loop, so later lines are not processed.
								int ranking = Convert.ToInt32(strRanking);
								if (ranking > _showTopSetting)
								{
                                    // not top enough
								}
								else
								{
									addToScores = true;
                                }
							}
							else if (FavoritesTable.Contains(teamName))
							{
								addToScores = true;
							}
							else
							{
								//this is neither a top ranking, nor a favorite team
							}
						}
					}

					if (addToScores)
					{
						if (_showOdds)
						{
							game = game + " " + odds;
						}

						// Lines are joined with '\n' and appended to whatever _scores and
						// _scoresList already hold.
						if(_scores.Length == 0)
						{
							_scores = game;
						}
						else
						{
							_scores = _scores + '\n' + game;
						}
						
						_scoresList.Add(new Event(game,status));
					}
				}
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}
		}

		/// <summary>
		/// Returns every non-empty line of the sport's scores file with its status, dates left in.
		/// On any exception it logs it and returns the list built so far.
		/// </summary>
		public override ArrayList GetAllScores()
		{
			ArrayList allscores = new ArrayList();
			try
			{
				string scoreresult = WebStuff.GetScores(_description);
				string[] scorelines = scoreresult.Split('\n');

				foreach(string scrapedItem in scorelines)
				{
					if(scrapedItem == string.Empty)
					{
						// This is the end of the text we parsed
						continue;
					}

					string score = scrapedItem;
					Event.GameStatus status = DetermineGameStatus(false,ref score);

					allscores.Add(new Event(score.Trim(),status));
				}
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}
			return allscores;
		}

		/// <summary>
		/// Strips EST markers, finds any date or time token and returns InProgress, HasNotStarted,
		/// HasFinished or Future; it writes the cleaned text back through score.
		/// </summary>
		private Event.GameStatus DetermineGameStatus(bool removeDate, ref string score)
		{
			// The status stays InProgress unless a future date, a marker or TBA changes it.
			Event.GameStatus status = Event.GameStatus.InProgress;
			try
			{
				bool isDate = false;
				string eventTime = string.Empty;
				if(score.Contains(" EST "))
				{
					score = score.Replace(" EST ", " ");
				}
				// Cuts everything from the last " EST" to the end of the line, which removes a
				// zone name that ends it.
				int pos = score.LastIndexOf(" EST");
				if(pos > 0)
				{
					score = score.Remove(pos);
				}

				// Date and time tokens are looked for only when the line contains a slash; a token
				// with ':' is remembered as the start time.
				if (score.Contains("/"))
				{
					string[] ScoreToks = score.Split(new string[]{" "},StringSplitOptions.RemoveEmptyEntries);
					foreach (string ScoreTok in ScoreToks)
					{
						if (ScoreTok.Contains(":"))
						{
							eventTime = ScoreTok;
							continue;
						}
						
						// Tokens containing "o/u" are skipped, so they are not read as a month/day
						// date.
						if (ScoreTok.Contains("/") && !ScoreTok.ToLower().Contains("o/u"))
						{
							string[] parsedDate = ScoreTok.Split('/');
							// A token that is not a valid month/day is logged here, and the
							// remaining tokens are still examined.
							try
							{
								int month = Convert.ToInt32(parsedDate[0]);
								int day = Convert.ToInt32(parsedDate[1]);
				
								// A January or February date seen in October through December is
								// Future. Otherwise a date other than today is Future unless it
								// has passed. With today 11/20, "11/25" is Future, while "11/15"
								// and "10/30" are not. A December date seen in January counts as
								// past.
								if ((month == 1 || month == 2) && (DateTime.Today.Month == 10 || DateTime.Today.Month == 11 || DateTime.Today.Month == 12))
								{
									isDate = true;
									status = Event.GameStatus.Future;
								}
								else if (month != DateTime.Today.Month || day !=  DateTime.Today.Day)
								{						
									if (!(DateTime.Today.Month > month || (DateTime.Today.Month == 1 && month == 12) || (month == DateTime.Today.Month && DateTime.Today.Day > day)))
									{								
										isDate = true;
										status = Event.GameStatus.Future;
									}									
								}		

								// Only non-future dates are removed, and only when FormatScores
								// asks. The token and its leading space are cut, so a line ending
								// in " 11/15" loses that text.
								if (removeDate && !isDate)
								{
									int index = score.IndexOf(" " + ScoreTok);
									if (index > -1)
									{
										score = score.Remove(index,ScoreTok.Length + 1);
									}
								}
							}
							catch(Exception ex)
							{
								OpSystem.LogException(ex);
							}
						}
					}				
				}

				// Markers are ignored once a future date is found; " F " is checked only when " at
				// " is absent.
				if(!isDate && score.IndexOf(HASNT_STARTED_INDICATOR) > -1)
				{
					status = Event.GameStatus.HasNotStarted;
				}
				else if(!isDate && score.IndexOf(IS_FINISHED_INDICATOR) > -1)
				{
					status = Event.GameStatus.HasFinished;
				}

				// A space is appended so that a TBA ending the line still matches; TBA overrides
				// the at and F markers.
				if(!isDate && (score + " ").Contains(" TBA "))
				{
					status = Event.GameStatus.Future;
				}

				score = score.Trim();

				// Only games not yet played have their start time replaced with
				// OpSystem.ConvertToLocalTimeZone's result, and a time is only captured when the
				// line had a slash.
				if (status == Event.GameStatus.Future || status == Event.GameStatus.HasNotStarted)
				{
					if (eventTime != string.Empty)
					{
						score = score.Replace(eventTime, OpSystem.ConvertToLocalTimeZone(eventTime));						
					}
				}
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}
			return status;
		}

		public ArrayList TeamConferences
		{
			get
			{
				return _teamConferences;
			}
		}
	}
}
