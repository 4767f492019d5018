/*
 * Holds one bar message as an ID, its text and a display time. The ID is fixed at construction,
 * while UpdateMessage can replace the text alone or the text together with the time.
 */
namespace CALREBEX.Settings
{
    public class BarMessage
    {

        #region Global Variables

        string _messageID = string.Empty;
        string _message = string.Empty;
        /// <summary>
        /// Stored and returned as given; this class applies no unit or range to it.
        /// </summary>
        int _timeDisplayed = 0;
        #endregion Global Variables



        #region Constructor
        public BarMessage(string messageID, string message, int timeDisplayed)
        {
            _messageID = messageID;
            _message = message;
            _timeDisplayed = timeDisplayed;
        }
        #endregion Constructor

        #region Methods and Properties

        public void UpdateMessage(string message, int time)
        {
            _message = message;
            _timeDisplayed = time;
        }

        /// <summary>
        /// Leaves the current display time unchanged.
        /// </summary>
        public void UpdateMessage(string message)
        {
            _message = message;
        }




        #endregion Methods and Properties

        #region Properties

        public string MessageID
        {
            get { return _messageID; }
          
        }

        public string Message
        {
            get { return _message; }
          
        }


        public int TimeDisplayed
        {
            get { return _timeDisplayed; }
           
        }

        #endregion Properties
    }
}
