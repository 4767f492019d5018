/*
 * Runs a Windows Forms front end that feeds score text to one or more display boards. A background
 * thread checks this machine's serial number against a list fetched from the web, checks for a
 * newer version, builds the board connections and asks for scores, then waits a day and checks
 * again. A one-second timer counts down to settings and score refreshes and fits configured bar
 * messages in between. When SportsManager raises ScoresUpdated, UpdateGrid rebuilds the grid and
 * each sport's text, detaches the timer, and a worker thread loads every board before a fresh
 * timer starts. Boolean fields shared between these threads decide what each tick is allowed to
 * do.
 */
using System;
using System.Net;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using CALREBEX.Sports;
using CALREBEX.Settings;
using CALREBEX.Web;

namespace CALREBEX
{
	public class MainWindow : System.Windows.Forms.Form
	{
		#region Constants
		/// <summary>
		/// Serves as both the DataTable column name and the column style's MappingName; the grid
		/// shows the column only while the two match.
		/// </summary>
		private const string COLUMN_1 = "Sports Displayed";
		/// <summary>
		/// Counted in timer ticks, so 1800 ticks at one per second is about thirty minutes between
		/// settings refreshes.
		/// </summary>
		private const int UPDATE_SETTINGS_INTERVAL_IN_SECONDS = 1800;
		/// <summary>
		/// A refresh fires once the counter exceeds this value, so one cycle takes 31 ticks.
		/// </summary>
		private const int UPDATE_SCORES_INTERVAL_IN_SECONDS = 30;
		private const int DISPLAY_ADVERTISEMENT_IN_SECONDS = 1800;
		private const int ONE_SECOND_IN_MILLISECONDS = 1000;
		#endregion
		#region UI variables
		private System.Windows.Forms.Button btnMLB;
		private System.Windows.Forms.Button btnNASCAR;
		private System.Windows.Forms.Button btnNFL;
		private System.Windows.Forms.Button btnNCAAFOOTBALL;
		private System.Windows.Forms.Button btnCFL;
		private System.Windows.Forms.Button btnPGA;
		private System.Windows.Forms.Button btnNBA;
		private System.Windows.Forms.Button btnNCAABASKETBALL;
		private System.Windows.Forms.Button btnNHL;
		private System.Windows.Forms.Button btnNCAAHOCKEY;
		private System.Windows.Forms.Button btnPBA;
		private System.Windows.Forms.Button btnSPECIALEVENT;
		private System.Windows.Forms.Button btnSettings;
		private System.Windows.Forms.Button btnMessages;
		private System.Windows.Forms.Label lblGamesBeingShown;
		private System.Windows.Forms.Label lblcolorCodes;
		private System.Windows.Forms.Label lblAqua;
		private System.Windows.Forms.Label lblGreen;
		private System.Windows.Forms.Label lblRed;
		private System.Windows.Forms.Label lblYellow;
		private System.Windows.Forms.Label lblWhite;
		private System.Windows.Forms.Label lblNotBegun;
		private System.Windows.Forms.Label lblInProgress;
		private System.Windows.Forms.Label lblFinished;
		private System.Windows.Forms.Label lblFuture;
		private System.Windows.Forms.Label lblSpecialEvent;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label logo;
		private System.Windows.Forms.Label lblGarsatixQuestionMark;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem fileMenuItem;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGrid gamesDisplayedGrid;
		private System.Windows.Forms.DataGridTableStyle DGStyle;
		private System.Windows.Forms.ContextMenu iconContextMenu;
		private System.Windows.Forms.MenuItem configureMenuItem;
		private System.Windows.Forms.MenuItem seperatorMenuItem;
		private System.Windows.Forms.MenuItem exitMenuItem;
		private System.Windows.Forms.MenuItem exitMainMenuItem;
		private System.Windows.Forms.GroupBox registerGroupBox;
		private System.Windows.Forms.Button btnRegister;
		private System.Windows.Forms.Label lblRegister;
		private System.Windows.Forms.TextBox txtRegister;
		#endregion
		private NotifyIcon _trayIcon;
		private Thread _authenticateThread;
		private DataTable dataTable = new DataTable();
		private System.Windows.Forms.Timer _clock;
		/// <summary>
		/// Board connections. SetupComControls replaces the whole set while holding a lock on this
		/// list, and the code that takes the same lock sees either the old set or the new one.
		/// </summary>
		private List<ComControl> _comControls = new List<ComControl>();
		/// <summary>
		/// Backing field for StatusChanged. UpdateStatus invokes it directly.
		/// </summary>
		private static UpdateStatusLabelDelegate _statusChanged;
		public delegate void UpdateGridDelegate();
		public delegate void UpdateRegisterInfoDelegate(Boolean visible);
		private delegate void GeneralUpdateDelegate();
		public delegate void UpdateStatusLabelDelegate(String UpdatedStatus);
		/// <summary>
		/// The accessors use a lock-free retry loop. If another thread swaps the handler list
		/// between the read and the CompareExchange, the loop combines or removes again against the
		/// newer list.
		/// </summary>
		public static event UpdateStatusLabelDelegate StatusChanged
		{
			add
			{
				UpdateStatusLabelDelegate oldHandlers, newHandlers;
				
				do
				{
					oldHandlers = _statusChanged;
					newHandlers = (UpdateStatusLabelDelegate)Delegate.Combine(oldHandlers, value);
				}
				while (Interlocked.CompareExchange(ref _statusChanged, newHandlers, oldHandlers) != oldHandlers);
			}
			remove
			{
				UpdateStatusLabelDelegate oldHandlers, newHandlers;
				
				do
				{
					oldHandlers = _statusChanged;
					newHandlers = (UpdateStatusLabelDelegate)Delegate.Remove(oldHandlers, value);
				}
				while (Interlocked.CompareExchange(ref _statusChanged, newHandlers, oldHandlers) != oldHandlers);
			}
		}
		/// <summary>
		/// Cleared by Dispose and by closing the window, which ends the authentication loop at its
		/// next check.
		/// </summary>
		private Boolean _running = true;
		private Boolean _authenticated = false;
		private Boolean _registering = false;
		/// <summary>
		/// Set while settings and scores are being fetched and cleared in UpdateGrid's finally
		/// block. While it is set, ticks do nothing.
		/// </summary>
		private Boolean _gettingAnUpdate = false;
		private Boolean _displayingBarMessage = false;
		/// <summary>
		/// After a bar message is sent, the next ten ticks return early. The eleventh tick resets
		/// the wait and goes on.
		/// </summary>
		private Boolean _waitingTenSeconds = false;
		private Boolean _installNewVersion = false;
		private Boolean _checkingForUpdate = false;
		private int _waitingTime = 0;
		private String _myBarName = String.Empty;
		/// <summary>
		/// Shared with SportsManager. Setting RequestForUpdate under a lock on this object signals
		/// that scores are wanted.
		/// </summary>
		private RequestUpdate _updateScoresRequest = new RequestUpdate();
		/// <summary>
		/// Passed to the settings, messages and favorites windows as well as SportsManager.
		/// </summary>
		private RequestUpdate _updateFTPRequest = new RequestUpdate();
		/// <summary>
		/// These counters count timer ticks, so each unit is about one second.
		/// </summary>
		private int _barSettingsCounter = 0;
		private int _scoresUpdateCounter = 0;
		private int _advertisementCounter = 0;
		private int _lastBarMessage = 0;
		private int _displayingBarMessageTime = 0;
		private int _currentBarMessageInterval = 0;
		private SportsManager _sportsManager = null;
		private SettingsWindow _settingsWindow = null;
		private MessagesWindow _messagesWindow = null;
		private MenuItem mnuAbout;
		private readonly TimeSpan REAUTHENTICATE_PERIOD = TimeSpan.FromHours(24);
		/// <summary>
		/// Controls must exist before the manager and the grid style use them. The timer starts at
		/// once, but its ticks do nothing until the background thread sets _authenticated. The
		/// thread is a background thread, so it does not keep the process alive after the form
		/// closes.
		/// </summary>
		public MainWindow()
		{
			InitializeComponent();
			_sportsManager = new SportsManager(this._updateScoresRequest, _updateFTPRequest);
			MainWindow.StatusChanged += new MainWindow.UpdateStatusLabelDelegate(UpdateStatusLabel);
			ChooseFavoritesWindow.FavoritesChanged += new UpdateGridDelegate(UpdateGrid);
			SportsManager.ScoresUpdated += new UpdateGridDelegate(UpdateGrid);

			SetupTimer();

			_authenticateThread = new Thread(AuthenticatingThread);
			_authenticateThread.IsBackground = true;
			_authenticateThread.Start(new UpdateStatusLabelDelegate(UpdateStatusLabel));

			SetupGrid();
		}

