/*
 * Declares what a display-board connection offers: clearing, configuring, sending ads, bar
 * messages, clock or scores, starting and stopping.
 */
namespace CALREBEX {
    interface IComControl {
        void ClearBoard();
        void ConfigureMemory();
        void LoadScoreValues();
        void SendAdString(bool initialAdvertisement);
        void SendBarMessage(char[] currentBarMessage);
        void SendMemoryToBoard(string mode, string color, string speed);
        void ShowClock();
        void Start();
        void Stop();
        void AddToScoreBuffer(string scoreContent);

        /// <summary>
        /// Lets callers ask, for each sport name, whether this connection can show that sport's
        /// scores.
        /// </summary>
        bool SupportsScore(string sportName);
    }
}
