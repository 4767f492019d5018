/*
 * Turns the plain-text racing and golf feeds into lists of Event rows for display. Each feed is
 * split on newlines, and its first line is a title, shown as a TitleBar row or folded into the
 * formal name. GetAllScores returns every remaining non-empty line. FormatScores fills the
 * inherited _scoresList with either every line or only the top-place lines and the lines that name
 * a favorite. Racing gives one status to the whole race from the lap counts in its title, while
 * golf decides status line by line from the text in parentheses and swaps tee times for local
 * time.
 */
using System;
using System.Collections;
using CALREBEX;
using CALREBEX.Web;

namespace CALREBEX.Sports
{
    class Nascar : IndividualSport
    {
        /// <summary>
        /// The race name without the lap count. Each DetermineRacerStatus call resets and rebuilds
        /// it, and FormatScores then reads it to build the formal name.
        /// </summary>
        string justTitle = string.Empty;

        public Nascar()
        {
            _description = Constants.Nascar;
            _formalName = Constants.Nascar;
            _chooseFavoritesCaption = "Today's Nascar Results";
            _chooseFavoritesHeadline = "Your Favorite Racers"; 
            _extras = CALREBEX.Settings.ChooseFavoritesWindow.DisplayExtrasType.DisplayTop;
        }

        public override ArrayList GetAllScores()
        {
            ArrayList tempList = new ArrayList();

            try
            {
                string scoresStr = WebStuff.GetScores(Constants.Nascar);

                string[] scoreArray = scoresStr.Split('\n');

                if (scoreArray.Length == 0)
                {
                    return tempList;
                }

                string title = scoreArray[0];
                // Called for its side effects as well: it resets justTitle and sets
                // _extraTitleInfo from the lap counts in the title.
                Event.GameStatus myStatus = DetermineRacerStatus(title);

                tempList.Add(new Event(title, Event.GameStatus.TitleBar));

                // Blanking the title slot lets the loop below skip it with the same empty-line
                // check it uses for blank lines.
                scoreArray[0] = string.Empty;

                foreach (string score in scoreArray)
                {
                    if (score == string.Empty)
                    {
                        continue;
                    }

                    // Every racer row gets the race-wide status, so all rows are drawn in one
                    // color.
                    tempList.Add(new Event(score.Trim(), myStatus));                 
                }
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }

            return tempList;
        }

        /// <summary>
        /// Writes into the caller's array: element 0 is blanked once its title has been read.
        /// </summary>
        public override void FormatScores(string[] scoreArray)
        {
            try
            {
                string title = scoreArray[0];
                // Must run before the name is built below, because this call is what sets
                // justTitle.
                Event.GameStatus status = DetermineRacerStatus(title);

                scoreArray[0] = string.Empty;

                if (justTitle.Length > 0)
                {
                    _formalName = "NASCAR - " + justTitle;
                }
                else
                {
                    _formalName = Constants.Nascar; 
                }

                foreach (string score in scoreArray)
                {
                    if( score == string.Empty ) 
                    {
                       continue;
                    }

                    if (ShowAllGames)
                    {
                        _scoresList.Add(new Event(score, status));
                    }
                    else
                    {
                        // A setting of 0 or less turns off the top-places filter and leaves only
                        // the favorites match.
                        if (_showTopSetting > 0)
                        {
                            // A line whose place can't be parsed gets Int32.MaxValue, so it never
                            // passes this test but can still match a favorite below.
                            if (DeterminePlace(score) <= _showTopSetting)
                            {
                                _scoresList.Add(new Event(score, status));
                                // Skips the favorites check, so a top-place line that also names a
                                // favorite is added only once.
                                continue; 
                            }
                        }
                       
                        // A case-sensitive substring match. A line that contains several favorite
                        // names is added once for each matching name.
                        foreach (string myName in FavoritesTable.Values)
                        {
                            if( score.Contains(myName) ) 
                            {
                                _scoresList.Add(new Event(score, status));                              
                            }
                        }
                    }

                }

            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }
        }

