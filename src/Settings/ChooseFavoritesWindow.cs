using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using CALREBEX.Sports;


namespace CALREBEX.Settings
{
	/// <summary>
	/// Summary description for ChooseFavoritesWindow.
	/// </summary>
	public class ChooseFavoritesWindow : System.Windows.Forms.Form
	{
		private const String COLUMN_1 = "Sports Displayed";

		private System.Windows.Forms.Label lblTodaysGames;
		private System.Windows.Forms.Label lblFavorites;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button Apply;
		private System.Windows.Forms.Label lblLoading;
		private System.Windows.Forms.CheckBox chkDisplayAll;
		private System.Windows.Forms.Label lblDisplayTop;
		private System.Windows.Forms.NumericUpDown numDisplayTop;
		private System.Windows.Forms.TreeView FavoritesTreeView;
		private System.Windows.Forms.CheckBox chkDisplayOdds;

		private CALREBEX.Sports.Sport thisSport = null;
		System.Threading.Thread myThread;

		public enum DisplayExtrasType {None = 0, DisplayTop = 1}
		
		#region EVENT HANDLERS
		///<summary> We need an even handler to change scoreboards whenever we leave the page.</summary>
		public static event MainWindow.UpdateGridDelegate FavoritesChanged;
		#endregion

		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle DGStyle;
		private delegate void UpdateGridDelegate(ArrayList allScores);
		private System.ComponentModel.Container components = null;
		private System.Data.DataTable dataTable = new DataTable();
		private RequestUpdate _updateSettingsOnWeb = null;

		/// <summary>
		/// Builds the favourites dialog for one sport. Individual sports get a flat list of
		/// athletes, which is filled only when the score thread returns; team sports get a tree of
		/// conferences and teams, built here.
		/// </summary>
		public ChooseFavoritesWindow(Sports.Sport sport, RequestUpdate updateSettingsOnWeb)
		{
			InitializeComponent();

			thisSport = sport;
			// An athlete list has no parents, so tree lines and plus/minus glyphs would only waste
			// space.
			if (thisSport is Sports.IndividualSport)
			{
				FavoritesTreeView.ShowLines = false;
				FavoritesTreeView.ShowPlusMinus = false;
				FavoritesTreeView.ShowRootLines = false;
			}

			this._updateSettingsOnWeb = updateSettingsOnWeb;

			lblTodaysGames.Text = sport.ChooseFavoritesCaption;
			lblFavorites.Text = sport.ChooseFavoritesHeadline;
			chkDisplayAll.Checked = thisSport.ShowAllGames;
            chkDisplayOdds.Checked = thisSport.ShowOdds;

			//need to update the teams listings
			lblLoading.Text = "Loading updated scores.....";

			//Set all the properties for the grid
			SetupGrid();

			//regular mode stuff
			// The handle is made first, so the thread's UpdateGrid always goes through Invoke to
			// this thread, even when the scores come back before the dialog is shown.
			CreateHandle();
			myThread = new System.Threading.Thread(new System.Threading.ThreadStart(FavoritesThread));
			// A background thread does not keep the process alive if the dialog closes before
			// GetAllScores returns.
			myThread.IsBackground = true;
			myThread.Start();

			//set the checkboxes correctly
			switch (thisSport.ExtraInfo)
			{
				// Any ExtraInfo value other than None or DisplayTop leaves the Display Top
				// controls at their designer state, which is visible.
				case DisplayExtrasType.None:
				{
					lblDisplayTop.Visible = false;
					numDisplayTop.Visible = false;
					break;
				}
				case DisplayExtrasType.DisplayTop:
				{
					lblDisplayTop.Visible = true;
					numDisplayTop.Visible = true;
					// This can throw if ShowTopSetting falls outside the control's Minimum/Maximum,
					// which stay at their defaults of 0 to 100.
					numDisplayTop.Value = sport.ShowTopSetting;
					break;
				}
			}

            // Athlete nodes are added later by UpdateGrid, so only team sports load their tree
            // here.
            if (thisSport is TeamSport)
            {
                LoadFavorites();
            }

		}

		#region SCORE THREAD METHODS
		/// <summary>
		/// Runs on the worker thread. GetAllScores may block on I/O, so it is kept off the UI
		/// thread while the dialog stays responsive.
		/// </summary>
		public void FavoritesThread()
		{
			try
			{
				ArrayList allScores = thisSport.GetAllScores();

				UpdateGrid(allScores);
			}
			catch(Exception fte)
			{
				OpSystem.LogException(fte);
			}
			finally
			{
				// This aborts the thread it is running on, so any code after this try block never
				// runs.
				myThread.Abort();
			}
		}
		#endregion

