/*
 * Holds twenty memory spots named A through T, which are filled with characters for the board and
 * read back through MemoryContents. Characters go into the spot under a shared pointer, which
 * moves on once that spot reports full and stops at the last spot. ClearMemory empties every spot
 * and rewinds the pointer, and LoadAdString replaces the first two spots with the stored
 * advertisement.
 */
using System;
using CALREBEX;

namespace CALREBEX.ScoreBoard
{
    /// <summary>
    /// Class to store the Memory Locations that we can stream to the board size of board
    /// </summary>
    class Memory
    {
        #region Global Vars


        /// <summary>Main array stores all the memory locations</summary>
        private MemorySpot[] _mainMemory = null;
        /// <summary>
        /// Index of the spot now receiving characters, from 0 to 19; it advances only when a spot
        /// fills, and only ClearMemory resets it.
        /// </summary>
        private int _memorySpotPointer = 0;

        /// <summary>
        /// Show How ONLY SHOW ADS
        /// </summary>
        private static readonly String Advertisment =
        "Interested in ordering your own GARSATIX WHAT'S THE SCORE Sports Ticker for your home or establishment?\r\nVisit www.sportsticker.example today!\r\n";
        #endregion Global Vars

        #region Constructor
        public Memory()
        {
            // Specified in the Board Manual...So that is the way we will do this...
            _mainMemory = new MemorySpot[20];
            _mainMemory[0] = new MemorySpot("A");
            _mainMemory[1] = new MemorySpot("B");
            _mainMemory[2] = new MemorySpot("C");
            _mainMemory[3] = new MemorySpot("D");
            _mainMemory[4] = new MemorySpot("E");
            _mainMemory[5] = new MemorySpot("F");
            _mainMemory[6] = new MemorySpot("G");
            _mainMemory[7] = new MemorySpot("H");
            _mainMemory[8] = new MemorySpot("I");
            _mainMemory[9] = new MemorySpot("J");
            _mainMemory[10] = new MemorySpot("K");
            _mainMemory[11] = new MemorySpot("L");
            _mainMemory[12] = new MemorySpot("M");
            _mainMemory[13] = new MemorySpot("N");
            _mainMemory[14] = new MemorySpot("O");
            _mainMemory[15] = new MemorySpot("P");
            _mainMemory[16] = new MemorySpot("Q");
            _mainMemory[17] = new MemorySpot("R");
            _mainMemory[18] = new MemorySpot("S");
            _mainMemory[19] = new MemorySpot("T");

        }
        #endregion Constructor

        #region Methods and Properties

        #region ClearMemory
        /// <summary>
        /// Clears all the memory spots out...
        /// </summary>
        public void ClearMemory()
        {
            try
            {
                foreach (MemorySpot memory in _mainMemory)
                {
                    memory.ClearMemory();
                }
                _memorySpotPointer = 0;
            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
            }
        }
        #endregion ClearMemory


        public void AddMemoryValue(char memValue)
        {
            try
            {
                // A spot counts as full after 120 single characters, so character 121 lands in
                // spot B; once spot T is full, further characters are dropped without an error.
                if (!_mainMemory[_memorySpotPointer].MemoryFull)
                {
                    _mainMemory[_memorySpotPointer].AddValue(memValue);

                    if (_mainMemory[_memorySpotPointer].MemoryFull && _memorySpotPointer < _mainMemory.GetLength(0) - 1)
                    {
                        _memorySpotPointer++;
                    }
                }
            }
            catch (Exception ex)
            {
                // The pointer and the character are logged as a separate entry ahead of the
                // exception itself.
                OpSystem.LogException(new Exception("Memory Pointer: " + _memorySpotPointer.ToString() + "\r\nmemValue: " + memValue.ToString()));
                OpSystem.LogException(ex);
            }

        }

        public void AddMemoryValue(char[] memValue)
        {
            try
            {
                // A spot takes an array only if it is exactly 125 long, which marks the spot full
                // and advances the pointer; any other length is ignored and the pointer stays
                // where it is.
                if (!_mainMemory[_memorySpotPointer].MemoryFull)
                {
                    _mainMemory[_memorySpotPointer].AddValue(memValue);

                    if (_mainMemory[_memorySpotPointer].MemoryFull && _memorySpotPointer < _mainMemory.GetLength(0) - 1)
                    {
                        _memorySpotPointer++;
                    }
                }
            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
            }
        }

        public void LoadAdString()
        {
            try
            {
                // Only this method takes the SyncRoot lock; the other members of this class do
                // not.
                lock (_mainMemory.SyncRoot)
                {
                    ClearMemory();
                    char[] ad = Advertisment.ToCharArray();

                    char[] station1Ad = new char[125];
                    char[] station2Ad = new char[125];

                    // Characters 0 to 119 go into the first buffer and the rest start again at
                    // index 0 of the second, leaving zero padding up to 125; text longer than 245
                    // characters would overrun the second buffer, and that error is caught and
                    // logged.
                    for (int i = 0; i < ad.Length; i++)
                    {
                        if (i < 120)
                        {
                            station1Ad[i] = ad[i];
                        }
                        else
                        {
                            station2Ad[i - 120] = ad[i];
                        }
                    }
                    // The pointer stays at 0 while spot A now reports full, so AddMemoryValue adds
                    // nothing until ClearMemory runs again.
                    _mainMemory[0].AddValue(station1Ad);
                    _mainMemory[1].AddValue(station2Ad);
                }
            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
            }
        }

        #endregion Methods and Properties

        #region Properties


        /// <summary>
        /// Returns the internal array itself, so callers see and can change the live spots.
        /// </summary>
        public MemorySpot[] MemoryContents
        {
            get { return _mainMemory; }
        }


        #endregion Properties
    }
}
