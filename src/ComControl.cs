/*
 * Turns score text and display settings into framed commands for one or more LED boards and writes
 * them over a serial port or a TCP connection. Callers run Start first. After that they feed text
 * in with AddScoreToBuffer and flush it with LoadScoreValues, or push whole displays with
 * ClearBoard, ShowClock, SendBarMessage and SendAdString. Most senders load the one shared
 * ScoreBoard.Memory and pass it to SendVariables or SendMemoryToBoard, which wrap it in frames for
 * WriteToComPortSlowly. Every frame begins with 20 NUL characters, SOH, "Z", an address and STX,
 * and ends with EOT. A _networkPortNum above -1 selects TCP everywhere; otherwise the serial port
 * is used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO.Ports;
using System.Net.Sockets;
using CALREBEX.Settings;

namespace CALREBEX
{
    /// <summary>
    /// Drives the LED boards over one serial port or one network connection. Each
    /// SportSourceMapping is one board address, and every frame is sent to each mapping in turn.
    /// </summary>
    public class ComControl : Constants
    {
        /// <summary>
        /// Created by Start in serial mode and null until then. WriteToComPortSlowly also locks on
        /// it so that writes from different threads do not interleave.
        /// </summary>
        private SerialPort comPort = null;
        /// <summary>
        /// Connected by Start in network mode. It is also the lock object that keeps network writes
        /// from interleaving.
        /// </summary>
        private TcpClient _networkClient = null;
        /// <summary>
        /// One memory image shared by every sender and every mapping. Each sender clears or reloads
        /// it before sending, so content from one call does not carry into the next.
        /// </summary>
        private ScoreBoard.Memory scoreBoard = new ScoreBoard.Memory();
        /// <summary>
        /// A private copy of the caller's list, so later changes to that list do not change which
        /// boards are addressed.
        /// </summary>
        private List<SportSourceMapping> _supportedSports = new List<SportSourceMapping>();
        private int _comPortNum = -1;
        private string ipAddress = String.Empty;
        /// <summary>
        /// Any value above -1, including 0, puts Start, Stop and WriteToComPortSlowly into network
        /// mode.
        /// </summary>
        private int _networkPortNum = -1;
        /// <summary>
        /// Holds one pending-text buffer per mapping. AddScoreToBuffer fills it and LoadScoreValues
        /// drains it, and both do so under a lock on this dictionary.
        /// </summary>
        private Dictionary<SportSourceMapping, StringBuilder> _bufferTable = new Dictionary<SportSourceMapping, StringBuilder>();
        /// <summary>
        /// Serial writes are split into pieces of at most this many characters; for example, a
        /// 2500-character frame goes out as 1000, 1000 and 500.
        /// </summary>
        private int MAX_CHUNK_SIZE = 1000;

        #region CONSTRUCTORS
        //serial port COM mode
        public ComControl(List<SportSourceMapping> supportedSports, int comPortNum)
        {
            _supportedSports = new List<SportSourceMapping>(supportedSports);

            _comPortNum = comPortNum;

            //clear out our buffers
            _bufferTable.Clear();
            // Every mapping needs a key here before AddScoreToBuffer or LoadScoreValues indexes
            // it. If the same mapping object appears twice in the list, Add throws here.
            foreach (SportSourceMapping sport in _supportedSports)
            {
                _bufferTable.Add(sport, new StringBuilder());
            }
        }

        //network mode
        public ComControl(List<SportSourceMapping> supportedSports, string ipAddress, int networkPort)
            : this(supportedSports, -1)
        {
            // The chained constructor has already built the buffers with port -1; setting these
            // two fields is what switches the instance to TCP.
            this.ipAddress = ipAddress;
            _networkPortNum = networkPort;
        }
        #endregion

        /// <summary>
        /// Opens the transport once; calling it again reuses the existing client or port. Failures
        /// are only logged, so the caller cannot tell whether the open worked.
        /// </summary>
        public void Start()
        {
            try
            {
                // The TcpClient constructor connects at once, and the serial setup below is
                // skipped.
                if (_networkPortNum > -1)
                {
                    if (_networkClient == null)
                    {
                        _networkClient = new TcpClient(ipAddress, _networkPortNum);
                    }
                    return;
                }

                if (comPort == null)
                {
                    // Opens at 9600 baud, even parity, 7 data bits and 1 stop bit. WriteBufferSize
                    // can only be set while the port is closed, which is why it is set here before
                    // Open.
                    comPort = new SerialPort(OpSystem.GetComPort(_comPortNum), 9600, Parity.Even, 7, StopBits.One);
                    comPort.WriteBufferSize = 4096;
                }

                // An already open port is left alone, so calling Start again does no harm.
                if (!comPort.IsOpen)
                {
                    try
                    {
                        // If the first open fails, a name such as "/dev/ttyS0" is changed to
                        // "/dev/ttyUSB0" and tried once more. A second failure is caught and
                        // logged by the outer catch.
                        comPort.Open();
                    }
                    catch
                    {
                        //linux naming convention workaround
                        comPort.PortName = comPort.PortName.Replace("/dev/ttyS", "/dev/ttyUSB");
                        comPort.WriteBufferSize = 4096;
                        comPort.Open();
                    }
                }
            }
            catch (Exception ce)
            {
                OpSystem.LogException(ce);
            }
        }//end Start

        #region EXTERNAL METHODS
        /// <summary>
        /// For each mapping, this sends the cleared memory as variables and then the memory-layout
        /// frames. Finally it sends a cleared memory frame with the configured mode, color and
        /// speed. ConfigureMemory loops over every mapping itself, so with three mappings one
        /// ClearBoard sends nine layout frames.
        /// </summary>
        public void ClearBoard()
        {
            foreach (SportSourceMapping sportMapping in _supportedSports)
            {
                try
                {
                    MainWindow.UpdateStatus("Clearing the board");

                    scoreBoard.ClearMemory();
                    SendVariables(sportMapping);

                    ConfigureMemory();
                    scoreBoard.ClearMemory();
                    SendMemoryToBoard(GeneralSettings.ModeForBoard, GeneralSettings.ColorForBoard, GeneralSettings.SpeedForBoard.ToString(), sportMapping);
                }
                catch (Exception dbe)
                {
                    OpSystem.LogException(dbe);
                }
            }
        }

        /// <summary>
        /// Sends two frames per mapping. The first carries "E", a space and the time. The second
        /// uses the SendMemoryToBoard layout with mode "b", color "1" and 0x13 in the speed
        /// position, and it carries no memory spots.
        /// </summary>
        public void ShowClock()
        {
            foreach (SportSourceMapping sportMapping in _supportedSports)
            {
                try
                {
                    StringBuilder command = new StringBuilder();

                    command.Append('\0', 20);
                    command.Append('\x01');
                    command.Append("Z");
                    // In MultiSerial mode every board gets "00". Otherwise Destination is written
                    // as uppercase hex padded to two digits, so 10 becomes "0A". PadLeft never
                    // shortens, so 256 gives "100".
                    command.Append(GeneralSettings.CommunicationType == GeneralSettings.CommunicationMode.MultiSerial ?
                        "00" : sportMapping.Destination.ToString("X").PadLeft(2, '0'));
                    command.Append('\x02');
                    command.Append("E");
                    command.Append(Constants.SPACE);
                    // The clock is set as HHMM in 24-hour form, e.g. 9:05 becomes "0905".
                    command.Append(DateTime.Now.ToString("HHmm"));
                    command.Append('\x04');

                    //send the data
                    WriteToComPortSlowly(command.ToString());

                    // A new builder is needed because the second frame must not contain the first
                    // one.
                    command = new StringBuilder();

                    command.Append('\0', 20);
                    command.Append('\x01');
                    command.Append("Z");
                    command.Append(GeneralSettings.CommunicationType == GeneralSettings.CommunicationMode.MultiSerial ?
                        "00" : sportMapping.Destination.ToString("X").PadLeft(2, '0'));
                    command.Append('\x02');
                    command.Append("A");
                    command.Append("A");
                    command.Append('\x1b');
                    command.Append("0");
                    command.Append("b");
                    command.Append('\x1c' + "1");
                    command.Append('\x13');
                    command.Append('\x04');

                    WriteToComPortSlowly(command.ToString());
                }
                catch (Exception ecp)
                {
                    OpSystem.LogException(ecp);
                }
            }
        }

        /// <summary>
        /// Each mapping's buffer is read and emptied while the lock is held, so no text appended in
        /// between is lost. The lock is held during every serial or network write, so
        /// AddScoreToBuffer waits until all boards have been sent.
        /// </summary>
        public void LoadScoreValues()
        {
            lock (_bufferTable)
            {
                char[] messageContents = null;
                foreach (SportSourceMapping sportMapping in _supportedSports)
                {
                    try
                    {
                        messageContents = _bufferTable[sportMapping].ToString().ToCharArray();

                        // Empties the buffer so that the same text is not sent again. An empty
                        // buffer still clears the memory and calls SendVariables.
                        _bufferTable[sportMapping].Length = 0;

                        scoreBoard.ClearMemory();

                        for (int i = 0; i < messageContents.Length; i++)
                        {
                            scoreBoard.AddMemoryValue(messageContents[i]);
                        }

                        MainWindow.UpdateStatus("Sending out scores to the board...");
                        SendVariables(sportMapping);
                    }
                    catch (Exception fme)
                    {
                        OpSystem.LogException(fme);
                    }
                }
            }
        }//end function

        /// <summary>
        /// Every mapping receives the same characters. A null array throws at Length; that error is
        /// caught and logged separately for each mapping.
        /// </summary>
        public void SendBarMessage(char[] currentBarMessage)
        {
            // ClearBoard loops over all mappings, so it runs once, before any board gets the message.
            ClearBoard();
            foreach (SportSourceMapping sportMapping in _supportedSports)
            {
                try
                {
                    scoreBoard.ClearMemory();

                    for (int i = 0; i < currentBarMessage.Length; i++)
                    {
                        scoreBoard.AddMemoryValue(currentBarMessage[i]);
                    }

                    // Send M-format message
                    SendMemoryToBoard(GeneralSettings.ModeForBoard, "C", '\x15'.ToString(), sportMapping);
                }
                catch (Exception ebe)
                {
                    OpSystem.LogException(ebe);
                }
            }
        }//end function

        /// <summary>
        /// ClearBoard and ShowClock each loop over all mappings. So for every mapping here, every
        /// board is cleared twice and shown the clock. With two mappings the calling thread is
        /// blocked for at least 30 seconds plus transfer time. initialAdvertisement only changes
        /// the status text.
        /// </summary>
        public void SendAdString(bool initialAdvertisement)
        {
            foreach (SportSourceMapping sportMapping in _supportedSports)
            {
                try
                {
                    ClearBoard();
                    ShowClock();

                    // Fill the display with test message
                    scoreBoard.LoadAdString();

                    if (initialAdvertisement)
                    {
                        MainWindow.UpdateStatus("Sending test message to the board. This will take about 15 seconds...");
                    }
                    else
                    {
                        MainWindow.UpdateStatus("Sending Advertisment to the board. This will take about 15 seconds...");
                    }

                    // Send M-format message
                    SendMemoryToBoard("t", "C", '\x15'.ToString(), sportMapping);

                    // Keeps the advertisement on the board for 15 seconds before the ClearBoard
                    // call below wipes every board.
                    Thread.Sleep(15000);

                    ClearBoard();
                }
                catch (Exception sae)
                {
                    OpSystem.LogException(sae);
                }
            }
        }

        #endregion

        #region PRIVATE METHODS
        #region CONTENT SENDING
        /// <summary>
        /// Builds one "A"/"A" frame: ESC, '0', the mode, 0x1C with the color, the speed, then each
        /// memory spot. The speed string is appended as it is; ClearBoard passes the digits of
        /// SpeedForBoard, while the other callers pass the single character 0x15.
        /// </summary>
        private void SendMemoryToBoard(string mode, string color, string speed, SportSourceMapping sportMapping)
        {
            try
            {
                // With BigBoardSettings, a 2-second pause comes both before and after each memory
                // frame.
                if (GeneralSettings.BigBoardSettings)
                {
                    Thread.Sleep(2000);
                }

                StringBuilder command = new StringBuilder();

                command.Append('\0', 20);
                command.Append('\x01');                 //SOH
                command.Append("Z");                    //Boslyce flag
                command.Append(GeneralSettings.CommunicationType == GeneralSettings.CommunicationMode.MultiSerial ?
                    "00" : sportMapping.Destination.ToString("X").PadLeft(2, '0'));     //Port address
                command.Append('\x02');                 //STX
                command.Append("A");                    //command - send to a port
                command.Append("A");                    //sub command - save to a memory
                command.Append('\x1b');
                command.Append('0');                    // set scroll mode
                command.Append(mode);
                command.Append('\x1c' + color);          // set color
                command.Append(speed);                  // set speed

                // Each spot adds DLE, its name and its value. For example, a spot named A holding
                // 12 adds 0x10, "A", "12".
                foreach (ScoreBoard.MemorySpot spot in scoreBoard.MemoryContents)
                {
                    command.Append('\x10'); //DLE
                    command.Append(spot.MemoryName);
                    command.Append(spot.MemoryValue);
                }

                command.Append('\x04');

                //send the data
                WriteToComPortSlowly(command.ToString());

                if (GeneralSettings.BigBoardSettings)
                {
                    Thread.Sleep(2000);
                }
            }
            catch (Exception smt)
            {
                OpSystem.LogException(smt);
            }
        }

        /// <summary>
        /// Closes the transport that the current mode uses. If Start never created it, the call
        /// throws and the error is logged.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (_networkPortNum > -1)
                {
                    _networkClient.Close();
                }
                else
                {
                    comPort.Close();
                }
            }
            catch (Exception pe)
            {
                OpSystem.LogException(pe);
            }
        }

        /// <summary>
        /// Appends to every mapping that has this sport enabled. A name that matches no code is
        /// silently ignored. The lock keeps LoadScoreValues from reading a buffer while it grows.
        /// </summary>
        public void AddScoreToBuffer(string sportName, string scoreContent)
        {
            lock (_bufferTable)
            {
                foreach (SportSourceMapping section in _supportedSports)
                {
                    //pretty much if these boards are linked up, they will always all be enabled/disabled at the same time, so either add it or don't
                    if (sportName == MLB && section.MLBEnabled ||
                        sportName == NFL && section.NFLEnabled ||
                        sportName == NBA && section.NBAEnabled ||
                        sportName == NHL && section.NHLEnabled ||
                        sportName == NcaaFootball && section.NCAAFootballEnabled ||
                        sportName == NcaaBasketball && section.NCAABasketballEnabled ||
                        sportName == NcaaHockey && section.NCAAHockeyEnabled ||
                        sportName == PGA && section.PGAEnabled ||
                        sportName == Nascar && section.NASCAREnabled ||
                        sportName == CFL && section.CFLEnabled)
                    {
                        // Text keeps building up here until LoadScoreValues drains it. Consecutive
                        // calls are joined with no separator.
                        _bufferTable[section].Append(scoreContent);
                    }
                }
            }
        }
        #endregion

        #region EXCUSIVE COMM SECTION

        /// <summary>
        /// Sends one "G" frame for each memory spot, and nothing when the memory holds no spots.
        /// With BigBoardSettings it waits until the serial output buffer is empty and then another
        /// 500 ms per spot, so 10 spots take at least 5 seconds.
        /// </summary>
        private void SendVariables(SportSourceMapping sportMapping)
        {
            try
            {
                StringBuilder command;

                foreach (ScoreBoard.MemorySpot spot in scoreBoard.MemoryContents)
                {
                    command = new StringBuilder();

                    command.Append('\0', 20);
                    command.Append('\x01');                 //SOH
                    command.Append("Z");                    //Boslyce flag
                    command.Append(GeneralSettings.CommunicationType == GeneralSettings.CommunicationMode.MultiSerial ?
                        "00" : sportMapping.Destination.ToString("X").PadLeft(2, '0'));     //Port address
                    command.Append('\x02');                 //STX
                    command.Append("G");                     // send variable
                    command.Append(spot.MemoryName);    // variable name
                    command.Append(spot.MemoryValue);
                    command.Append('\x04');                 //EOT

                    //send the data
                    WriteToComPortSlowly(command.ToString());

                    if (GeneralSettings.BigBoardSettings)
                    {
                        while (comPort.BytesToWrite > 0)
                        {
                            Thread.Sleep(1);
                        }

                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception rme)
            {
                OpSystem.LogException(rme);
            }
        }

        /// <summary>
        /// Sends one "E$" frame per mapping. The body is the same fixed set of fields for every
        /// board; only the address differs. ClearBoard also calls this once per mapping.
        /// </summary>
        public void ConfigureMemory()
        {
            foreach (SportSourceMapping sportMapping in _supportedSports)
            {
                try
                {
                    StringBuilder command = new StringBuilder();

                    command.Append('\0', 20);
                    command.Append('\x01');                 //SOH
                    command.Append("Z");                    //Boslyce flag
                    command.Append(GeneralSettings.CommunicationType == GeneralSettings.CommunicationMode.MultiSerial ?
                        "00" : sportMapping.Destination.ToString("X").PadLeft(2, '0'));     //Port address
                    command.Append('\x02');               //STX
                    command.Append("E");                    //command - send to memory
                    command.Append("$");                    //can be A, B, or C

                    // total length of string in hexidecimal
                    command.Append("AAU00FDFFFE");
                    command.Append("BAU00FDFFFE");

                    // data string
                    command.Append("ABL007D0000");
                    command.Append("BBL007D0000");
                    command.Append("CBL007D0000");
                    command.Append("DBL007D0000");
                    command.Append("EBL007D0000");
                    command.Append("FBL007D0000");
                    command.Append("GBL007D0000");
                    command.Append("HBL007D0000");
                    command.Append("IBL007D0000");
                    command.Append("JBL007D0000");
                    command.Append("KBL007D0000");
                    command.Append("LBL007D0000");
                    command.Append("MBL007D0000");
                    command.Append("NBL007D0000");
                    command.Append("OBL007D0000");
                    command.Append("PBL007D0000");
                    command.Append("QBL007D0000");
                    command.Append("RBL007D0000");
                    command.Append("SBL007D0000");
                    command.Append("TBL007D0000");

                    command.Append('\x04');

                    //send the data
                    WriteToComPortSlowly(command.ToString());
                }
                catch (Exception cme)
                {
                    OpSystem.LogException(cme);
                }
            }
        }

        /// <summary>
        /// In network mode the whole frame is encoded as ASCII and written in one call. Any
        /// character above 0x7F becomes '?'. In serial mode the frame is written in chunks, and the
        /// method returns only after the driver's output buffer is empty.
        /// </summary>
        private void WriteToComPortSlowly(string contentToWrite)
        {
            if (_networkPortNum > -1)
            {
                byte[] frame = Encoding.ASCII.GetBytes(contentToWrite);
                lock (_networkClient)
                {
                    _networkClient.GetStream().Write(frame, 0, frame.Length);
                }
                return;
            }

            lock (comPort)
            {
                bool allWritten = false;

                while (!allWritten)
                {
                    //write the memory out in chucks at a time
                    //if the chunk size is too big, the FIFO in the com port or in the Windows port driver fills up, and data is dropped
                    //this mostly affects serial mode, because the data must be converted down from USB to serial
                    if (contentToWrite.Length > MAX_CHUNK_SIZE)
                    {
                        comPort.Write(contentToWrite.Substring(0, MAX_CHUNK_SIZE));

                        // Polls every 50 ms until the driver has sent this chunk, so the next
                        // chunk never piles up behind it. This blocks the calling thread.
                        while (comPort.BytesToWrite > 0)
                        {
                            Thread.Sleep(50);
                        }

                        // Drops the part already sent. A 2500-character frame loops as 1500
                        // remaining, then 500, which finishes in the else branch.
                        contentToWrite = contentToWrite.Remove(0, MAX_CHUNK_SIZE);
                    }
                    else
                    {
                        // The last or only piece is drained the same way before the loop ends.
                        comPort.Write(contentToWrite);

                        while (comPort.BytesToWrite > 0)
                        {
                            Thread.Sleep(50);
                        }

                        allWritten = true;
                    }
                }
            }
        }
        #endregion
        #endregion PRIVATE METHODS
    }
}