		private void SetupGrid()
		{
			try
			{
	            // Set our grid and table
				this.DGStyle = new System.Windows.Forms.DataGridTableStyle();

				//create a grid col style
				System.Windows.Forms.DataGridColumnStyle col1 = new GarsatixColumnStyle();
				col1.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
				col1.MappingName = COLUMN_1;
				// The 4 pixels taken off the width keep the single column from spilling into a
				// horizontal scrollbar.
				col1.Width = this.dataGrid1.Width - 4;

				//add the column styles
				this.DGStyle.GridColumnStyles.Add(col1);
			
				this.DGStyle.AllowSorting = true;
				this.DGStyle.RowHeadersVisible = false;

				// Add the columns to the datatable
				dataTable.Columns.Add(COLUMN_1);

				// Add the table styles to the grid
				this.dataGrid1.TableStyles.Add(DGStyle);

			}
			catch(Exception sge)
			{
				OpSystem.LogException(sge);
			}
		}//end SetupGrid

		/// <summary>
		/// This is entered first on the worker thread and re-enters itself on the UI thread through
		/// Invoke. Only the UI-thread pass touches the table, the grid and the tree.
		/// </summary>
		private void UpdateGrid(ArrayList allScores)
		{
			try
			{
				if (!this.InvokeRequired)
				{

					// The first entry is a date line, not an athlete, so it gets a grid row but no
					// favourites node.
					bool isFirstScore = true;

					dataTable.Clear();

					//add all the scores
					foreach(Event score in allScores)
					{
						DataRow newRow = dataTable.NewRow();

						// Status and event text are joined with '%' in one cell; the column style
						// splits them again for display.
						newRow[COLUMN_1] = score.Status + "%" + score.EventString;

						dataTable.Rows.Add(newRow);

						//now update the favorites node if necessary
						if (thisSport is Sports.IndividualSport && !isFirstScore)
						{
							//the first score is just a date, so don't count
							string athleteName = ((Sports.IndividualSport)thisSport).GetAthleteName(score.EventString);
						
							TreeNode newAth = new TreeNode(athleteName);
							newAth.Tag = athleteName;
							// Athlete nodes are tagged by name, so FavoritesTable must hold names
							// for these boxes to come up checked.
							newAth.Checked = thisSport.FavoritesTable.Contains(athleteName);
						
							this.FavoritesTreeView.Nodes.Add(newAth);
						}

						isFirstScore = false;
					}

					// Accepting the changes marks the rows unchanged before the grid binds to the
					// view.
					dataTable.AcceptChanges();
			
					dataGrid1.DataSource = this.dataTable.DefaultView;

					lblLoading.Text = "Updated scores loaded";
				}
				else
				{
					//we are on the wrong thread, so invoke it
					this.Invoke(new UpdateGridDelegate(UpdateGrid), new object[] {allScores});			
				}
			
			}
			catch(Exception ge)
			{
				OpSystem.LogException(ge);
			}
		}//end UpdateGrid

		#region FAVORITES
		/// <summary>
		/// Builds conference parent nodes with team children tagged by abbreviation. A conference
		/// is checked only when every team in it is a favourite.
		/// </summary>
		private void LoadFavorites()
		{
			try
			{
				FavoritesTreeView.Nodes.Clear();
				ArrayList conferences = ((TeamSport)thisSport).TeamConferences;
				
				foreach(Conference conference in conferences)
				{
					//the first node is the conference itself, and any children will be teams
					TreeNode confNode = new TreeNode(conference.ConferenceName);
					// An empty conference leaves both flags false and so comes up unchecked. In
					// ReportFavoritesChange that node is then read as a leaf, which has no Tag to add.
					bool hasChecked = false;
					bool hasUnChecked = false;

					foreach (string abbrev in conference.ConferenceTeams.Keys)
					{
						//add a team to the conference
						TreeNode teamNode = new TreeNode(conference.ConferenceTeams[abbrev].ToString());
						teamNode.Tag = abbrev;
						teamNode.Checked = thisSport.FavoritesTable.Contains(abbrev);
						
						if (teamNode.Checked)
						{
							hasChecked = true;
						}
						else
						{
							hasUnChecked = true;
						}

						confNode.Nodes.Add(teamNode);
					}
					
					//check the state of the conference below
					if (hasChecked && !hasUnChecked)
					{
						//if all children and checked, then conference is
						confNode.Checked = true;
					}
					else
					{
						confNode.Checked = false;
					}

					confNode.Expand();
					FavoritesTreeView.Nodes.Add(confNode);
					// The whole tree is re-sorted after each conference is added, so the final
					// order is alphabetical rather than source order.
					FavoritesTreeView.Sort();
				}
			}
			catch(Exception ltf)
			{
				OpSystem.LogException(ltf);
			}
		}
		#endregion

