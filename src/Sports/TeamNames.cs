/*
 * Builds, per league, a list of Conference objects that groups that league's teams, each pairing a
 * group name with a Hashtable from team abbreviation to full team name. Every method constructs a
 * new ArrayList, new Conference objects and new Hashtables on each call, so a caller can add to
 * what it gets back without changing what a later call returns. NCAABasketballConferences is the
 * only method that calls another: it takes the football list and extends it. Keys repeat across
 * leagues, "MIA" being a key in the MLB, NFL, NBA and NCAA football tables, so a key identifies a
 * team only together with its league.
 */
using System.Collections;

namespace CALREBEX.Sports.Team
{
	/// <summary>
	/// Each league's teams, grouped into Conference objects by conference or division. The key of
	/// each team is the one-word abbreviation that the score feeds use and the favourites store.
	/// </summary>
	public class TeamNames
	{
		/// <summary>
		/// Six divisions of five teams, 30 in all. The ArrayList keeps the order of the Add calls,
		/// so the AL groups come before the NL groups, but enumerating a Hashtable gives its teams
		/// in no set order, not the order written here. The favourites test expects six top-level
		/// tree nodes for MLB, matching the six Conference entries added here.
		/// </summary>
		public static ArrayList MLBConferences()
		{
			// ArrayList is untyped, so callers must cast each element to Conference, as
			// NCAABasketballConferences does.
			ArrayList conferences = new ArrayList();
			// A Hashtable collection initializer calls Add for each pair, so a repeated
			// abbreviation inside one group throws ArgumentException when the method runs; the
			// same abbreviation in two different groups is not caught, because each group has its
			// own table.
			conferences.Add(new Conference("AL East", new Hashtable {
				{ "BAL", "Baltimore Orioles" }, { "BOS", "Boston Red Sox" }, { "NYY", "New York Yankees" },
				{ "TB", "Tampa Bay Rays" }, { "TOR", "Toronto Blue Jays" } }));
			conferences.Add(new Conference("AL Central", new Hashtable {
				{ "CWS", "Chicago White Sox" }, { "CLE", "Cleveland Guardians" }, { "DET", "Detroit Tigers" },
				{ "KC", "Kansas City Royals" }, { "MIN", "Minnesota Twins" } }));
			conferences.Add(new Conference("AL West", new Hashtable {
				{ "ATH", "Athletics" }, { "HOU", "Houston Astros" }, { "LAA", "Los Angeles Angels" },
				{ "SEA", "Seattle Mariners" }, { "TEX", "Texas Rangers" } }));
			conferences.Add(new Conference("NL East", new Hashtable {
				{ "ATL", "Atlanta Braves" }, { "MIA", "Miami Marlins" }, { "NYM", "New York Mets" },
				{ "PHI", "Philadelphia Phillies" }, { "WSH", "Washington Nationals" } }));
			conferences.Add(new Conference("NL Central", new Hashtable {
				{ "CHC", "Chicago Cubs" }, { "CIN", "Cincinnati Reds" }, { "MIL", "Milwaukee Brewers" },
				{ "PIT", "Pittsburgh Pirates" }, { "STL", "St. Louis Cardinals" } }));
			conferences.Add(new Conference("NL West", new Hashtable {
				{ "ARI", "Arizona Diamondbacks" }, { "COL", "Colorado Rockies" }, { "LAD", "Los Angeles Dodgers" },
				{ "SD", "San Diego Padres" }, { "SF", "San Francisco Giants" } }));
			return conferences;
		}

		/// <summary>
		/// Eight divisions of four teams, 32 in all, with the AFC groups added before the NFC
		/// groups.
		/// </summary>
		public static ArrayList NFLConferences()
		{
			ArrayList conferences = new ArrayList();
			conferences.Add(new Conference("AFC East", new Hashtable {
				{ "BUF", "Buffalo Bills" }, { "MIA", "Miami Dolphins" }, { "NE", "New England Patriots" },
				{ "NYJ", "New York Jets" } }));
			conferences.Add(new Conference("AFC North", new Hashtable {
				{ "BAL", "Baltimore Ravens" }, { "CIN", "Cincinnati Bengals" }, { "CLE", "Cleveland Browns" },
				{ "PIT", "Pittsburgh Steelers" } }));
			conferences.Add(new Conference("AFC South", new Hashtable {
				{ "HOU", "Houston Texans" }, { "IND", "Indianapolis Colts" }, { "JAX", "Jacksonville Jaguars" },
				{ "TEN", "Tennessee Titans" } }));
			conferences.Add(new Conference("AFC West", new Hashtable {
				{ "DEN", "Denver Broncos" }, { "KC", "Kansas City Chiefs" }, { "LV", "Las Vegas Raiders" },
				{ "LAC", "Los Angeles Chargers" } }));
			conferences.Add(new Conference("NFC East", new Hashtable {
				{ "DAL", "Dallas Cowboys" }, { "NYG", "New York Giants" }, { "PHI", "Philadelphia Eagles" },
				{ "WAS", "Washington Commanders" } }));
			conferences.Add(new Conference("NFC North", new Hashtable {
				{ "CHI", "Chicago Bears" }, { "DET", "Detroit Lions" }, { "GB", "Green Bay Packers" },
				{ "MIN", "Minnesota Vikings" } }));
			conferences.Add(new Conference("NFC South", new Hashtable {
				{ "ATL", "Atlanta Falcons" }, { "CAR", "Carolina Panthers" }, { "NO", "New Orleans Saints" },
				{ "TB", "Tampa Bay Buccaneers" } }));
			conferences.Add(new Conference("NFC West", new Hashtable {
				{ "ARI", "Arizona Cardinals" }, { "LAR", "Los Angeles Rams" }, { "SF", "San Francisco 49ers" },
				{ "SEA", "Seattle Seahawks" } }));
			return conferences;
		}