        /// <summary>
        /// Finds the word 'of' and reads the numbers on either side as laps done and total laps.
        /// Example: 'Big Race 120 of 200' splits into five words with 'of' at index 3, so current
        /// is 120 and goal is 200. justTitle becomes 'Big Race', the status is InProgress and
        /// _extraTitleInfo is '120 of 200 laps completed'. Zero laps gives HasNotStarted, and
        /// current at or above goal gives HasFinished.
        /// </summary>
        private Event.GameStatus DetermineRacerStatus(string raceTitle)
        {
            // Returned unchanged when the title has no ' of ' or its lap numbers don't parse.
            Event.GameStatus returnStatus = Event.GameStatus.HasNotStarted;

            try
            {
                justTitle = string.Empty;
                if (raceTitle.Contains(" of "))
                {
                    string[] titleSegments = raceTitle.Split(' ');
                    int myOfIndex = 0;

                    // Stops at the last word at most, so the check below confirms that 'of' was
                    // found and not just the end of the array.
                    while ((myOfIndex < titleSegments.Length-1) && (titleSegments[myOfIndex] != "of"))
                        myOfIndex++;

                    if (titleSegments[myOfIndex] == "of")
                    {
                        string currentLap = titleSegments[myOfIndex - 1];
                        string goalLap = titleSegments[myOfIndex + 1];

                        int i = 0;

                        // The words before the current-lap number form the race name; the lap
                        // number itself is left out.
                        while (i < myOfIndex - 1)
                        {
                            justTitle += titleSegments[i] + " ";
                            i++;
                        }

                        justTitle = justTitle.Trim();
                        
                        try
                        {

                            // A non-numeric lap word throws here. The inner catch logs it and
                            // keeps the default status, while justTitle stays as already built.
                            int current = Convert.ToInt32(currentLap);
                            int goal = Convert.ToInt32(goalLap);

                            if (current == 0)
                            {
                                returnStatus = Event.GameStatus.HasNotStarted;
                            }
                            else if (current < goal)
                            {
                                returnStatus = Event.GameStatus.InProgress;
                            }
                            else
                            {
                                returnStatus = Event.GameStatus.HasFinished;
                            }

                            _extraTitleInfo = current + " of " + goal + " laps completed";

                        }
                        catch (Exception e)
                        {
                           OpSystem.LogException(e);
                        }
                    }
                }
            }
            catch (Exception e)
            {
               OpSystem.LogException(e);
            }

            return returnStatus;
        }

        /// <summary>
        /// Reads the number before the first space as the place, so '12 Driver' gives 12. A line
        /// with no space or with a non-numeric start is logged and returns Int32.MaxValue, which
        /// falls below every top-N cutoff.
        /// </summary>
        private int DeterminePlace(string raceLine)
        {
            int place = Int32.MaxValue;

            try
            {
                string strValue = raceLine.Substring(0, raceLine.IndexOf(" "));
                place = System.Convert.ToInt32(strValue);
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }

            return place;
        }
    }

    class PGA : IndividualSport
    {
        public PGA()
        {
            _description = Constants.PGA;
            _formalName = Constants.PGA;
            _chooseFavoritesCaption = "Today's PGA Leaderboard";
            _chooseFavoritesHeadline = "Your Favorite Golfers";
            _extras = CALREBEX.Settings.ChooseFavoritesWindow.DisplayExtrasType.DisplayTop;
        }

        public override ArrayList GetAllScores()
        {
            ArrayList tempList = new ArrayList();

            try
            {
                // The feed is requested with the key 'golf', not the PGA constant.
                string scoresStr = WebStuff.GetScores("golf");
               
                string[] scoreArray = scoresStr.Split('\n');

                if( scoreArray.Length == 0 ) 
                {
                    return tempList;
                }

                tempList.Add(new Event(scoreArray[0], Event.GameStatus.TitleBar));
                scoreArray[0] = string.Empty;

                foreach (string score in scoreArray)
                {
                    if (score == string.Empty)
                    {
                        continue;
                    }

                    string teeTime = string.Empty;
                    // Status is decided for each golfer line. teeTime comes back non-empty only
                    // when the text in parentheses contains a ':'.
                    Event.GameStatus myStatus = DetermineGolferStatus(score, out teeTime);

                    if (teeTime == string.Empty)
                    {
                        tempList.Add(new Event(score.Trim(), myStatus)); 
                    }
                    else
                    {
                        // Replaces the tee time text with its local-time form and leaves the rest
                        // of the line as it was.
                        tempList.Add(new Event(score.Trim().Replace(teeTime, OpSystem.ConvertToLocalTimeZone(teeTime)), myStatus)); 
                    }
                }
            }
            catch( Exception e)
            {
                OpSystem.LogException(e);
            }

            return tempList;
        }

        /// <summary>
        /// Returns the raw golf feed text, with no splitting or filtering.
        /// </summary>
        public override string GetScores()
        {
            return WebStuff.GetScores("golf"); 
        }

