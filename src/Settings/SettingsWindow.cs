/*
 * Lets the user view and edit the program's GeneralSettings in a dialog: display mode, color,
 * speed, shutdown action, whether the sport is shown before scores, the backup server, and how
 * boards are reached (one serial port, a network address and port, or several serial ports). The
 * constructor fills the form from GeneralSettings through LoadSettings. It keeps two DataTables of
 * per-destination sport mappings, one for multiple com ports and one for addresses, and the grid
 * shows whichever one the checked radio button calls for. On Ok, SaveSettings copies every control
 * back into GeneralSettings, flags the web update request, calls the visible-settings callback
 * when color, mode or speed changed, and writes LocalSettings to an XML file.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml.Serialization;

namespace CALREBEX.Settings
{
    public partial class SettingsWindow : Form
    {
        /// <summary>
        /// SaveSettings locks on this object and sets its RequestForUpdate flag; a null value makes
        /// that lock throw, so the save is logged and reported as failed.
        /// </summary>
        private RequestUpdate _updateSettingsOnWeb = null;
        /// <summary>
        /// Mappings edited while Multiple Serial is checked. Each row holds a destination com port
        /// as text plus one bool per sport, and its column names match the grid columns'
        /// DataPropertyName values.
        /// </summary>
        private DataTable commPortTable = new DataTable();
        /// <summary>
        /// Same layout as commPortTable but used for Single Serial and Network, where the
        /// destination column holds an address.
        /// </summary>
        private DataTable addressTable = new DataTable();
        /// <summary>
        /// Invoked by SaveSettings only when color, mode or speed changed.
        /// </summary>
        private Action _visibleSettingsChanged;
        public SettingsWindow(RequestUpdate updateSettingsOnWeb, Action visibleSettingsChanged)
        {
            InitializeComponent();
            // NumericUpDown defaults to a Maximum of 100; raising it lets LoadSettings assign
            // stored network ports above 100 without an out-of-range exception.
            numNetworkPort.Maximum = Int32.MaxValue;
            _visibleSettingsChanged = visibleSettingsChanged;

            // Must be set before LoadSettings assigns Value, since a Value below Minimum throws.
            numComPort.Minimum = OpSystem.MinComPort;
            _updateSettingsOnWeb = updateSettingsOnWeb;
            CreateSportMappingTable(commPortTable);
            CreateSportMappingTable(addressTable);
            // Rows loaded here are added before the TableNewRow handlers are hooked below, so only
            // rows created later, such as a new row started in the grid, get the all-sports-on
            // defaults.
            LoadSettings();
            CreateNewRowEvent(commPortTable);
            CreateNewRowEvent(addressTable);
        }

        private void LoadSettings()
        {
            try
            {
                foreach (string mode in GeneralSettings.Modes)
                {
                    cbbMode.Items.Add(mode);
                }

                foreach (string color in GeneralSettings.Colors)
                {
                    cbbColor.Items.Add(color);
                }

                foreach (string speed in GeneralSettings.Speeds)
                {
                    cbbSpeed.Items.Add(speed);
                }

                cbbMode.Sorted = true;
                cbbColor.Sorted = true;
                cbbSpeed.Sorted = true;

                cbbColor.Text = GeneralSettings.Color;
                cbbMode.Text = GeneralSettings.Mode;
                // Sorted reorders the items, so Speed maps to index Speed - 1 in sorted order:
                // Speed 1 selects the first sorted entry. An index outside the list throws, which
                // jumps to the catch and leaves every later control at its designer value.
                cbbSpeed.SelectedIndex = GeneralSettings.Speed - 1;
                txtZipCode.Text = GeneralSettings.ZipCode;
                displaySportYes.Checked = GeneralSettings.DisplaySportBeforeScores;
                displaySportNo.Checked = !GeneralSettings.DisplaySportBeforeScores;
                // Relies on the enum's numeric values following the designer item order Clear the
                // board, Display Clock, Do Nothing; SaveSettings maps the index back explicitly.
                cbbShutdown.SelectedIndex = (int)GeneralSettings.ActionAtShutdown;
                // A stored port outside numComPort's Minimum..Maximum throws here and stops
                // loading the rest.
                numComPort.Value = GeneralSettings.SingleComPort;
                numNetworkPort.Value = GeneralSettings.NetworkPort;
                txtIPAddress.Text = GeneralSettings.IPAddress;

                foreach (SportSourceMapping mapping in GeneralSettings.MultiComPortSourceMapping)
                {
                    CreateMappingRow(commPortTable, mapping);
                }

                foreach (SportSourceMapping mapping in GeneralSettings.MultiAddressSourceMapping)
                {
                    CreateMappingRow(addressTable, mapping);
                }

                // Checking a radio that is already checked raises no CheckedChanged, so each case
                // binds the grid and sets the labels itself rather than relying on
                // SetCheckedRadio. A value matching no case leaves the designer defaults.
                switch (GeneralSettings.CommunicationType)
                {
                    case GeneralSettings.CommunicationMode.SingleSerial:
                        rdoSerial.Checked = true;
                        comPortGrid.DataSource = addressTable;
                        // Column 1 is the destination column, after the blank read-only
                        // removeColumn, so its header is changed to name what the destination
                        // means.
                        comPortGrid.Columns[1].HeaderText = "Address";
                        lblConfigureAddress.Text = "Configure Addresses";
                        break;

                    case GeneralSettings.CommunicationMode.Network:
                        rdoNetwork.Checked = true;
                        comPortGrid.DataSource = addressTable;
                        comPortGrid.Columns[1].HeaderText = "Address";
                        lblConfigureAddress.Text = "Configure Addresses";
                        break;

                    case GeneralSettings.CommunicationMode.MultiSerial:
                        rdoMultipleSerial.Checked = true;
                        comPortGrid.DataSource = commPortTable;
                        comPortGrid.Columns[1].HeaderText = "Com Port";
                        lblConfigureAddress.Text = "Configure Multple Com Ports";
                        break;
                }

                txtBackupServer.Text = GeneralSettings.LocalSettings.BackupServer;
            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
            }

        }

        /// <summary>
        /// Returns false when something could not be saved; the error is logged.
        /// </summary>
        private bool SaveSettings()
        {
            // A throw partway through leaves the GeneralSettings fields already assigned in place;
            // only the false return reports the failure.
            try
            {
                // Only color, mode and speed count as visible changes; the other fields are
                // written back unconditionally.
                bool displaySettingsChanged = false;

                if (GeneralSettings.Color != cbbColor.Text)
                {
                    GeneralSettings.Color = cbbColor.Text;
                    displaySettingsChanged = true;
                }

                if (GeneralSettings.Mode != cbbMode.Text)
                {
                    GeneralSettings.Mode = cbbMode.Text;
                    displaySettingsChanged = true;
                }

                // With no speed selected, SelectedIndex is -1 and Speed becomes 0.
                if (GeneralSettings.Speed != (cbbSpeed.SelectedIndex + 1))
                {
                    GeneralSettings.Speed = cbbSpeed.SelectedIndex + 1;
                    displaySettingsChanged = true;
                }

                GeneralSettings.ZipCode = txtZipCode.Text;
                GeneralSettings.DisplaySportBeforeScores = displaySportYes.Checked;

                // An index of -1, meaning nothing selected, leaves ActionAtShutdown unchanged.
                switch (cbbShutdown.SelectedIndex)
                {
                    case 0:
                        GeneralSettings.ActionAtShutdown = GeneralSettings.ShutdownOptions.ClearBoard;
                        break;
                    case 1:
                        GeneralSettings.ActionAtShutdown = GeneralSettings.ShutdownOptions.DisplayClock;
                        break;
                    case 2:
                        GeneralSettings.ActionAtShutdown = GeneralSettings.ShutdownOptions.DoNothing;
                        break;
                }

                GeneralSettings.SingleComPort = (int)numComPort.Value;
                GeneralSettings.IPAddress = txtIPAddress.Text;
                GeneralSettings.NetworkPort = (int)numNetworkPort.Value;

                // Any state with neither Single Serial nor Network checked falls through to
                // MultiSerial.
                if (rdoSerial.Checked)
                {
                    GeneralSettings.CommunicationType = GeneralSettings.CommunicationMode.SingleSerial;
                }
                else if (rdoNetwork.Checked)
                {
                    GeneralSettings.CommunicationType = GeneralSettings.CommunicationMode.Network;
                }
                else
                {
                    GeneralSettings.CommunicationType = GeneralSettings.CommunicationMode.MultiSerial;
                }

                // now save the communication port mappings
                GeneralSettings.MultiComPortSourceMapping.Clear();
                // Both tables are saved whatever mode is checked. The list is cleared and rebuilt,
                // and rows whose destination does not parse to 0 or more are dropped: "3" is kept
                // with Destination 3, while an empty cell or "-2" is left out.
                foreach (DataRow mappingRow in commPortTable.Rows)
                {
                    SportSourceMapping mapping = mapSourceDataRow(mappingRow);

                    if (mapping.Destination > -1)
                    {
                        GeneralSettings.MultiComPortSourceMapping.Add(mapping);
                    }
                }

                // now save the address mappings
                GeneralSettings.MultiAddressSourceMapping.Clear();
                foreach (DataRow mappingRow in addressTable.Rows)
                {
                    SportSourceMapping mapping = mapSourceDataRow(mappingRow);

                    if (mapping.Destination > -1)
                    {
                        GeneralSettings.MultiAddressSourceMapping.Add(mapping);
                    }
                }

                GeneralSettings.LocalSettings.BackupServer = txtBackupServer.Text;

                lock (_updateSettingsOnWeb)
                {
                    _updateSettingsOnWeb.RequestForUpdate = true;
                }

                if (displaySettingsChanged)
                {
                    _visibleSettingsChanged();
                }

                // now save the xml file, last, so a file that cannot be written skips none of the above
                using (FileStream fs = new FileStream(string.Format("{0}localSettings.config", OpSystem.RelativePath), FileMode.Create))
                {
                    // FileMode.Create replaces any existing file; only
                    // GeneralSettings.LocalSettings, which includes BackupServer, is serialized
                    // here.
                    XmlSerializer xs = new XmlSerializer(typeof(LocalSettings));

                    xs.Serialize(fs, GeneralSettings.LocalSettings);
                }
                return true;
            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
                // btnOk_Click keeps the dialog open when this returns false.
                return false;
            }
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            // The buttons are disabled before saving, so a second click cannot start another save
            // while this one runs. A failed save keeps the window open with them enabled again.
            btnCancel.Enabled = false;
            btnOk.Enabled = false;
            if (SaveSettings())
            {
                Close();
            }
            else
            {
                btnCancel.Enabled = true;
                btnOk.Enabled = true;
            }
        }

        /// <summary>
        /// Closes without writing anything back; LoadSettings only reads GeneralSettings, so edits
        /// made in the form are discarded.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void rdoSerial_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckedRadio();
        }

        #region Port Map Handlers

        /// <summary>
        /// Builds the schema both tables share: one string destination column followed by ten bool
        /// sport columns. The names must match the grid columns' DataPropertyName values for
        /// binding to line up.
        /// </summary>
        private void CreateSportMappingTable(DataTable table)
        {
            table.Columns.Add(new DataColumn("comPortColumn", typeof(string)));
            table.Columns.Add(new DataColumn("mlbColumn", typeof(bool)));
            table.Columns.Add(new DataColumn("nflColumn", typeof(bool)));
            table.Columns.Add(new DataColumn("nbaColumn", typeof(bool)));
            table.Columns.Add(new DataColumn("nhlColumn", typeof(bool)));
            table.Columns.Add(new DataColumn("ncaaFootballColumn", typeof(bool)));
            table.Columns.Add(new DataColumn("ncaaBasketballColumn", typeof(bool)));
            table.Columns.Add(new DataColumn("ncaaHockeyColumn", typeof(bool)));
            table.Columns.Add(new DataColumn("nascarColumn", typeof(bool)));
            table.Columns.Add(new DataColumn("pgaColumn", typeof(bool)));
            table.Columns.Add(new DataColumn("cflColumn", typeof(bool)));
        }

        private void CreateNewRowEvent(DataTable table)
        {
            // Gives each row created after loading an empty destination and every sport enabled.
            // The empty destination is DBNull, which mapSourceDataRow cannot parse, so such a row
            // is dropped on save unless the user fills it in.
            table.TableNewRow += (s, e) =>
            {
                e.Row["comPortColumn"] = DBNull.Value;
                e.Row["mlbColumn"] = true;
                e.Row["nflColumn"] = true;
                e.Row["nbaColumn"] = true;
                e.Row["nhlColumn"] = true;
                e.Row["ncaaFootballColumn"] = true;
                e.Row["ncaaBasketballColumn"] = true;
                e.Row["ncaaHockeyColumn"] = true;
                e.Row["nascarColumn"] = true;
                e.Row["pgaColumn"] = true;
                e.Row["cflColumn"] = true;
            };
        }

        private void CreateMappingRow(DataTable table, SportSourceMapping mapping)
        {
            // NewRow creates a detached row with this table's schema; the int Destination is
            // stored as text in the string column, and Rows.Add attaches the row.
            DataRow dr = table.NewRow();
            dr["comPortColumn"] = mapping.Destination;
            dr["mlbColumn"] = mapping.MLBEnabled;
            dr["nflColumn"] = mapping.NFLEnabled;
            dr["nbaColumn"] = mapping.NBAEnabled;
            dr["nhlColumn"] = mapping.NHLEnabled;
            dr["ncaaFootballColumn"] = mapping.NCAAFootballEnabled;
            dr["ncaaBasketballColumn"] = mapping.NCAABasketballEnabled;
            dr["ncaaHockeyColumn"] = mapping.NCAAHockeyEnabled;
            dr["nascarColumn"] = mapping.NASCAREnabled;
            dr["pgaColumn"] = mapping.PGAEnabled;
            dr["cflColumn"] = mapping.CFLEnabled;
            table.Rows.Add(dr);
        }

        /// <summary>
        /// Converts a grid row back into a mapping. Destination starts at -1 and stays there when
        /// the cell text does not parse as an int; DBNull gives an empty string. The sport flags
        /// are read only after a successful parse, so an unparsed row keeps default flags and is
        /// discarded by the caller.
        /// </summary>
        private SportSourceMapping mapSourceDataRow(DataRow row)
        {
            SportSourceMapping mapping = new SportSourceMapping();
            mapping.Destination = -1;
            int destination;

            if (int.TryParse(row["comPortColumn"].ToString(), out destination))
            {
                mapping.Destination = destination;
                mapping.MLBEnabled = (bool)row["mlbColumn"];
                mapping.NFLEnabled = (bool)row["nflColumn"];
                mapping.NBAEnabled = (bool)row["nbaColumn"];
                mapping.NHLEnabled = (bool)row["nhlColumn"];
                mapping.NCAAFootballEnabled = (bool)row["ncaaFootballColumn"];
                mapping.NCAABasketballEnabled = (bool)row["ncaaBasketballColumn"];
                mapping.NCAAHockeyEnabled = (bool)row["ncaaHockeyColumn"];
                mapping.NASCAREnabled = (bool)row["nascarColumn"];
                mapping.PGAEnabled = (bool)row["pgaColumn"];
                mapping.CFLEnabled = (bool)row["cflColumn"];
            }

            return mapping;
        }

        #endregion

        private void rdoNetwork_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckedRadio();
        }

        private void rdoMultipleSerial_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckedRadio();
        }

        /// <summary>
        /// Shared handler for all three radios. Switching modes raises CheckedChanged on both the
        /// button being unchecked and the one being checked, so this runs twice, but it reads all
        /// three states each time and both runs give the same result. It enables the single-port or
        /// network inputs for the checked mode and rebinds the grid, so the table on view changes
        /// with the mode while both tables keep their rows.
        /// </summary>
        private void SetCheckedRadio()
        {
            lblComPort.Enabled = rdoSerial.Checked;
            numComPort.Enabled = rdoSerial.Checked;

            lblIPAddress.Enabled = rdoNetwork.Checked;
            txtIPAddress.Enabled = rdoNetwork.Checked;
            lblPort.Enabled = rdoNetwork.Checked;
            numNetworkPort.Enabled = rdoNetwork.Checked;

            lblConfigureAddress.Text = rdoMultipleSerial.Checked ? "Configure Multple Com Ports" : "Configure Addresses";
            comPortGrid.DataSource = rdoMultipleSerial.Checked ? commPortTable : addressTable;
            comPortGrid.Columns[1].HeaderText = rdoMultipleSerial.Checked ? "Com Port" : "Address";
        }
    }
}