		public void UpdateStatusLabel(String updatedStatus)
		{
			try
			{
				// InvokeRequired required compares the thread ID of the
				// calling thread to the thread ID of the creating thread.
				// If these threads are different, it returns true.
				if (this.InvokeRequired)
				{
					// Invoke blocks the calling thread until the UI thread has set the label.
					this.Invoke(new UpdateStatusLabelDelegate(UpdateStatusLabel), new object[] { updatedStatus });
				}
				else
				{
					lblStatus.Text = updatedStatus;
					// Repaints at once, so the status shows even while the UI thread is busy with
					// long work.
					this.Refresh();
				}
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}
		}

		private void SetupGrid()
		{

			try
			{
				DGStyle = new DataGridTableStyle();
				DataGridColumnStyle dgColumnStyle1 = new GarsatixColumnStyle();
				dgColumnStyle1.Alignment = HorizontalAlignment.Right;
				dgColumnStyle1.MappingName = COLUMN_1;
				dgColumnStyle1.Width = gamesDisplayedGrid.Width - 4;
				DGStyle.GridColumnStyles.Add(dgColumnStyle1);

				DGStyle.AllowSorting = true;
				DGStyle.RowHeadersVisible = false;

				// Only the first table gets its column here. UpdateGrid builds a new table with
				// the same column on every refresh.
				this.dataTable.Columns.Add(COLUMN_1);

				this.gamesDisplayedGrid.TableStyles.Add(DGStyle);


			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}
		}

		private void SetupTimer()
		{
			try
			{
				_clock = new System.Windows.Forms.Timer();
				_clock.Interval = ONE_SECOND_IN_MILLISECONDS;
				_clock.Tick += new EventHandler(Timer_Tick);
				_clock.Start();
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}
		}

		private void UpdateRegisterTextbox(String updatedRegisterInfo)
		{
			try
			{
				// InvokeRequired required compares the thread ID of the
				// calling thread to the thread ID of the creating thread.
				// If these threads are different, it returns true.
				if (this.InvokeRequired)
				{
					this.Invoke(new UpdateStatusLabelDelegate(UpdateRegisterTextbox), new object[] { updatedRegisterInfo });
				}
				else
				{
					txtRegister.Text = updatedRegisterInfo;
				}
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}
		}

		private void UpdateGrid()
		{
			try
			{
				// InvokeRequired required compares the thread ID of the
				// calling thread to the thread ID of the creating thread.
				// If these threads are different, it returns true.
				if (this.InvokeRequired)
				{
					this.Invoke(new UpdateGridDelegate(UpdateGrid));
				}
				else
				{
					StringBuilder desc = new StringBuilder();

					// A new table each pass replaces the old rows entirely; clearing is not
					// needed.
					dataTable = new DataTable();
					dataTable.Columns.Add(COLUMN_1);

					foreach (Sport sport in _sportsManager.AllSports)
					{
						// desc is reset for each sport, so each AddScoreToBuffer call gets one
						// sport's text. A sport that is hidden or has no events passes an empty
						// string.
						desc.Length = 0;
						Boolean sportAdded = false;
						if (sport.DisplayThisSport)
						{
							foreach (Event ev in sport.ScoresList)
							{
								if (!sportAdded)
								{
									DataRow workRow1;
									workRow1 = dataTable.NewRow();

									// The title row appears only before a sport's first event, so
									// a sport with no events adds no grid rows at all.
									workRow1[COLUMN_1] = Event.GameStatus.TitleBar + "%" + sport.FormalName;
									dataTable.Rows.Add(workRow1);
									sportAdded = true;
									if (GeneralSettings.DisplaySportBeforeScores)
									{
										// Example: with SpacesBetweenScores 3, FormalName "Golf"
										// and events "A" and "B", the text is "Golf Update   A   B
										// ". With 0, the text is "Golf Update\r\nA\r\nB\r\n".
										desc.Append(sport.FormalName + " Update");
										if (GeneralSettings.SpacesBetweenScores > 0)
										{
											desc.Append(' ', GeneralSettings.SpacesBetweenScores);
											if (sport.ExtraTitleInfo.Length > 0)
											{
												desc.Append(sport.ExtraTitleInfo);
												desc.Append(' ', GeneralSettings.SpacesBetweenScores);
											}
										}
										else
										{
											desc.Append("\r\n");
											if (sport.ExtraTitleInfo.Length > 0)
											{
												desc.Append(sport.ExtraTitleInfo);
												desc.Append("\r\n");
											}
										}
									}
								}

								DataRow workRow = dataTable.NewRow();
								// The status and the display text share one cell, separated by
								// "%".
								workRow[COLUMN_1] = ev.Status + "%    " + ev.EventString;
								desc.Append(ev.EventString);
								if (GeneralSettings.SpacesBetweenScores > 0)
								{
									desc.Append(' ', GeneralSettings.SpacesBetweenScores);
								}
								else
								{
									desc.Append("\r\n");
								}
								
								dataTable.Rows.Add(workRow);
							}
						}
						lock (_comControls)
							foreach (ComControl _comControl in _comControls)
							{
								_comControl.AddScoreToBuffer(sport.Description, desc.ToString());
							}

					}
					dataTable.AcceptChanges();

					gamesDisplayedGrid.DataSource = dataTable.DefaultView;

					UpdateStatusLabel("Sending scores out to the board...");
					// Strips the last line break, which belongs to the last sport's text. A text
					// that is only "\r\n" sits at index 0 and is left as it is.
					if (desc.ToString().LastIndexOf("\r\n") > 0)
					{
						desc = desc.Remove(desc.ToString().LastIndexOf("\r\n"), "\r\n".Length);
					}

					// Detaching the tick handler stops new score requests while the boards load.
					// SendScoresBackgroundThread restores it through TurnOnTimer.
					TurnOffTimer();
					new Thread(new ParameterizedThreadStart(SendScoresBackgroundThread)).Start(desc);
				}
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}
			finally
			{
				// Runs even when the rebuild throws, so the ticks resume counting.
				_gettingAnUpdate = false;
			}
		}