		#region UPDATE SETTINGS
		/// <summary>
		/// Favourites are stored first, then display options, then scores are refreshed, and only
		/// then are listeners told. If any step throws, the later ones are skipped.
		/// </summary>
		private void UpdateSettings()
		{
			try
			{
				ReportFavoritesChange();

				thisSport.ShowAllGames = chkDisplayAll.Checked;
                thisSport.ShowOdds = chkDisplayOdds.Checked;
				thisSport.ShowTopSetting = (int)numDisplayTop.Value;

				//update and wait for completion
				thisSport.UpdateScores();

				//update main windows
				FavoritesChanged();
			
			}
			catch(Exception fe)
			{
				OpSystem.LogException(fe);
			}
		}//end UpdateSetings

		/// <summary>
		/// Joins the tags of checked leaves with colons, e.g. "NYY:BOS". A node with children adds
		/// only its children, never itself; a childless top node adds itself.
		/// </summary>
		private void ReportFavoritesChange()
		{
			try
			{
				StringBuilder favString = new StringBuilder();

				//build up our favorites
				foreach (TreeNode conf in this.FavoritesTreeView.Nodes)
				{
					if (conf.Nodes.Count > 0)
					{
						foreach (TreeNode team in conf.Nodes)
						{
							if (team.Checked)
							{
								//there will always be at least one, so check here
								if (favString.Length > 0)
								{
									favString.Append(Constants.Colon);
								}

								favString.Append(team.Tag.ToString());
							}
						}
					}
					else
					{
						if (conf.Checked && conf.Tag != null)
						{
							//there will always be at least one, so check here
							if (favString.Length > 0)
							{
								favString.Append(Constants.Colon);
							}

							favString.Append(conf.Tag.ToString());
						}
					}
				}

				thisSport.SetFavorites(favString.ToString());

				// The lock is on the shared request object, so other holders of that object see
				// the flag change under the same lock.
				lock (_updateSettingsOnWeb)
				{
					_updateSettingsOnWeb.RequestForUpdate = true;
				}

			}
			catch(Exception cfe)
			{
				OpSystem.LogException(cfe);
			}
		}
		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			try
			{
				if(disposing)
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch(Exception de)
			{
				OpSystem.LogException(de);
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.lblTodaysGames = new System.Windows.Forms.Label();
			this.lblFavorites = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.Apply = new System.Windows.Forms.Button();
			this.lblLoading = new System.Windows.Forms.Label();
			this.chkDisplayAll = new System.Windows.Forms.CheckBox();
			this.chkDisplayOdds = new System.Windows.Forms.CheckBox();
			this.lblDisplayTop = new System.Windows.Forms.Label();
			this.numDisplayTop = new System.Windows.Forms.NumericUpDown();
			this.FavoritesTreeView = new System.Windows.Forms.TreeView();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDisplayTop)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.AllowSorting = false;
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.ColumnHeadersVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(24, 32);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ParentRowsVisible = false;
			this.dataGrid1.RowHeadersVisible = false;
			this.dataGrid1.Size = new System.Drawing.Size(384, 296);
			this.dataGrid1.TabIndex = 1;
			// 
			// lblTodaysGames
			// 
			this.lblTodaysGames.Location = new System.Drawing.Point(104, 8);
			this.lblTodaysGames.Name = "lblTodaysGames";
			this.lblTodaysGames.Size = new System.Drawing.Size(216, 16);
			this.lblTodaysGames.TabIndex = 2;
			// 
			// lblFavorites
			// 
			this.lblFavorites.Location = new System.Drawing.Point(424, 8);
			this.lblFavorites.Name = "lblFavorites";
			this.lblFavorites.Size = new System.Drawing.Size(144, 28);
			this.lblFavorites.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(414, 374);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(500, 374);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// Apply
			// 
			this.Apply.Location = new System.Drawing.Point(313, 374);
			this.Apply.Name = "Apply";
			this.Apply.Size = new System.Drawing.Size(80, 24);
			this.Apply.TabIndex = 6;
			this.Apply.Text = "Apply";
			this.Apply.Visible = false;
			this.Apply.Click += new System.EventHandler(this.Apply_Click);
			// 
			// lblLoading
			// 
			this.lblLoading.Location = new System.Drawing.Point(41, 374);
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.Size = new System.Drawing.Size(248, 24);
			this.lblLoading.TabIndex = 7;
			// 
			// chkDisplayAll
			// 
			this.chkDisplayAll.Location = new System.Drawing.Point(44, 355);
			this.chkDisplayAll.Name = "chkDisplayAll";
			this.chkDisplayAll.Size = new System.Drawing.Size(80, 17);
			this.chkDisplayAll.TabIndex = 8;
			this.chkDisplayAll.Text = "Display All     ";
			this.chkDisplayAll.UseVisualStyleBackColor = true;
			// 
			// chkDisplayOdds
			// 
			this.chkDisplayOdds.Location = new System.Drawing.Point(44, 334);
			this.chkDisplayOdds.Name = "chkDisplayOdds";
			this.chkDisplayOdds.Size = new System.Drawing.Size(108, 21);
			this.chkDisplayOdds.TabIndex = 9;
			this.chkDisplayOdds.Text = "Display Odds     ";
			this.chkDisplayOdds.UseVisualStyleBackColor = true;
			// 
			// lblDisplayTop
			// 
			this.lblDisplayTop.Location = new System.Drawing.Point(158, 339);
			this.lblDisplayTop.Name = "lblDisplayTop";
			this.lblDisplayTop.Size = new System.Drawing.Size(72, 16);
			this.lblDisplayTop.TabIndex = 10;
			this.lblDisplayTop.Text = "Display Top";
			// 
			// numDisplayTop
			// 
			this.numDisplayTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.numDisplayTop.Location = new System.Drawing.Point(236, 337);
			this.numDisplayTop.Name = "numDisplayTop";
			this.numDisplayTop.Size = new System.Drawing.Size(37, 20);
			this.numDisplayTop.TabIndex = 11;
			// 
			// FavoritesTreeView
			// 
			this.FavoritesTreeView.CausesValidation = false;
			this.FavoritesTreeView.CheckBoxes = true;
			this.FavoritesTreeView.Location = new System.Drawing.Point(415, 32);
			this.FavoritesTreeView.Name = "FavoritesTreeView";
			this.FavoritesTreeView.Size = new System.Drawing.Size(165, 296);
			this.FavoritesTreeView.TabIndex = 12;
			this.FavoritesTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.FavoritesTreeView_AfterCheck);
			this.FavoritesTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.FavoritesTreeView_BeforeSelect);
			// 
			// ChooseFavoritesWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(629, 411);
			this.Controls.Add(this.FavoritesTreeView);
			this.Controls.Add(this.numDisplayTop);
			this.Controls.Add(this.lblDisplayTop);
			this.Controls.Add(this.chkDisplayOdds);
			this.Controls.Add(this.chkDisplayAll);
			this.Controls.Add(this.lblLoading);
			this.Controls.Add(this.Apply);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblFavorites);
			this.Controls.Add(this.lblTodaysGames);
			this.Controls.Add(this.dataGrid1);
			this.Name = "ChooseFavoritesWindow";
			this.Text = "Choose Your Favorites";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDisplayTop)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				UpdateSettings();

				this.Close();
			}
			catch
			{}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch
			{}
		}

		private void Apply_Click(object sender, System.EventArgs e)
		{
			UpdateSettings();
		}

		/// <summary>
		/// The handler unhooks itself while setting other nodes' Checked. Otherwise each child
		/// change would fire AfterCheck again and recompute the parent mid-loop.
		/// </summary>
		private void FavoritesTreeView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			//lock the control to allow updates
			FavoritesTreeView.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(this.FavoritesTreeView_AfterCheck);

			if (e.Node != null)
			{
				// Checking a parent pushes its state down to every child. Checking a child pulls
				// the parent to checked only when all siblings are checked.
				if (e.Node.Nodes.Count > 0)
				{
					//we are dealing with a parent node, so just check all children
					foreach (TreeNode child in e.Node.Nodes)
					{
						child.Checked = e.Node.Checked;
					}
				}
				else
				{
					//we are dealing with a child, so need to check the parent
					TreeNode parent = e.Node.Parent;

					if (parent != null)
					{
						bool hasChecked = false;
						bool hasUnChecked = false;

						//count the child nodes and the checked ones
						foreach (TreeNode child in parent.Nodes)
						{
							if (child.Checked)
							{
								hasChecked = true;
							}
							else
							{
								hasUnChecked = true;
							}
						}

						//check the state of the conference below
						if (hasChecked && !hasUnChecked)
						{
							//if all children and checked, then conference is
							parent.Checked = true;
						}
						else
						{
							parent.Checked = false;
						}
					}
				}
			}

			FavoritesTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.FavoritesTreeView_AfterCheck);
		}

		/// <summary>
		/// Selection is cancelled so clicks only toggle the check boxes and never highlight a node.
		/// </summary>
		private void FavoritesTreeView_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			//cancel any selection events
			e.Cancel = true;
		}
		
	}
}