		/// <summary>
		/// Four conferences of 17, 18, 16 and 16 teams. NCAABasketballConferences takes the first
		/// element of this list to be the ACC, so the ACC has to stay the first Add here or Notre
		/// Dame lands in another conference.
		/// </summary>
		public static ArrayList NCAAFootballConferences()
		{
			ArrayList conferences = new ArrayList();
			conferences.Add(new Conference("ACC", new Hashtable {
				{ "BC", "Boston College" }, { "CAL", "California" }, { "CLEM", "Clemson" },
				{ "DUKE", "Duke" }, { "FSU", "Florida State" }, { "GT", "Georgia Tech" },
				{ "LOU", "Louisville" }, { "MIA", "Miami" }, { "NCST", "NC State" },
				{ "UNC", "North Carolina" }, { "PITT", "Pittsburgh" }, { "SMU", "SMU" },
				{ "STAN", "Stanford" }, { "SYR", "Syracuse" }, { "UVA", "Virginia" },
				{ "VT", "Virginia Tech" }, { "WAKE", "Wake Forest" } }));
			conferences.Add(new Conference("Big Ten", new Hashtable {
				{ "ILL", "Illinois" }, { "IND", "Indiana" }, { "IOWA", "Iowa" },
				{ "MD", "Maryland" }, { "MICH", "Michigan" }, { "MSU", "Michigan State" },
				{ "MINN", "Minnesota" }, { "NEB", "Nebraska" }, { "NW", "Northwestern" },
				{ "OSU", "Ohio State" }, { "ORE", "Oregon" }, { "PSU", "Penn State" },
				{ "PUR", "Purdue" }, { "RUT", "Rutgers" }, { "UCLA", "UCLA" },
				{ "USC", "USC" }, { "WASH", "Washington" }, { "WIS", "Wisconsin" } }));
			conferences.Add(new Conference("Big 12", new Hashtable {
				{ "ARIZ", "Arizona" }, { "ASU", "Arizona State" }, { "BAY", "Baylor" },
				{ "BYU", "BYU" }, { "CIN", "Cincinnati" }, { "COLO", "Colorado" },
				{ "HOU", "Houston" }, { "ISU", "Iowa State" }, { "KU", "Kansas" },
				{ "KSU", "Kansas State" }, { "OKST", "Oklahoma State" }, { "TCU", "TCU" },
				{ "TTU", "Texas Tech" }, { "UCF", "UCF" }, { "UTAH", "Utah" },
				{ "WVU", "West Virginia" } }));
			conferences.Add(new Conference("SEC", new Hashtable {
				{ "BAMA", "Alabama" }, { "ARK", "Arkansas" }, { "AUB", "Auburn" },
				{ "FLA", "Florida" }, { "UGA", "Georgia" }, { "UK", "Kentucky" },
				{ "LSU", "LSU" }, { "MISS", "Ole Miss" }, { "MSST", "Mississippi State" },
				{ "MIZ", "Missouri" }, { "OU", "Oklahoma" }, { "SC", "South Carolina" },
				{ "TENN", "Tennessee" }, { "TEX", "Texas" }, { "TAMU", "Texas A&M" },
				{ "VAN", "Vanderbilt" } }));
			return conferences;
		}

		/// <summary>
		/// Two divisions of unequal size: four teams in the East, five in the West.
		/// </summary>
		public static ArrayList CFLConferences()
		{
			ArrayList conferences = new ArrayList();
			conferences.Add(new Conference("East Division", new Hashtable {
				{ "HAM", "Hamilton Tiger-Cats" }, { "MTL", "Montreal Alouettes" }, { "OTT", "Ottawa Redblacks" },
				{ "TOR", "Toronto Argonauts" } }));
			conferences.Add(new Conference("West Division", new Hashtable {
				{ "BC", "BC Lions" }, { "CGY", "Calgary Stampeders" }, { "EDM", "Edmonton Elks" },
				{ "SSK", "Saskatchewan Roughriders" }, { "WPG", "Winnipeg Blue Bombers" } }));
			return conferences;
		}

