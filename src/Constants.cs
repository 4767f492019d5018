/*
 * Holds shared constants: sport codes, display names, separator characters and the Y/N flags.
 * ComControl inherits from this class, which is how it uses MLB and the other codes without
 * qualification.
 */
using System.IO.Ports;

namespace CALREBEX
{
    public partial class Constants
    {
        //sports names
        protected const string MLB = "MLB";
        /// <summary>
        /// AddScoreToBuffer compares these codes exactly and with case, so "nfl" or "NCAA Football"
        /// matches no sport.
        /// </summary>
        protected const string NFL = "NFL";
        protected const string NcaaFootball = "NCAAF";
        protected const string CFL = "CFL";
        protected const string NBA = "NBA";
        protected const string NcaaBasketball = "NCAAB";
        protected const string NHL = "NHL";
        protected const string NcaaHockey = "NCAAH";
        protected const string PGA = "PGA";
        protected const string Nascar = "NASCAR";

        //formal names
        protected const string NcaaFootballFormal = "NCAA Football";
        protected const string NcaaBasketballFormal = "NCAA Basketball";
        protected const string NcaaHockeyFormal = "NCAA Hockey";
        protected const string CFLFormal = "Canadian Football";

        //line breaking stuff
        protected const string BREAK = "<br>";
        public const char NewLine = '\n';
        public const char Bar = '|';
        public const char Colon = ':';
        public const char Period = '.';

        public const string YES = "Y";
        public const string NO = "N";
        public const char SPACE = ' ';
        
        //functions
        protected static string BoolToYN(bool YesNo)
        {
            // Turns true into "Y" and false into "N".
            if (YesNo)
            {
                return YES;
            }
            return NO;
        }
    }
}