        public override void FormatScores(string[] scoreArray)
        {
            try
            {
               // The first element is always used as the tournament title, even when empty, and is
               // never listed as a row.
               bool first = true;

                foreach (string score in scoreArray)
                {
                    if (first)
                    {
                        _formalName = "PGA - " + score;
                        first = false;
                        continue; 
                    }

                    if (score == string.Empty)
                    {
                        continue;
                    }

                    if (ShowAllGames)
                    {
                        string teeTime = string.Empty;
                        Event.GameStatus myStatus = DetermineGolferStatus(score, out teeTime);

                        if (teeTime == string.Empty)
                        {
                            _scoresList.Add(new Event(score.Trim(), myStatus));
                        }
                        else
                        {
                            _scoresList.Add(new Event(score.Trim().Replace(teeTime, OpSystem.ConvertToLocalTimeZone(teeTime)), myStatus));
                        }
                    }
                    else
                    {
                        // As in racing, a setting of 0 or less leaves only the favorites match.
                        if (_showTopSetting > 0)
                        {
                            if (DeterminePlace(score) <= _showTopSetting)
                            {
                                string teeTime = string.Empty;
                                Event.GameStatus myStatus = DetermineGolferStatus(score, out teeTime);

                                if (teeTime == string.Empty)
                                {
                                    _scoresList.Add(new Event(score.Trim(), myStatus));
                                }
                                else
                                {
                                    _scoresList.Add(new Event(score.Trim().Replace(teeTime, OpSystem.ConvertToLocalTimeZone(teeTime)), myStatus));
                                }

                                // Skips the favorites loop, so a top-place line is not added a
                                // second time.
                                continue;
                            }
                        }
                        
                        foreach (string myName in FavoritesTable.Values)
                        {
                            if (score.Contains(myName))
                            {
                                string teeTime = string.Empty;
                                Event.GameStatus myStatus = DetermineGolferStatus(score, out teeTime);

                                if (teeTime == string.Empty)
                                {
                                    _scoresList.Add(new Event(score.Trim(), myStatus));
                                }
                                else
                                {
                                    _scoresList.Add(new Event(score.Trim().Replace(teeTime, OpSystem.ConvertToLocalTimeZone(teeTime)), myStatus));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }
        }

        /// <summary>
        /// Reads the place before the first space and drops a leading 'T' that marks a tie, so 'T3
        /// Player -5 (12)' gives 3. A line with no space returns Int32.MaxValue without logging. A
        /// non-numeric start is logged and also returns Int32.MaxValue.
        /// </summary>
        private int DeterminePlace(string golfLine)
        {
            int place = Int32.MaxValue;

            int spaceIndex = golfLine.IndexOf(" ");
            
            if (spaceIndex > -1)
            {
                string strValue = golfLine.Substring(0, spaceIndex);

                if (strValue.StartsWith("T"))
                {
                    strValue = strValue.Substring(1);
                }

                try
                {
                    place = System.Convert.ToInt32(strValue);
                }
                catch (Exception e)
                {
                    OpSystem.LogException(e);
                }
            }

            return place;
        }

        /// <summary>
        /// Looks only at the first '(' and the first ')'. '(1:30 PM)' contains a ':', so it is a
        /// tee time and HasNotStarted, and '(E)' is InProgress. '(12)' is 12 holes, at most 18, so
        /// InProgress. '(19)' or a non-number such as '(F)' gives HasFinished, '()' keeps the
        /// HasFinished default, and a line with no parentheses gives HasNotStarted.
        /// </summary>
        private Event.GameStatus DetermineGolferStatus(string golfLine, out string teeTime)
        {
            Event.GameStatus golferStatus = Event.GameStatus.HasFinished;
            teeTime = string.Empty;

            try
            {
                int startIndex = golfLine.IndexOf("(");
                int endIndex = golfLine.IndexOf(")");

                if ((startIndex > -1) && (endIndex > -1))
                {
                    // If ')' comes before '(', the length is negative and Substring throws. The
                    // outer catch logs it and returns HasFinished with an empty teeTime.
                    string sub = golfLine.Substring(startIndex +1, endIndex-startIndex-1);

                    if (sub.Contains(":"))
                    {
                        teeTime = sub;
                        golferStatus = Event.GameStatus.HasNotStarted;
                    }
                    else
                    {
                        if (sub.Length > 0)
                        {                        
                            if (sub == "E")
                            {
                                golferStatus = Event.GameStatus.InProgress;
                                return golferStatus;
                            }

                            try
                            {
                                int playedInt = Convert.ToInt32(sub);

                                if (playedInt > 18)
                                {
                                    golferStatus = Event.GameStatus.HasFinished;
                                }
                                else
                                {
                                    golferStatus = Event.GameStatus.InProgress;
                                }
                            }
                            catch
                            {
                                golferStatus = Event.GameStatus.HasFinished;
                            }

                        } //ending if length > 0
                    }          
                } //ending if first and second > -1
                else 
                {
                   golferStatus = Event.GameStatus.HasNotStarted;
                }
            }
            catch (Exception e)
            {
                OpSystem.LogException(e);
            }

            return golferStatus;
        }
    }
}