		/// <summary>
		/// Six divisions of five, 30 teams. "Atlantic", "Central" and "Pacific" are NHL group names
		/// too, so a group name alone does not tell which league it belongs to.
		/// </summary>
		public static ArrayList NBAConferences()
		{
			ArrayList conferences = new ArrayList();
			conferences.Add(new Conference("Atlantic", new Hashtable {
				{ "BOS", "Boston Celtics" }, { "BKN", "Brooklyn Nets" }, { "NYK", "New York Knicks" },
				{ "PHI", "Philadelphia 76ers" }, { "TOR", "Toronto Raptors" } }));
			conferences.Add(new Conference("Central", new Hashtable {
				{ "CHI", "Chicago Bulls" }, { "CLE", "Cleveland Cavaliers" }, { "DET", "Detroit Pistons" },
				{ "IND", "Indiana Pacers" }, { "MIL", "Milwaukee Bucks" } }));
			conferences.Add(new Conference("Southeast", new Hashtable {
				{ "ATL", "Atlanta Hawks" }, { "CHA", "Charlotte Hornets" }, { "MIA", "Miami Heat" },
				{ "ORL", "Orlando Magic" }, { "WAS", "Washington Wizards" } }));
			conferences.Add(new Conference("Northwest", new Hashtable {
				{ "DEN", "Denver Nuggets" }, { "MIN", "Minnesota Timberwolves" }, { "OKC", "Oklahoma City Thunder" },
				{ "POR", "Portland Trail Blazers" }, { "UTA", "Utah Jazz" } }));
			conferences.Add(new Conference("Pacific", new Hashtable {
				{ "GSW", "Golden State Warriors" }, { "LAC", "LA Clippers" }, { "LAL", "Los Angeles Lakers" },
				{ "PHX", "Phoenix Suns" }, { "SAC", "Sacramento Kings" } }));
			conferences.Add(new Conference("Southwest", new Hashtable {
				{ "DAL", "Dallas Mavericks" }, { "HOU", "Houston Rockets" }, { "MEM", "Memphis Grizzlies" },
				{ "NOP", "New Orleans Pelicans" }, { "SAS", "San Antonio Spurs" } }));
			return conferences;
		}

		/// <summary>
		/// The football conferences play basketball with the same schools, Notre Dame joining the ACC,
		/// and the Big East besides.
		/// </summary>
		public static ArrayList NCAABasketballConferences()
		{
			// The cast of element 0 relies on the ACC being the football list's first Add; the
			// next line takes it from 17 to 18 teams. Hashtable.Add throws ArgumentException if
			// "ND" were already a key there. The football list is built inside this call, so the
			// addition does not reach any list NCAAFootballConferences returns to other callers.
			ArrayList conferences = NCAAFootballConferences();
			((Conference)conferences[0]).ConferenceTeams.Add("ND", "Notre Dame");
			// Appended last, so the basketball list holds five conferences: the four football ones
			// in their order, then this one with 11 teams.
			conferences.Add(new Conference("Big East", new Hashtable {
				{ "BUT", "Butler" }, { "CONN", "UConn" }, { "CREI", "Creighton" },
				{ "DEP", "DePaul" }, { "GTWN", "Georgetown" }, { "MARQ", "Marquette" },
				{ "PROV", "Providence" }, { "SJU", "St. John's" }, { "HALL", "Seton Hall" },
				{ "NOVA", "Villanova" }, { "XAV", "Xavier" } }));
			// Returns the extended football list itself, not a separate list.
			return conferences;
		}

