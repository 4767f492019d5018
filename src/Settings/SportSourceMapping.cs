/*
 * Records which sports go to one destination. GeneralSettings writes each mapping as the
 * destination followed by the codes of the enabled sports, and decodes lines back into this type.
 */
namespace CALREBEX.Settings {
    public class SportSourceMapping {
        public int Destination { get; set;}
        public bool MLBEnabled { get; set;}
        public bool NFLEnabled { get; set;}
        public bool NBAEnabled { get; set;}
        public bool NHLEnabled { get; set;}
        public bool NCAAFootballEnabled { get; set;}
        public bool NCAABasketballEnabled { get; set;}
        public bool NCAAHockeyEnabled { get; set;}
        public bool PGAEnabled { get; set;}
        public bool NASCAREnabled { get; set;}
        public bool CFLEnabled { get; set;}
    }
}
