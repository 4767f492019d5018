using System;
using CALREBEX;
namespace CALREBEX.ScoreBoard
{
    /// <summary>
    /// One named board slot: a 125-character buffer of which single-character adds use the first
    /// 120.
    /// </summary>
    class MemorySpot
    {
        #region Global Vars
        


        private string _name = string.Empty;
        /// <summary>
        /// Single-char adds stop at index 119: the check allows positions up to 125 - 6 = 119,
        /// giving 120 characters.
        /// </summary>
        private char[] _memoryValue = new char[125];
        private int _memorySpotPointer = 0;

      
        #endregion Global Vars

        #region Constructor
        public MemorySpot(string name)
        {
            _name = name;
        }
        #endregion Constructor

        #region Methods and Properties

        #region AddValue - Private
        /// <summary>
        /// Adds the memory value to the array for the Memory Spcae ... If the Spcae is full, it does not 
        /// do anything
        /// </summary>
        /// <param name="memoryValue"></param>
        public void AddValue(char memoryContents)
        {
            try
            {
                // Ok do not Add the Value, if it has too many...
                // Max Characters - 120 Per Memory Spot
                if (_memorySpotPointer <= (_memoryValue.GetLength(0)-6))
                {
                    _memoryValue[_memorySpotPointer] = memoryContents;
                    _memorySpotPointer++;
                }
            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
            }
        }

        /// <summary>
        /// An array of exactly 125 replaces the buffer by reference, so the caller's array becomes
        /// this slot's storage. The slot is then marked full.
        /// </summary>
        public void AddValue(char[] memoryContents)
        {
            try
            {
                // Ok do not Add the Value, if it has too many...
                // Max Characters - 120 Per Memory Spot
                if (memoryContents.GetLength(0) == _memoryValue.GetLength(0))
                {
                    _memoryValue = memoryContents;
                    _memorySpotPointer = _memoryValue.GetLength(0);
                }
            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
            }
        }

        public void ClearMemory()
        {
            try
            {
                for (int i = 0; i < _memoryValue.GetLength(0); i++)
                {
                    // Resets each place to '\0'. After an array add, this also clears the caller's
                    // array.
                    _memoryValue[i] = new char();
                }
            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
            }
            finally
            {
                // The pointer resets even if clearing throws, so the slot always accepts new input
                // afterwards.
                _memorySpotPointer = 0;
            }
        }

        #endregion AddValue - Private


        #endregion Methods and Properties

        #region Properties

      

        /// <summary>
        /// 120 Chars + Environ Chars if needed...
        /// </summary>
        public char[] MemoryValue
        {
            get { return _memoryValue; }
           
        }

        public string MemoryName
        {
            get { return _name; }
         
        }

        public bool MemoryFull
        {
            get
            {
                // True from 120 characters on, so a slot filled by an array add (pointer 125) also
                // counts as full.
                return _memorySpotPointer > (_memoryValue.GetLength(0) - 6);
            }
        }
        #endregion Properties



    }
}