		/// <summary>
		/// Four divisions of eight teams each, 32 in all.
		/// </summary>
		public static ArrayList NHLConferences()
		{
			ArrayList conferences = new ArrayList();
			conferences.Add(new Conference("Atlantic", new Hashtable {
				{ "BOS", "Boston Bruins" }, { "BUF", "Buffalo Sabres" }, { "DET", "Detroit Red Wings" },
				{ "FLA", "Florida Panthers" }, { "MTL", "Montreal Canadiens" }, { "OTT", "Ottawa Senators" },
				{ "TB", "Tampa Bay Lightning" }, { "TOR", "Toronto Maple Leafs" } }));
			conferences.Add(new Conference("Metropolitan", new Hashtable {
				{ "CAR", "Carolina Hurricanes" }, { "CBJ", "Columbus Blue Jackets" }, { "NJ", "New Jersey Devils" },
				{ "NYI", "New York Islanders" }, { "NYR", "New York Rangers" }, { "PHI", "Philadelphia Flyers" },
				{ "PIT", "Pittsburgh Penguins" }, { "WSH", "Washington Capitals" } }));
			conferences.Add(new Conference("Central", new Hashtable {
				{ "CHI", "Chicago Blackhawks" }, { "COL", "Colorado Avalanche" }, { "DAL", "Dallas Stars" },
				{ "MIN", "Minnesota Wild" }, { "NSH", "Nashville Predators" }, { "STL", "St. Louis Blues" },
				{ "UTA", "Utah Mammoth" }, { "WPG", "Winnipeg Jets" } }));
			conferences.Add(new Conference("Pacific", new Hashtable {
				{ "ANA", "Anaheim Ducks" }, { "CGY", "Calgary Flames" }, { "EDM", "Edmonton Oilers" },
				{ "LA", "Los Angeles Kings" }, { "SJ", "San Jose Sharks" }, { "SEA", "Seattle Kraken" },
				{ "VAN", "Vancouver Canucks" }, { "VGK", "Vegas Golden Knights" } }));
			return conferences;
		}

		/// <summary>
		/// Seven groups of 11, 7, 9, 12, 11, 9 and 5 teams, 64 in all. "Independents" is added as a
		/// Conference like the rest, so code that walks this list treats it as one more group.
		/// </summary>
		public static ArrayList NCAAHockeyConferences()
		{
			ArrayList conferences = new ArrayList();
			conferences.Add(new Conference("Atlantic Hockey America", new Hashtable {
				{ "AFA", "Air Force" }, { "AIC", "American International" }, { "ARMY", "Army" },
				{ "BENT", "Bentley" }, { "CAN", "Canisius" }, { "HC", "Holy Cross" },
				{ "MERC", "Mercyhurst" }, { "NIAG", "Niagara" }, { "RIT", "RIT" },
				{ "RMU", "Robert Morris" }, { "SHU", "Sacred Heart" } }));
			// Shares its name, and keys such as "MICH" and "OSU", with the football Big Ten, but
			// it is a separate table with its own members; "ND" is in it from the start.
			conferences.Add(new Conference("Big Ten", new Hashtable {
				{ "MICH", "Michigan" }, { "MSU", "Michigan State" }, { "MINN", "Minnesota" },
				{ "ND", "Notre Dame" }, { "OSU", "Ohio State" }, { "PSU", "Penn State" },
				{ "WIS", "Wisconsin" } }));
			conferences.Add(new Conference("CCHA", new Hashtable {
				{ "AUG", "Augustana" }, { "BSU", "Bemidji State" }, { "BGSU", "Bowling Green" },
				{ "FSU", "Ferris State" }, { "LSSU", "Lake Superior State" }, { "MTU", "Michigan Tech" },
				{ "MNST", "Minnesota State" }, { "NMU", "Northern Michigan" }, { "STT", "St. Thomas" } }));
			conferences.Add(new Conference("ECAC Hockey", new Hashtable {
				{ "BRWN", "Brown" }, { "CLAR", "Clarkson" }, { "COLG", "Colgate" },
				{ "COR", "Cornell" }, { "DART", "Dartmouth" }, { "HARV", "Harvard" },
				{ "PRIN", "Princeton" }, { "QU", "Quinnipiac" }, { "RPI", "Rensselaer" },
				{ "SLU", "St. Lawrence" }, { "UNI", "Union" }, { "YALE", "Yale" } }));
			// "BC" and "CONN" are also keys in the NCAA football or basketball tables, and "NE" is
			// also an NFL key, so a lookup has to stay within this league's list.
			conferences.Add(new Conference("Hockey East", new Hashtable {
				{ "BC", "Boston College" }, { "BU", "Boston University" }, { "CONN", "UConn" },
				{ "MAINE", "Maine" }, { "UMASS", "Massachusetts" }, { "UML", "UMass Lowell" },
				{ "MER", "Merrimack" }, { "UNH", "New Hampshire" }, { "NE", "Northeastern" },
				{ "PROV", "Providence" }, { "UVM", "Vermont" } }));
			conferences.Add(new Conference("NCHC", new Hashtable {
				{ "ASU", "Arizona State" }, { "CC", "Colorado College" }, { "DU", "Denver" },
				{ "MIAOH", "Miami" }, { "UMD", "Minnesota Duluth" }, { "UNO", "Omaha" },
				{ "UND", "North Dakota" }, { "SCSU", "St. Cloud State" }, { "WMU", "Western Michigan" } }));
			conferences.Add(new Conference("Independents", new Hashtable {
				{ "UAF", "Alaska" }, { "UAA", "Alaska Anchorage" }, { "LIN", "Lindenwood" },
				{ "LIU", "Long Island" }, { "STO", "Stonehill" } }));
			return conferences;
		}
	}
}
