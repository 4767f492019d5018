namespace CALREBEX.Settings
{
    partial class SettingsWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cbbMode = new System.Windows.Forms.ComboBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.cbbSpeed = new System.Windows.Forms.ComboBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.cbbColor = new System.Windows.Forms.ComboBox();
            this.lblZipCode = new System.Windows.Forms.Label();
            this.txtZipCode = new System.Windows.Forms.TextBox();
            this.lblComPort = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.numComPort = new System.Windows.Forms.NumericUpDown();
            this.cbbShutdown = new System.Windows.Forms.ComboBox();
            this.lblShutdownAction = new System.Windows.Forms.Label();
            this.displaySportYes = new System.Windows.Forms.RadioButton();
            this.displaySportNo = new System.Windows.Forms.RadioButton();
            this.lblDisplaySport = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoMultipleSerial = new System.Windows.Forms.RadioButton();
            this.lblConfigureAddress = new System.Windows.Forms.Label();
            this.comPortGrid = new System.Windows.Forms.DataGridView();
            this.removeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comPortColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nflColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.mlbColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.NBA = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nhlColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ncaaFootballColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ncaaHockeyColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ncaaBasketballColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pgaColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nascarColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cflColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.numNetworkPort = new System.Windows.Forms.NumericUpDown();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.rdoNetwork = new System.Windows.Forms.RadioButton();
            this.rdoSerial = new System.Windows.Forms.RadioButton();
            this.txtBackupServer = new System.Windows.Forms.TextBox();
            this.lblBackupServer = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numComPort)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comPortGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNetworkPort)).BeginInit();
            this.SuspendLayout();
            // 
            // cbbMode
            // 
            this.cbbMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.cbbMode.FormattingEnabled = true;
            this.cbbMode.Location = new System.Drawing.Point(154, 333);
            this.cbbMode.Name = "cbbMode";
            this.cbbMode.Size = new System.Drawing.Size(134, 21);
            this.cbbMode.TabIndex = 0;
            // 
            // lblMode
            // 
            this.lblMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblMode.Location = new System.Drawing.Point(96, 336);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(37, 13);
            this.lblMode.TabIndex = 1;
            this.lblMode.Text = "Mode:";
            // 
            // lblSpeed
            // 
            this.lblSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblSpeed.Location = new System.Drawing.Point(92, 363);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(41, 13);
            this.lblSpeed.TabIndex = 2;
            this.lblSpeed.Text = "Speed:";
            // 
            // cbbSpeed
            // 
            this.cbbSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.cbbSpeed.FormattingEnabled = true;
            this.cbbSpeed.Location = new System.Drawing.Point(154, 360);
            this.cbbSpeed.Name = "cbbSpeed";
            this.cbbSpeed.Size = new System.Drawing.Size(134, 21);
            this.cbbSpeed.TabIndex = 3;
            // 
            // lblColor
            // 
            this.lblColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblColor.Location = new System.Drawing.Point(374, 339);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(34, 13);
            this.lblColor.TabIndex = 4;
            this.lblColor.Text = "Color:";
            // 
            // cbbColor
            // 
            this.cbbColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.cbbColor.FormattingEnabled = true;
            this.cbbColor.Location = new System.Drawing.Point(432, 336);
            this.cbbColor.Name = "cbbColor";
            this.cbbColor.Size = new System.Drawing.Size(134, 21);
            this.cbbColor.TabIndex = 5;
            // 
            // lblZipCode
            // 
            this.lblZipCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblZipCode.Location = new System.Drawing.Point(48, 327);
            this.lblZipCode.Name = "lblZipCode";
            this.lblZipCode.Size = new System.Drawing.Size(10, 22);
            this.lblZipCode.TabIndex = 6;
            this.lblZipCode.Text = "Zip code for\r\ntemperature updates:\r\n";
            this.lblZipCode.Visible = false;
            // 
            // txtZipCode
            // 
            this.txtZipCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtZipCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.txtZipCode.Location = new System.Drawing.Point(44, 352);
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Size = new System.Drawing.Size(14, 20);
            this.txtZipCode.TabIndex = 7;
            this.txtZipCode.Visible = false;
            // 
            // lblComPort
            // 
            this.lblComPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblComPort.Location = new System.Drawing.Point(102, 37);
            this.lblComPort.Name = "lblComPort";
            this.lblComPort.Size = new System.Drawing.Size(56, 15);
            this.lblComPort.TabIndex = 8;
            this.lblComPort.Text = "Com port:";
            this.lblComPort.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(430, 439);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(514, 439);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // numComPort
            // 
            this.numComPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numComPort.Location = new System.Drawing.Point(161, 33);
            this.numComPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numComPort.Name = "numComPort";
            this.numComPort.Size = new System.Drawing.Size(54, 20);
            this.numComPort.TabIndex = 12;
            this.numComPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cbbShutdown
            // 
            this.cbbShutdown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbShutdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbShutdown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.cbbShutdown.FormattingEnabled = true;
            this.cbbShutdown.Items.AddRange(new object[] {
            "Clear the board",
            "Display Clock",
            "Do Nothing"});
            this.cbbShutdown.Location = new System.Drawing.Point(432, 363);
            this.cbbShutdown.Name = "cbbShutdown";
            this.cbbShutdown.Size = new System.Drawing.Size(134, 21);
            this.cbbShutdown.TabIndex = 14;
            // 
            // lblShutdownAction
            // 
            this.lblShutdownAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblShutdownAction.Location = new System.Drawing.Point(322, 366);
            this.lblShutdownAction.Name = "lblShutdownAction";
            this.lblShutdownAction.Size = new System.Drawing.Size(107, 13);
            this.lblShutdownAction.TabIndex = 15;
            this.lblShutdownAction.Text = "Shutdown Action:";
            // 
            // displaySportYes
            // 
            this.displaySportYes.AutoSize = true;
            this.displaySportYes.Checked = true;
            this.displaySportYes.Location = new System.Drawing.Point(199, 397);
            this.displaySportYes.Name = "displaySportYes";
            this.displaySportYes.Size = new System.Drawing.Size(43, 17);
            this.displaySportYes.TabIndex = 16;
            this.displaySportYes.TabStop = true;
            this.displaySportYes.Text = "Yes";
            this.displaySportYes.UseVisualStyleBackColor = true;
            // 
            // displaySportNo
            // 
            this.displaySportNo.AutoSize = true;
            this.displaySportNo.Location = new System.Drawing.Point(249, 398);
            this.displaySportNo.Name = "displaySportNo";
            this.displaySportNo.Size = new System.Drawing.Size(39, 17);
            this.displaySportNo.TabIndex = 17;
            this.displaySportNo.Text = "No";
            this.displaySportNo.UseVisualStyleBackColor = true;
            // 
            // lblDisplaySport
            // 
            this.lblDisplaySport.AutoSize = true;
            this.lblDisplaySport.Location = new System.Drawing.Point(48, 399);
            this.lblDisplaySport.Name = "lblDisplaySport";
            this.lblDisplaySport.Size = new System.Drawing.Size(145, 13);
            this.lblDisplaySport.TabIndex = 18;
            this.lblDisplaySport.Text = "Display Sport Before Scores?";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.rdoMultipleSerial);
            this.groupBox1.Controls.Add(this.lblConfigureAddress);
            this.groupBox1.Controls.Add(this.comPortGrid);
            this.groupBox1.Controls.Add(this.numNetworkPort);
            this.groupBox1.Controls.Add(this.lblPort);
            this.groupBox1.Controls.Add(this.txtIPAddress);
            this.groupBox1.Controls.Add(this.lblIPAddress);
            this.groupBox1.Controls.Add(this.rdoNetwork);
            this.groupBox1.Controls.Add(this.rdoSerial);
            this.groupBox1.Controls.Add(this.numComPort);
            this.groupBox1.Controls.Add(this.lblComPort);
            this.groupBox1.Location = new System.Drawing.Point(19, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(631, 312);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Communication";
            // 
            // rdoMultipleSerial
            // 
            this.rdoMultipleSerial.AutoSize = true;
            this.rdoMultipleSerial.Checked = true;
            this.rdoMultipleSerial.Location = new System.Drawing.Point(18, 289);
            this.rdoMultipleSerial.Name = "rdoMultipleSerial";
            this.rdoMultipleSerial.Size = new System.Drawing.Size(90, 17);
            this.rdoMultipleSerial.TabIndex = 22;
            this.rdoMultipleSerial.TabStop = true;
            this.rdoMultipleSerial.Text = "Multiple Serial";
            this.rdoMultipleSerial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdoMultipleSerial.UseVisualStyleBackColor = true;
            this.rdoMultipleSerial.CheckedChanged += new System.EventHandler(this.rdoMultipleSerial_CheckedChanged);
            // 
            // lblConfigureAddress
            // 
            this.lblConfigureAddress.Enabled = false;
            this.lblConfigureAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblConfigureAddress.Location = new System.Drawing.Point(15, 102);
            this.lblConfigureAddress.Name = "lblConfigureAddress";
            this.lblConfigureAddress.Size = new System.Drawing.Size(143, 15);
            this.lblConfigureAddress.TabIndex = 21;
            this.lblConfigureAddress.Text = "Configure Multiple Boards";
            // 
            // comPortGrid
            // 
            this.comPortGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.PapayaWhip;
            this.comPortGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.comPortGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comPortGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.comPortGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.comPortGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.comPortGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.comPortGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.removeColumn,
            this.comPortColumn,
            this.nflColumn,
            this.mlbColumn,
            this.NBA,
            this.nhlColumn,
            this.ncaaFootballColumn,
            this.ncaaHockeyColumn,
            this.ncaaBasketballColumn,
            this.pgaColumn,
            this.nascarColumn,
            this.cflColumn});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.comPortGrid.DefaultCellStyle = dataGridViewCellStyle3;
            this.comPortGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.comPortGrid.Location = new System.Drawing.Point(18, 120);
            this.comPortGrid.Name = "comPortGrid";
            this.comPortGrid.RowHeadersVisible = false;
            this.comPortGrid.RowHeadersWidth = 20;
            this.comPortGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.comPortGrid.Size = new System.Drawing.Size(597, 160);
            this.comPortGrid.TabIndex = 19;
            // 
            // removeColumn
            // 
            this.removeColumn.DataPropertyName = "removeColumn";
            this.removeColumn.FillWeight = 0.7F;
            this.removeColumn.HeaderText = "";
            this.removeColumn.Name = "removeColumn";
            this.removeColumn.ReadOnly = true;
            this.removeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.removeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // comPortColumn
            // 
            this.comPortColumn.DataPropertyName = "comPortColumn";
            this.comPortColumn.FillWeight = 1.238119F;
            this.comPortColumn.HeaderText = "Com Port";
            this.comPortColumn.Name = "comPortColumn";
            // 
            // nflColumn
            // 
            this.nflColumn.DataPropertyName = "nflColumn";
            this.nflColumn.FillWeight = 1.108963F;
            this.nflColumn.HeaderText = "NFL";
            this.nflColumn.Name = "nflColumn";
            this.nflColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.nflColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // mlbColumn
            // 
            this.mlbColumn.DataPropertyName = "mlbColumn";
            this.mlbColumn.FillWeight = 1.108963F;
            this.mlbColumn.HeaderText = "MLB";
            this.mlbColumn.Name = "mlbColumn";
            this.mlbColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.mlbColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // NBA
            // 
            this.NBA.DataPropertyName = "nbaColumn";
            this.NBA.FillWeight = 1.108963F;
            this.NBA.HeaderText = "NBA";
            this.NBA.Name = "NBA";
            this.NBA.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.NBA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // nhlColumn
            // 
            this.nhlColumn.DataPropertyName = "nhlColumn";
            this.nhlColumn.FillWeight = 1.108963F;
            this.nhlColumn.HeaderText = "NHL";
            this.nhlColumn.Name = "nhlColumn";
            // 
            // ncaaFootballColumn
            // 
            this.ncaaFootballColumn.DataPropertyName = "ncaaFootballColumn";
            this.ncaaFootballColumn.FillWeight = 1.996755F;
            this.ncaaFootballColumn.HeaderText = "NCAA Football";
            this.ncaaFootballColumn.Name = "ncaaFootballColumn";
            this.ncaaFootballColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ncaaFootballColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ncaaHockeyColumn
            // 
            this.ncaaHockeyColumn.DataPropertyName = "ncaaHockeyColumn";
            this.ncaaHockeyColumn.FillWeight = 1.996755F;
            this.ncaaHockeyColumn.HeaderText = "NCAA Hockey";
            this.ncaaHockeyColumn.Name = "ncaaHockeyColumn";
            // 
            // ncaaBasketballColumn
            // 
            this.ncaaBasketballColumn.DataPropertyName = "ncaaBasketballColumn";
            this.ncaaBasketballColumn.FillWeight = 1.996755F;
            this.ncaaBasketballColumn.HeaderText = "NCAA Basketball";
            this.ncaaBasketballColumn.Name = "ncaaBasketballColumn";
            // 
            // pgaColumn
            // 
            this.pgaColumn.DataPropertyName = "pgaColumn";
            this.pgaColumn.FillWeight = 1.108963F;
            this.pgaColumn.HeaderText = "PGA";
            this.pgaColumn.Name = "pgaColumn";
            // 
            // nascarColumn
            // 
            this.nascarColumn.DataPropertyName = "nascarColumn";
            this.nascarColumn.FillWeight = 1.996755F;
            this.nascarColumn.HeaderText = "NASCAR";
            this.nascarColumn.Name = "nascarColumn";
            // 
            // cflColumn
            // 
            this.cflColumn.DataPropertyName = "cflColumn";
            this.cflColumn.FillWeight = 1.042828F;
            this.cflColumn.HeaderText = "CFL";
            this.cflColumn.Name = "cflColumn";
            // 
            // numNetworkPort
            // 
            this.numNetworkPort.Enabled = false;
            this.numNetworkPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numNetworkPort.Location = new System.Drawing.Point(319, 69);
            this.numNetworkPort.Name = "numNetworkPort";
            this.numNetworkPort.Size = new System.Drawing.Size(62, 20);
            this.numNetworkPort.TabIndex = 18;
            // 
            // lblPort
            // 
            this.lblPort.Enabled = false;
            this.lblPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblPort.Location = new System.Drawing.Point(284, 73);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(29, 15);
            this.lblPort.TabIndex = 17;
            this.lblPort.Text = "Port:";
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Enabled = false;
            this.txtIPAddress.Location = new System.Drawing.Point(151, 69);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(118, 20);
            this.txtIPAddress.TabIndex = 16;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Enabled = false;
            this.lblIPAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblIPAddress.Location = new System.Drawing.Point(82, 71);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(68, 15);
            this.lblIPAddress.TabIndex = 15;
            this.lblIPAddress.Text = "IP Address:";
            this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rdoNetwork
            // 
            this.rdoNetwork.AutoSize = true;
            this.rdoNetwork.Location = new System.Drawing.Point(18, 69);
            this.rdoNetwork.Name = "rdoNetwork";
            this.rdoNetwork.Size = new System.Drawing.Size(65, 17);
            this.rdoNetwork.TabIndex = 14;
            this.rdoNetwork.Text = "Network";
            this.rdoNetwork.UseVisualStyleBackColor = true;
            this.rdoNetwork.CheckedChanged += new System.EventHandler(this.rdoNetwork_CheckedChanged);
            // 
            // rdoSerial
            // 
            this.rdoSerial.AutoSize = true;
            this.rdoSerial.Checked = true;
            this.rdoSerial.Location = new System.Drawing.Point(18, 35);
            this.rdoSerial.Name = "rdoSerial";
            this.rdoSerial.Size = new System.Drawing.Size(83, 17);
            this.rdoSerial.TabIndex = 13;
            this.rdoSerial.TabStop = true;
            this.rdoSerial.Text = "Single Serial";
            this.rdoSerial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdoSerial.UseVisualStyleBackColor = true;
            this.rdoSerial.CheckedChanged += new System.EventHandler(this.rdoSerial_CheckedChanged);
            // 
            // txtBackupServer
            // 
            this.txtBackupServer.Location = new System.Drawing.Point(116, 437);
            this.txtBackupServer.Name = "txtBackupServer";
            this.txtBackupServer.Size = new System.Drawing.Size(226, 20);
            this.txtBackupServer.TabIndex = 21;
            // 
            // lblBackupServer
            // 
            this.lblBackupServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblBackupServer.Location = new System.Drawing.Point(19, 439);
            this.lblBackupServer.Name = "lblBackupServer";
            this.lblBackupServer.Size = new System.Drawing.Size(96, 15);
            this.lblBackupServer.TabIndex = 20;
            this.lblBackupServer.Text = "Backup Server:";
            this.lblBackupServer.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SettingsWindow
            // 
            this.ClientSize = new System.Drawing.Size(662, 474);
            this.Controls.Add(this.txtBackupServer);
            this.Controls.Add(this.lblBackupServer);
            this.Controls.Add(this.lblDisplaySport);
            this.Controls.Add(this.displaySportNo);
            this.Controls.Add(this.displaySportYes);
            this.Controls.Add(this.lblShutdownAction);
            this.Controls.Add(this.cbbShutdown);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtZipCode);
            this.Controls.Add(this.lblZipCode);
            this.Controls.Add(this.cbbColor);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.cbbSpeed);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.cbbMode);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "SettingsWindow";
            this.Text = "SettingsWindow";
            ((System.ComponentModel.ISupportInitialize)(this.numComPort)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comPortGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNetworkPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbbMode;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.ComboBox cbbSpeed;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.ComboBox cbbColor;
        private System.Windows.Forms.Label lblZipCode;
        private System.Windows.Forms.TextBox txtZipCode;
        private System.Windows.Forms.Label lblComPort;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.NumericUpDown numComPort;
        private System.Windows.Forms.ComboBox cbbShutdown;
        private System.Windows.Forms.Label lblShutdownAction;
        private System.Windows.Forms.RadioButton displaySportYes;
        private System.Windows.Forms.RadioButton displaySportNo;
        private System.Windows.Forms.Label lblDisplaySport;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.NumericUpDown numNetworkPort;
        private System.Windows.Forms.RadioButton rdoNetwork;
        private System.Windows.Forms.RadioButton rdoSerial;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.DataGridView comPortGrid;
        private System.Windows.Forms.RadioButton rdoMultipleSerial;
        private System.Windows.Forms.Label lblConfigureAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn removeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn comPortColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn nflColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn mlbColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn NBA;
        private System.Windows.Forms.DataGridViewCheckBoxColumn nhlColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ncaaFootballColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ncaaHockeyColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ncaaBasketballColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn pgaColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn nascarColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cflColumn;
        private System.Windows.Forms.TextBox txtBackupServer;
        private System.Windows.Forms.Label lblBackupServer;
    }
}