		/// <summary>
		/// Runs on its own thread because sending to serial or network boards can be slow; the
		/// timer comes back only after every control has loaded its scores. It sends to a copy of
		/// the list, so a rebuild of the controls meanwhile does not break the loop.
		/// </summary>
		private void SendScoresBackgroundThread(object boardText)
		{
			ComControl[] comControls;
			lock (_comControls)
				comControls = _comControls.ToArray();
			foreach (ComControl _comControl in comControls)
			{
				_comControl.LoadScoreValues();
			}
			TurnOnTimer();
		}

		/// <summary>
		/// A newly created delegate to the same method on the same target compares equal, so this
		/// removal works. The timer keeps running but calls nothing.
		/// </summary>
		private void TurnOffTimer()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new UpdateGridDelegate(TurnOffTimer));
			}
			else
				_clock.Tick -= new EventHandler(Timer_Tick);
		}

		private void TurnOnTimer()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new UpdateGridDelegate(TurnOnTimer));
			}
			else
			{
				// Removing the handler first means it is never attached twice. The tick counters
				// are not reset, so the countdowns carry on from where they paused.
				_clock.Tick -= new EventHandler(Timer_Tick);
				_clock.Dispose();
				_clock = new System.Windows.Forms.Timer();
				_clock.Interval = ONE_SECOND_IN_MILLISECONDS;
				_clock.Tick += new EventHandler(Timer_Tick);
				_clock.Start();
			}
		}

		private void GetScoresAndSettings()
		{
			try
			{
				// Set before the settings download so ticks stay idle until UpdateGrid clears the
				// flag after scores arrive.
				_gettingAnUpdate = true;

				_sportsManager.UpdateSettings();

				lock (_updateScoresRequest)
					_updateScoresRequest.RequestForUpdate = true;
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}
		}

		private void SetRegisterVisiblitiy(Boolean visible)
		{
			try
			{
				// InvokeRequired required compares the thread ID of the
				// calling thread to the thread ID of the creating thread.
				// If these threads are different, it returns true.
				if (this.InvokeRequired)
				{
					this.Invoke(new UpdateRegisterInfoDelegate(SetRegisterVisiblitiy), new object[] { visible });
				}
				else
				{
					registerGroupBox.Visible = visible;
				}
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}
		}

		private void CloseProgram()
		{
			try
			{
				// InvokeRequired required compares the thread ID of the
				// calling thread to the thread ID of the creating thread.
				// If these threads are different, it returns true.
				if (this.InvokeRequired)
				{
					// Called from the authentication thread. Invoke moves Close onto the UI
					// thread, which then raises Closing.
					this.Invoke(new GeneralUpdateDelegate(CloseProgram));
				}
				else
				{
					this.Close();
				}
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}
		}

		/// <summary>
		/// Loops until shutdown. On success it checks for a new version (one found closes the program
		/// and ends the loop), starts the board controls, asks for scores, then sleeps for a day
		/// before authenticating again. On failure it shows
		/// the register box, counts down 15 seconds, and stops the countdown early when the user
		/// clicks Register.
		/// </summary>
		private void AuthenticatingThread(Object authenticateStatus)
		{
			while (_running)
			{
				try
				{
					this.UpdateStatusLabel("Authenticating...");

					SetRegisterVisiblitiy(false);

					// On a match, LookupSerialNumber also stores the bar name in _myBarName.
					_authenticated = LookupSerialNumber(OpSystem.GetSerialNumber());
					if (_authenticated)
					{
						//Remove the installer files left from a previous update
						if (File.Exists(OpSystem.RelativePath + "Installer.exe"))
						{
							File.Delete(OpSystem.RelativePath + "Installer.exe");
						}

						if (File.Exists(OpSystem.RelativePath + "Installer.pdb"))
						{
							File.Delete(OpSystem.RelativePath + "Installer.pdb");
						}
						// Keeps ticks idle during the version check.
						_checkingForUpdate = true;

						UpdateStatusLabel("Checking for new version.  This will take a moment.");

						//Check for new version
						if (WebStuff.CheckForUpdate())
						{
							_installNewVersion = true;
							this.UpdateStatusLabel("New version was found.  Program will exit to install new version.");
							CloseProgram();
							// Leaves _checkingForUpdate set, so ticks stay idle until exit.
							// _installNewVersion makes the closing handler launch the installer.
							return;
						}
						else
						{
							_installNewVersion = false;
						}
						_checkingForUpdate = false;

						ComponentResourceManager resources = new ComponentResourceManager(typeof(MainWindow));
						SetRegisterVisiblitiy(false);
						// The bar name must reach the manager before UpdateSettings runs.
						_sportsManager.MyBarName = _myBarName;
						_sportsManager.UpdateSettings();
						this.UpdateStatusLabel("You were authenticated");
						// Stops and replaces any existing controls, so the daily re-authentication
						// rebuilds the boards.
						SetupComControls();
						foreach (ComControl _comControl in _comControls)
						{
							_comControl.Start();
						}

						// Sets _gettingAnUpdate and asks for scores. The boards are then cleared
						// and the timer is recreated.
						GetScoresAndSettings();
						foreach (ComControl _comControl in _comControls)
						{
							_comControl.ClearBoard();
						}
						TurnOnTimer();

						//Put this thing back to sleep again for 24 hours
						Thread.Sleep(REAUTHENTICATE_PERIOD);
					}
					else
					{
						SetRegisterVisiblitiy(true);

						// The status counts down from 15 to 1, one second each. Clicking Register
						// sets _registering and ends the countdown early.
						int waitTime = 15;
						while (_running && !_registering && waitTime > 0)
						{
							this.UpdateStatusLabel("You were not authenticated. Authenticating again in " + waitTime.ToString() + " seconds.");
							waitTime--;
							Thread.Sleep(ONE_SECOND_IN_MILLISECONDS);
						}

						// Runs at most once, because it clears _registering at the end. A
						// successful registration is not acted on here; the next pass of the outer
						// loop checks the serial number again.
						while (_registering)
						{
							this.UpdateStatusLabel("Registering...");

							// Reads the bar name the user typed into the register box.
							_authenticated = Register(this.txtRegister.Text);
							if (!_authenticated)
							{
								this.UpdateStatusLabel("We could not register you");
								UpdateRegisterTextbox(String.Empty);
							}
							_registering = false;
						}
					}

				}
				catch (Exception ex)
				{
					OpSystem.LogException(ex);
				}
				// Yields briefly between passes. After a failed check, the next attempt starts
				// right after the countdown.
				Thread.Sleep(1);
			}
		}

		/// <summary>
		/// Each line of the fetched list is split at its first hyphen into a name and a serial.
		/// Example: "Corner Pub-AB12" gives name "Corner Pub" and serial "AB12". A name therefore
		/// cannot contain a hyphen, though a serial can. Lines without a hyphen are skipped, and
		/// the first match wins. A null list or an exception returns false.
		/// </summary>
		private Boolean LookupSerialNumber(string serialNumber)
		{
			Boolean authentiated = false;
			try
			{
				String allRegisteredSites = WebStuff.GetRegisteredSites();

				if (allRegisteredSites == null)
					return false;

				String[] allSites = allRegisteredSites.Split('\n');
				String nameWithSerialNumber = String.Empty;
				String barName = String.Empty;
				int hyphenLocation;

				foreach (String barWithSerialNumber in allSites)
				{
					hyphenLocation = barWithSerialNumber.IndexOf("-");
					if (hyphenLocation < 0)
						continue;
					nameWithSerialNumber = barWithSerialNumber.Substring(hyphenLocation + 1);

					if (serialNumber == nameWithSerialNumber)
					{
						_myBarName = barWithSerialNumber.Substring(0, hyphenLocation);

						authentiated = true;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}

			return authentiated;
		}

		/// <summary>
		/// Returns false without contacting the server when the serial number is empty. Success is
		/// recognised only by the phrase "is now registered" in the reply, and exceptions count as
		/// failure.
		/// </summary>
		public Boolean Register(String barName)
		{
			try
			{
				String serialNumber = OpSystem.GetSerialNumber();

				if (serialNumber == String.Empty)
					return false;

				String returnValue = WebStuff.RegisterSite(barName, serialNumber);

				if (returnValue.Contains("is now registered"))
					return true;

				return false;
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
				return false;
			}
		}

		/// <summary>
		/// Exceptions from the handlers, including the case where no handler is subscribed, are
		/// logged and not thrown.
		/// </summary>
		public static void UpdateStatus(String newStatus)
		{
			try
			{
				_statusChanged(newStatus);
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}
		}

		protected override void Dispose( bool disposing )
		{
			// The authentication thread sees this flag only when it wakes, so a thread in its
			// 24-hour sleep ends only then or with the process.
			_running = false;
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true.
			if (_sportsManager != null)
			{
				_sportsManager.ShutDown();
			}
			base.Dispose( disposing );
		}
 
		[STAThread]
		static void Main()
		{
            // Both handlers log the exception and then exit the application.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
			Application.Run(new MainWindow());
		}

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception ex = (Exception)e.ExceptionObject;
                OpSystem.LogException(ex);

                
            }
            finally
            {
                // In finally, so the application exits even if logging throws.
                Application.Exit();
            }
        }

		public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			try
			{
				OpSystem.LogException(e.Exception);
			}
			finally
			{
				Application.Exit();
			}
		}

		/// <summary>
		/// Each tick first honours the ten-tick pause after a bar message, then does nothing unless
		/// authenticated with no fetch, install or version check pending. While a bar message
		/// shows, the tick counts its display time. Otherwise it advances the score, settings and
		/// message counters and fires whichever is due.
		/// </summary>
		public void Timer_Tick(object sender, EventArgs eArgs)
		{

			if (_waitingTenSeconds)
			{
				_waitingTime++;
				if (_waitingTime > 10)
				{
					_waitingTime = 0;
					_waitingTenSeconds = false;

				}
				else
				{
					return;
				}
			}

			if (_authenticated && !_gettingAnUpdate && !_installNewVersion && !_checkingForUpdate)
			{
				if (_displayingBarMessage)
				{
					
					// Counts from 0 past TimeDisplayed. With a value of 20, the message ends on
					// the 22nd tick after the ten-tick pause.
					UpdateStatusLabel("Displaying Bar Message. " + _displayingBarMessageTime + " of " + _currentBarMessageInterval + " seconds...");
					_displayingBarMessageTime++;
					if (_displayingBarMessageTime > _currentBarMessageInterval)
					{
						_displayingBarMessage = false;
						_lastBarMessage = 0;

						// Only single-serial boards are cleared when a message ends.
						if (GeneralSettings.CommunicationType == GeneralSettings.CommunicationMode.SingleSerial)
						{
							lock (_comControls)
								foreach (ComControl _comControl in _comControls)
								{
									_comControl.ClearBoard();
								}
						}
					}
				}
				else
				{
					// Shows 30 down to 0. The tick that shows 0 pushes the counter to 31 and
					// triggers the refresh.
					UpdateStatusLabel((UPDATE_SCORES_INTERVAL_IN_SECONDS - _scoresUpdateCounter).ToString() + " seconds until the next scores update.");
					_barSettingsCounter += 1;
					_scoresUpdateCounter += 1;
					_lastBarMessage += 1;
					_advertisementCounter += 1;

					// MessageFrequency is in minutes. A value of 0 zeroes the counter every tick,
					// so no bar message is ever sent.
					if (GeneralSettings.MessageFrequency == 0)
					{
						_lastBarMessage = 0;
					}

					// Example: with a frequency of 5, a message is due on the 301st counted tick.
					// If GetNextBarMessage returns null, the counter is not reset, and the next
					// tick tries again.
					if (_lastBarMessage > 60* GeneralSettings.MessageFrequency && ( GeneralSettings.BarMessageConfigured()))
					{
						BarMessage message = GeneralSettings.GetNextBarMessage();
						if (message != null)
						{
							UpdateStatus("Configuring board to display bar message.");

							lock (_comControls)
								foreach (ComControl _comControl in _comControls)
								{
									_comControl.SendBarMessage(message.Message.ToCharArray());
								}

							_waitingTenSeconds = true;


							_displayingBarMessageTime = 0;
							_currentBarMessageInterval = message.TimeDisplayed;
							_displayingBarMessage = true;
							// Setting the counter to the limit means the first counted tick after
							// the message ends triggers a score refresh right away.
							_scoresUpdateCounter = UPDATE_SCORES_INTERVAL_IN_SECONDS;
						}
					}
					else
					{
						// The settings and score checks run only on ticks that send no bar
						// message.
						if (_barSettingsCounter >= UPDATE_SETTINGS_INTERVAL_IN_SECONDS)
						{
							UpdateStatusLabel("Updating Settings");
							_sportsManager.UpdateSettings();
							UpdateStatusLabel(String.Empty);

							_barSettingsCounter = 0;
						}
						
						if (_scoresUpdateCounter > UPDATE_SCORES_INTERVAL_IN_SECONDS)
						{
							_scoresUpdateCounter = 0;
							_gettingAnUpdate = true;
							lock (_updateScoresRequest)
							{
								UpdateStatusLabel(String.Empty);
								_updateScoresRequest.RequestForUpdate = true;
							}
						}
					}
				}

			}
		}

		private void ConfigureMenu_Click(Object sender, EventArgs e)
		{
			// Brings the form back when Configure is chosen from the notification-icon menu.
			this.Visible = true;
			this.WindowState = FormWindowState.Normal;
		}

		private void ExitMenu_Click(Object sender, EventArgs e)
		{
			this.Close();
		}

		private void ChooseSport_Click(Object sender, EventArgs e)
		{
			Button btn = (Button)sender;
			// Each sport button's Tag is the key passed to GetOneSport.
			_sportsManager.GetOneSport(btn.Tag.ToString()).ShowFavoritesWindow(_updateFTPRequest);
		}

		private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The shutdown action is applied to the boards before they are stopped. The installer
			// is launched last, only when a newer version was found.
			_running = false;

			if (GeneralSettings.ActionAtShutdown == GeneralSettings.ShutdownOptions.ClearBoard)
			{
				foreach (ComControl _comControl in _comControls)
				{
					_comControl.ClearBoard();
				}
			}
			else if (GeneralSettings.ActionAtShutdown == GeneralSettings.ShutdownOptions.DisplayClock)
			{
				foreach (ComControl _comControl in _comControls)
				{
					_comControl.ShowClock();
				}
			}



			foreach (ComControl _comControl in _comControls)
			{
				_comControl.Stop();
			}
			try
			{
				if (_installNewVersion)
				{
					OpSystem.LaunchInstaller();
				}
			}
			catch (Exception ex)
			{
				OpSystem.LogException(ex);
			}
		}

		private void btnRegister_Click(object sender, EventArgs e)
		{
			// Only raises the flag. The authentication thread does the registering.
			if (txtRegister.Text.Length > 0)
			{
				_registering = true;
			}
		}

		private void Settings_Click(object sender, EventArgs e)
		{
			// Opens a new window when none exists or the last one is no longer visible; otherwise
			// it reuses the open one. UpdateVisibleSettings is passed as the callback.
			if (_settingsWindow == null || !_settingsWindow.Visible)
			{
				_settingsWindow = new SettingsWindow(_updateFTPRequest, new CALREBEX.Settings.Action(UpdateVisibleSettings));
				_settingsWindow.Show();
			}

			_settingsWindow.BringToFront();
		}

		/// <summary>
		/// Clears the current boards and rebuilds them from the new settings. It starts them only
		/// when authenticated; otherwise the authentication thread starts them after it succeeds.
		/// </summary>
		public void UpdateVisibleSettings()
		{
			lock (_comControls)
			{
				foreach (ComControl _comControl in _comControls)
				{
					_comControl.ClearBoard();
				}
			}

			SetupComControls();
			if (_authenticated)
				foreach (ComControl _comControl in _comControls)
				{
					_comControl.Start();
				}
		}

		/// <summary>
		/// Single-serial and network modes build one control that uses the multi-address mapping,
		/// or MapEverything when that mapping is empty. Multi-serial builds one control per
		/// mapping, sent to that mapping's Destination port. Any other mode leaves the list empty.
		/// </summary>
		private void SetupComControls()
		{
			lock (_comControls)
			{
				foreach (ComControl control in _comControls)
				{
					control.Stop();
				}

				_comControls.Clear();
				switch (GeneralSettings.CommunicationType)
				{
					case GeneralSettings.CommunicationMode.SingleSerial:
					{
						ComControl _comControl = new ComControl(GeneralSettings.MultiAddressSourceMapping.Count > 0 ? GeneralSettings.MultiAddressSourceMapping : GeneralSettings.MapEverything, GeneralSettings.SingleComPort);
						_comControls.Add(_comControl);
						break;
					}
					case GeneralSettings.CommunicationMode.Network:
					{
						ComControl _comControl = new ComControl(GeneralSettings.MultiAddressSourceMapping.Count > 0 ? GeneralSettings.MultiAddressSourceMapping : GeneralSettings.MapEverything, GeneralSettings.IPAddress, GeneralSettings.NetworkPort);
						_comControls.Add(_comControl);
						break;
					}
					case GeneralSettings.CommunicationMode.MultiSerial:
					{
						foreach (SportSourceMapping sourceMapping in GeneralSettings.MultiComPortSourceMapping)
						{
							_comControls.Add(new ComControl(new List<SportSourceMapping>() { sourceMapping }, sourceMapping.Destination));
						}
						break;
					}
				}
			}
			

			
		}

		private void Messages_Click(object sender, EventArgs e)
		{
			// Follows the same reuse-or-recreate rule as Settings_Click.
			if (_messagesWindow == null || !_messagesWindow.Visible)
			{
				_messagesWindow = new MessagesWindow(_updateFTPRequest);
				_messagesWindow.Show();
			}

			_messagesWindow.BringToFront();
		}

		#region initalizations
		/// <summary>
		/// Lays out the form. Every sport button with a Tag shares ChooseSport_Click, and Closing
		/// is wired to MainWindow_Closing.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MainWindow));
			this.btnMLB = new System.Windows.Forms.Button();
			this.btnNASCAR = new System.Windows.Forms.Button();
			this.btnNFL = new System.Windows.Forms.Button();
			this.btnNCAAFOOTBALL = new System.Windows.Forms.Button();
			this.btnCFL = new System.Windows.Forms.Button();
			this.btnPGA = new System.Windows.Forms.Button();
			this.btnNBA = new System.Windows.Forms.Button();
			this.btnNCAABASKETBALL = new System.Windows.Forms.Button();
			this.btnNHL = new System.Windows.Forms.Button();
			this.btnNCAAHOCKEY = new System.Windows.Forms.Button();
			this.btnPBA = new System.Windows.Forms.Button();
			this.btnSPECIALEVENT = new System.Windows.Forms.Button();
			this.btnSettings = new System.Windows.Forms.Button();
			this.btnMessages = new System.Windows.Forms.Button();
			this.lblGamesBeingShown = new System.Windows.Forms.Label();
			this.lblcolorCodes = new System.Windows.Forms.Label();
			this.lblAqua = new System.Windows.Forms.Label();
			this.lblGreen = new System.Windows.Forms.Label();
			this.lblRed = new System.Windows.Forms.Label();
			this.lblYellow = new System.Windows.Forms.Label();
			this.lblWhite = new System.Windows.Forms.Label();
			this.lblNotBegun = new System.Windows.Forms.Label();
			this.lblInProgress = new System.Windows.Forms.Label();
			this.lblFinished = new System.Windows.Forms.Label();
			this.lblFuture = new System.Windows.Forms.Label();
			this.lblSpecialEvent = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.logo = new System.Windows.Forms.Label();
			this.lblGarsatixQuestionMark = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.fileMenuItem = new System.Windows.Forms.MenuItem();
			this.exitMainMenuItem = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.gamesDisplayedGrid = new System.Windows.Forms.DataGrid();
			this._trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.iconContextMenu = new System.Windows.Forms.ContextMenu();
			this.configureMenuItem = new System.Windows.Forms.MenuItem();
			this.seperatorMenuItem = new System.Windows.Forms.MenuItem();
			this.exitMenuItem = new System.Windows.Forms.MenuItem();
			this.registerGroupBox = new System.Windows.Forms.GroupBox();
			this.lblRegister = new System.Windows.Forms.Label();
			this.txtRegister = new System.Windows.Forms.TextBox();
			this.btnRegister = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.gamesDisplayedGrid)).BeginInit();
			this.registerGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnMLB
			// 
			this.btnMLB.Location = new System.Drawing.Point(16, 88);
			this.btnMLB.Name = "btnMLB";
			this.btnMLB.Size = new System.Drawing.Size(88, 32);
			this.btnMLB.TabIndex = 0;
			this.btnMLB.Tag = "MLB";
			this.btnMLB.Text = "MLB";
			this.btnMLB.Click += new System.EventHandler(this.ChooseSport_Click);
			// 
			// btnNASCAR
			// 
			this.btnNASCAR.Location = new System.Drawing.Point(120, 88);
			this.btnNASCAR.Name = "btnNASCAR";
			this.btnNASCAR.Size = new System.Drawing.Size(88, 32);
			this.btnNASCAR.TabIndex = 1;
			this.btnNASCAR.Tag = "NASCAR";
			this.btnNASCAR.Text = "NASCAR";
			this.btnNASCAR.Click += new System.EventHandler(this.ChooseSport_Click);
			// 
			// btnNFL
			// 
			this.btnNFL.Location = new System.Drawing.Point(16, 136);
			this.btnNFL.Name = "btnNFL";
			this.btnNFL.Size = new System.Drawing.Size(88, 32);
			this.btnNFL.TabIndex = 2;
			this.btnNFL.Tag = "NFL";
			this.btnNFL.Text = "NFL";
			this.btnNFL.Click += new System.EventHandler(this.ChooseSport_Click);
			// 
			// btnNCAAFOOTBALL
			// 
			this.btnNCAAFOOTBALL.Location = new System.Drawing.Point(120, 136);
			this.btnNCAAFOOTBALL.Name = "btnNCAAFOOTBALL";
			this.btnNCAAFOOTBALL.Size = new System.Drawing.Size(88, 32);
			this.btnNCAAFOOTBALL.TabIndex = 3;
			this.btnNCAAFOOTBALL.Tag = "NCAAF";
			this.btnNCAAFOOTBALL.Text = "NCAA FOOTBALL";
			this.btnNCAAFOOTBALL.Click += new System.EventHandler(this.ChooseSport_Click);
			// 
			// btnCFL
			// 
			this.btnCFL.Location = new System.Drawing.Point(16, 184);
			this.btnCFL.Name = "btnCFL";
			this.btnCFL.Size = new System.Drawing.Size(88, 32);
			this.btnCFL.TabIndex = 4;
			this.btnCFL.Tag = "CFL";
			this.btnCFL.Text = "CFL";
			this.btnCFL.Click += new System.EventHandler(this.ChooseSport_Click);
			// 
			// btnPGA
			// 
			this.btnPGA.Location = new System.Drawing.Point(119, 184);
			this.btnPGA.Name = "btnPGA";
			this.btnPGA.Size = new System.Drawing.Size(88, 32);
			this.btnPGA.TabIndex = 5;
			this.btnPGA.Tag = "PGA";
			this.btnPGA.Text = "PGA";
			this.btnPGA.Click += new System.EventHandler(this.ChooseSport_Click);
			// 
			// btnNBA
			// 
			this.btnNBA.Location = new System.Drawing.Point(16, 232);
			this.btnNBA.Name = "btnNBA";
			this.btnNBA.Size = new System.Drawing.Size(88, 32);
			this.btnNBA.TabIndex = 6;
			this.btnNBA.Tag = "NBA";
			this.btnNBA.Text = "NBA";
			this.btnNBA.Click += new System.EventHandler(this.ChooseSport_Click);
			// 
			// btnNCAABASKETBALL
			// 
			this.btnNCAABASKETBALL.Location = new System.Drawing.Point(120, 232);
			this.btnNCAABASKETBALL.Name = "btnNCAABASKETBALL";
			this.btnNCAABASKETBALL.Size = new System.Drawing.Size(88, 32);
			this.btnNCAABASKETBALL.TabIndex = 7;
			this.btnNCAABASKETBALL.Tag = "NCAAB";
			this.btnNCAABASKETBALL.Text = "NCAA BASKETBALL";
			this.btnNCAABASKETBALL.Click += new System.EventHandler(this.ChooseSport_Click);
			// 
			// btnNHL
			// 
			this.btnNHL.Location = new System.Drawing.Point(16, 272);
			this.btnNHL.Name = "btnNHL";
			this.btnNHL.Size = new System.Drawing.Size(88, 32);
			this.btnNHL.TabIndex = 8;
			this.btnNHL.Tag = "NHL";
			this.btnNHL.Text = "NHL";
			this.btnNHL.Click += new System.EventHandler(this.ChooseSport_Click);
			// 
			// btnNCAAHOCKEY
			// 
			this.btnNCAAHOCKEY.Location = new System.Drawing.Point(120, 272);
			this.btnNCAAHOCKEY.Name = "btnNCAAHOCKEY";
			this.btnNCAAHOCKEY.Size = new System.Drawing.Size(88, 32);
			this.btnNCAAHOCKEY.TabIndex = 9;
			this.btnNCAAHOCKEY.Tag = "NCAAH";
			this.btnNCAAHOCKEY.Text = "NCAA HOCKEY";
			this.btnNCAAHOCKEY.Click += new System.EventHandler(this.ChooseSport_Click);
			// 
			// btnPBA
			// 
			this.btnPBA.Location = new System.Drawing.Point(16, 312);
			this.btnPBA.Name = "btnPBA";
			this.btnPBA.Size = new System.Drawing.Size(88, 32);
			this.btnPBA.TabIndex = 10;
			this.btnPBA.Tag = "PBA";
			this.btnPBA.Text = "PBA";
			this.btnPBA.Visible = false;
			this.btnPBA.Click += new System.EventHandler(this.ChooseSport_Click);
			// 
			// btnSPECIALEVENT
			// 
			this.btnSPECIALEVENT.Location = new System.Drawing.Point(120, 312);
			this.btnSPECIALEVENT.Name = "btnSPECIALEVENT";
			this.btnSPECIALEVENT.Size = new System.Drawing.Size(88, 32);
			this.btnSPECIALEVENT.TabIndex = 11;
			this.btnSPECIALEVENT.Text = "SPECIAL EVENT";
			this.btnSPECIALEVENT.Visible = false;
			// 
			// btnSettings
			// 
			this.btnSettings.Location = new System.Drawing.Point(600, 88);
			this.btnSettings.Name = "btnSettings";
			this.btnSettings.Size = new System.Drawing.Size(88, 32);
			this.btnSettings.TabIndex = 12;
			this.btnSettings.Text = "Settings";
			this.btnSettings.Click += new System.EventHandler(this.Settings_Click);
			// 
			// btnMessages
			// 
			this.btnMessages.Location = new System.Drawing.Point(600, 128);
			this.btnMessages.Name = "btnMessages";
			this.btnMessages.Size = new System.Drawing.Size(88, 32);
			this.btnMessages.TabIndex = 13;
			this.btnMessages.Text = "Messages";
			this.btnMessages.Click += new System.EventHandler(this.Messages_Click);
			// 
			// lblGamesBeingShown
			// 
			this.lblGamesBeingShown.Location = new System.Drawing.Point(224, 64);
			this.lblGamesBeingShown.Name = "lblGamesBeingShown";
			this.lblGamesBeingShown.Size = new System.Drawing.Size(360, 23);
			this.lblGamesBeingShown.TabIndex = 16;
			this.lblGamesBeingShown.Text = "Games Currently Being Shown";
			this.lblGamesBeingShown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblcolorCodes
			// 
			this.lblcolorCodes.Location = new System.Drawing.Point(600, 256);
			this.lblcolorCodes.Name = "lblcolorCodes";
			this.lblcolorCodes.Size = new System.Drawing.Size(80, 16);
			this.lblcolorCodes.TabIndex = 17;
			this.lblcolorCodes.Text = "Color Codes";
			// 
			// lblAqua
			// 
			this.lblAqua.BackColor = System.Drawing.Color.Aqua;
			this.lblAqua.Location = new System.Drawing.Point(608, 272);
			this.lblAqua.Name = "lblAqua";
			this.lblAqua.Size = new System.Drawing.Size(16, 8);
			this.lblAqua.TabIndex = 18;
			// 
			// lblGreen
			// 
			this.lblGreen.BackColor = System.Drawing.Color.LightGreen;
			this.lblGreen.Location = new System.Drawing.Point(608, 288);
			this.lblGreen.Name = "lblGreen";
			this.lblGreen.Size = new System.Drawing.Size(16, 8);
			this.lblGreen.TabIndex = 19;
			// 
			// lblRed
			// 
			this.lblRed.BackColor = System.Drawing.Color.LightCoral;
			this.lblRed.Location = new System.Drawing.Point(608, 304);
			this.lblRed.Name = "lblRed";
			this.lblRed.Size = new System.Drawing.Size(16, 8);
			this.lblRed.TabIndex = 20;
			// 
			// lblYellow
			// 
			this.lblYellow.BackColor = System.Drawing.Color.Yellow;
			this.lblYellow.Location = new System.Drawing.Point(608, 320);
			this.lblYellow.Name = "lblYellow";
			this.lblYellow.Size = new System.Drawing.Size(16, 8);
			this.lblYellow.TabIndex = 21;
			// 
			// lblWhite
			// 
			this.lblWhite.BackColor = System.Drawing.Color.White;
			this.lblWhite.Location = new System.Drawing.Point(608, 336);
			this.lblWhite.Name = "lblWhite";
			this.lblWhite.Size = new System.Drawing.Size(16, 8);
			this.lblWhite.TabIndex = 22;
			// 
			// lblNotBegun
			// 
			this.lblNotBegun.Location = new System.Drawing.Point(632, 272);
			this.lblNotBegun.Name = "lblNotBegun";
			this.lblNotBegun.Size = new System.Drawing.Size(88, 16);
			this.lblNotBegun.TabIndex = 23;
			this.lblNotBegun.Text = "Has Not Begun";
			// 
			// lblInProgress
			// 
			this.lblInProgress.Location = new System.Drawing.Point(632, 288);
			this.lblInProgress.Name = "lblInProgress";
			this.lblInProgress.Size = new System.Drawing.Size(88, 16);
			this.lblInProgress.TabIndex = 24;
			this.lblInProgress.Text = "In Progress";
			// 
			// lblFinished
			// 
			this.lblFinished.Location = new System.Drawing.Point(632, 304);
			this.lblFinished.Name = "lblFinished";
			this.lblFinished.Size = new System.Drawing.Size(88, 16);
			this.lblFinished.TabIndex = 25;
			this.lblFinished.Text = "Finished";
			// 
			// lblFuture
			// 
			this.lblFuture.Location = new System.Drawing.Point(632, 320);
			this.lblFuture.Name = "lblFuture";
			this.lblFuture.Size = new System.Drawing.Size(158, 16);
			this.lblFuture.TabIndex = 26;
			this.lblFuture.Text = "To be played in the future";
			// 
			// lblSpecialEvent
			// 
			this.lblSpecialEvent.Location = new System.Drawing.Point(632, 336);
			this.lblSpecialEvent.Name = "lblSpecialEvent";
			this.lblSpecialEvent.Size = new System.Drawing.Size(88, 16);
			this.lblSpecialEvent.TabIndex = 27;
			this.lblSpecialEvent.Text = "Special Event";
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(201, 419);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(406, 16);
			this.lblStatus.TabIndex = 33;
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// logo
			// 
			this.logo.Image = ((System.Drawing.Image)(resources.GetObject("logo.Image")));
			this.logo.Location = new System.Drawing.Point(8, 32);
			this.logo.Name = "logo";
			this.logo.Size = new System.Drawing.Size(208, 48);
			this.logo.TabIndex = 35;
			// 
			// lblGarsatixQuestionMark
			// 
			this.lblGarsatixQuestionMark.Image = ((System.Drawing.Image)(resources.GetObject("lblGarsatixQuestionMark.Image")));
			this.lblGarsatixQuestionMark.Location = new System.Drawing.Point(304, 0);
			this.lblGarsatixQuestionMark.Name = "lblGarsatixQuestionMark";
			this.lblGarsatixQuestionMark.Size = new System.Drawing.Size(208, 64);
			this.lblGarsatixQuestionMark.TabIndex = 36;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.fileMenuItem,
																					  this.mnuAbout});
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.Index = 0;
			this.fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.exitMainMenuItem});
			this.fileMenuItem.Text = "File";
			// 
			// exitMainMenuItem
			// 
			this.exitMainMenuItem.Index = 0;
			this.exitMainMenuItem.Text = "Exit";
			this.exitMainMenuItem.Click += new System.EventHandler(this.ExitMenu_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 1;
			this.mnuAbout.Text = "About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// gamesDisplayedGrid
			// 
			this.gamesDisplayedGrid.AllowSorting = false;
			this.gamesDisplayedGrid.CaptionVisible = false;
			this.gamesDisplayedGrid.ColumnHeadersVisible = false;
			this.gamesDisplayedGrid.DataMember = "";
			this.gamesDisplayedGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.gamesDisplayedGrid.Location = new System.Drawing.Point(224, 88);
			this.gamesDisplayedGrid.Name = "gamesDisplayedGrid";
			this.gamesDisplayedGrid.ParentRowsVisible = false;
			this.gamesDisplayedGrid.RowHeadersVisible = false;
			this.gamesDisplayedGrid.Size = new System.Drawing.Size(360, 315);
			this.gamesDisplayedGrid.TabIndex = 39;
			// 
			// _trayIcon
			// 
			this._trayIcon.ContextMenu = this.iconContextMenu;
			this._trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("_trayIcon.Icon")));
			this._trayIcon.Text = "Garsatix What\'s The Score?";
			this._trayIcon.Visible = true;
			// 
			// iconContextMenu
			// 
			this.iconContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.configureMenuItem,
																							this.seperatorMenuItem,
																							this.exitMenuItem});
			// 
			// configureMenuItem
			// 
			this.configureMenuItem.Index = 0;
			this.configureMenuItem.Text = "Configure";
			this.configureMenuItem.Click += new System.EventHandler(this.ConfigureMenu_Click);
			// 
			// seperatorMenuItem
			// 
			this.seperatorMenuItem.Index = 1;
			this.seperatorMenuItem.Text = "-";
			// 
			// exitMenuItem
			// 
			this.exitMenuItem.Index = 2;
			this.exitMenuItem.Text = "Exit";
			this.exitMenuItem.Click += new System.EventHandler(this.ExitMenu_Click);
			// 
			// registerGroupBox
			// 
			this.registerGroupBox.Controls.Add(this.lblRegister);
			this.registerGroupBox.Controls.Add(this.txtRegister);
			this.registerGroupBox.Controls.Add(this.btnRegister);
			this.registerGroupBox.Location = new System.Drawing.Point(177, 438);
			this.registerGroupBox.Name = "registerGroupBox";
			this.registerGroupBox.Size = new System.Drawing.Size(447, 38);
			this.registerGroupBox.TabIndex = 40;
			this.registerGroupBox.TabStop = false;
			// 
			// lblRegister
			// 
			this.lblRegister.Location = new System.Drawing.Point(6, 15);
			this.lblRegister.Name = "lblRegister";
			this.lblRegister.Size = new System.Drawing.Size(250, 13);
			this.lblRegister.TabIndex = 2;
			this.lblRegister.Text = "Please enter your bar name to register this machine.";
			// 
			// txtRegister
			// 
			this.txtRegister.Location = new System.Drawing.Point(285, 12);
			this.txtRegister.Name = "txtRegister";
			this.txtRegister.Size = new System.Drawing.Size(76, 20);
			this.txtRegister.TabIndex = 1;
			// 
			// btnRegister
			// 
			this.btnRegister.Location = new System.Drawing.Point(367, 11);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new System.Drawing.Size(63, 23);
			this.btnRegister.TabIndex = 0;
			this.btnRegister.Text = "Register";
			this.btnRegister.UseVisualStyleBackColor = true;
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// MainWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 484);
			this.Controls.Add(this.registerGroupBox);
			this.Controls.Add(this.gamesDisplayedGrid);
			this.Controls.Add(this.lblGarsatixQuestionMark);
			this.Controls.Add(this.logo);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.lblSpecialEvent);
			this.Controls.Add(this.lblFuture);
			this.Controls.Add(this.lblFinished);
			this.Controls.Add(this.lblInProgress);
			this.Controls.Add(this.lblNotBegun);
			this.Controls.Add(this.lblWhite);
			this.Controls.Add(this.lblYellow);
			this.Controls.Add(this.lblRed);
			this.Controls.Add(this.lblGreen);
			this.Controls.Add(this.lblAqua);
			this.Controls.Add(this.lblcolorCodes);
			this.Controls.Add(this.lblGamesBeingShown);
			this.Controls.Add(this.btnMessages);
			this.Controls.Add(this.btnSettings);
			this.Controls.Add(this.btnSPECIALEVENT);
			this.Controls.Add(this.btnPBA);
			this.Controls.Add(this.btnNCAAHOCKEY);
			this.Controls.Add(this.btnNHL);
			this.Controls.Add(this.btnNCAABASKETBALL);
			this.Controls.Add(this.btnNBA);
			this.Controls.Add(this.btnPGA);
			this.Controls.Add(this.btnCFL);
			this.Controls.Add(this.btnNCAAFOOTBALL);
			this.Controls.Add(this.btnNFL);
			this.Controls.Add(this.btnNASCAR);
			this.Controls.Add(this.btnMLB);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "MainWindow";
			this.Text = "Garsatix Command Cental";
			this.TransparencyKey = System.Drawing.Color.DarkGray;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainWindow_Closing);
			((System.ComponentModel.ISupportInitialize)(this.gamesDisplayedGrid)).EndInit();
			this.registerGroupBox.ResumeLayout(false);
			this.registerGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Opens a new non-modal window on each click.
		/// </summary>
		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			AboutWindow about = new AboutWindow();
			about.Show();
		}
	}
}
