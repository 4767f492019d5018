namespace CALREBEX.Settings
{
    partial class MessagesWindow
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
            this.txtAnnouncement1 = new System.Windows.Forms.TextBox();
            this.lblAnnouncement1 = new System.Windows.Forms.Label();
            this.lblDailyAnnouncements = new System.Windows.Forms.Label();
            this.lblAnnouncement2 = new System.Windows.Forms.Label();
            this.txtAnnouncement2 = new System.Windows.Forms.TextBox();
            this.lblAnnouncement3 = new System.Windows.Forms.Label();
            this.txtAnnouncement3 = new System.Windows.Forms.TextBox();
            this.lblMessageTimeInSeconds = new System.Windows.Forms.Label();
            this.lblSunday = new System.Windows.Forms.Label();
            this.txtSunday = new System.Windows.Forms.TextBox();
            this.txtMonday = new System.Windows.Forms.TextBox();
            this.lblMonday = new System.Windows.Forms.Label();
            this.txtTuesday = new System.Windows.Forms.TextBox();
            this.lblTuesday = new System.Windows.Forms.Label();
            this.txtWednesday = new System.Windows.Forms.TextBox();
            this.lblWednesday = new System.Windows.Forms.Label();
            this.txtThursday = new System.Windows.Forms.TextBox();
            this.lblThursday = new System.Windows.Forms.Label();
            this.txtFriday = new System.Windows.Forms.TextBox();
            this.lblFriday = new System.Windows.Forms.Label();
            this.txtSaturday = new System.Windows.Forms.TextBox();
            this.lblSaturday = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.numMinutes = new System.Windows.Forms.NumericUpDown();
            this.lblMessageFrequency = new System.Windows.Forms.Label();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.numMessageTime1 = new System.Windows.Forms.NumericUpDown();
            this.numMessageTime2 = new System.Windows.Forms.NumericUpDown();
            this.numMessageTime3 = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMessageTime1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMessageTime2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMessageTime3)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAnnouncement1
            // 
            this.txtAnnouncement1.Location = new System.Drawing.Point(94, 25);
            this.txtAnnouncement1.Multiline = true;
            this.txtAnnouncement1.Name = "txtAnnouncement1";
            this.txtAnnouncement1.Size = new System.Drawing.Size(178, 101);
            this.txtAnnouncement1.TabIndex = 0;
            // 
            // lblAnnouncement1
            // 
            this.lblAnnouncement1.AutoSize = true;
            this.lblAnnouncement1.Location = new System.Drawing.Point(0, 25);
            this.lblAnnouncement1.Name = "lblAnnouncement1";
            this.lblAnnouncement1.Size = new System.Drawing.Size(91, 13);
            this.lblAnnouncement1.TabIndex = 1;
            this.lblAnnouncement1.Text = "Announcement 1:";
            // 
            // lblDailyAnnouncements
            // 
            this.lblDailyAnnouncements.AutoSize = true;
            this.lblDailyAnnouncements.Location = new System.Drawing.Point(123, 9);
            this.lblDailyAnnouncements.Name = "lblDailyAnnouncements";
            this.lblDailyAnnouncements.Size = new System.Drawing.Size(110, 13);
            this.lblDailyAnnouncements.TabIndex = 2;
            this.lblDailyAnnouncements.Text = "Daily Announcements";
            // 
            // lblAnnouncement2
            // 
            this.lblAnnouncement2.AutoSize = true;
            this.lblAnnouncement2.Location = new System.Drawing.Point(0, 136);
            this.lblAnnouncement2.Name = "lblAnnouncement2";
            this.lblAnnouncement2.Size = new System.Drawing.Size(91, 13);
            this.lblAnnouncement2.TabIndex = 4;
            this.lblAnnouncement2.Text = "Announcement 2:";
            // 
            // txtAnnouncement2
            // 
            this.txtAnnouncement2.Location = new System.Drawing.Point(94, 136);
            this.txtAnnouncement2.Multiline = true;
            this.txtAnnouncement2.Name = "txtAnnouncement2";
            this.txtAnnouncement2.Size = new System.Drawing.Size(178, 101);
            this.txtAnnouncement2.TabIndex = 3;
            // 
            // lblAnnouncement3
            // 
            this.lblAnnouncement3.AutoSize = true;
            this.lblAnnouncement3.Location = new System.Drawing.Point(0, 248);
            this.lblAnnouncement3.Name = "lblAnnouncement3";
            this.lblAnnouncement3.Size = new System.Drawing.Size(91, 13);
            this.lblAnnouncement3.TabIndex = 6;
            this.lblAnnouncement3.Text = "Announcement 3:";
            // 
            // txtAnnouncement3
            // 
            this.txtAnnouncement3.Location = new System.Drawing.Point(94, 248);
            this.txtAnnouncement3.Multiline = true;
            this.txtAnnouncement3.Name = "txtAnnouncement3";
            this.txtAnnouncement3.Size = new System.Drawing.Size(178, 101);
            this.txtAnnouncement3.TabIndex = 5;
            // 
            // lblMessageTimeInSeconds
            // 
            this.lblMessageTimeInSeconds.AutoSize = true;
            this.lblMessageTimeInSeconds.Location = new System.Drawing.Point(270, 9);
            this.lblMessageTimeInSeconds.Name = "lblMessageTimeInSeconds";
            this.lblMessageTimeInSeconds.Size = new System.Drawing.Size(132, 13);
            this.lblMessageTimeInSeconds.TabIndex = 7;
            this.lblMessageTimeInSeconds.Text = "Message Time in Seconds";
            // 
            // lblSunday
            // 
            this.lblSunday.Location = new System.Drawing.Point(412, 33);
            this.lblSunday.Name = "lblSunday";
            this.lblSunday.Size = new System.Drawing.Size(48, 23);
            this.lblSunday.TabIndex = 11;
            this.lblSunday.Text = "Sunday:";
            // 
            // txtSunday
            // 
            this.txtSunday.Location = new System.Drawing.Point(466, 25);
            this.txtSunday.Multiline = true;
            this.txtSunday.Name = "txtSunday";
            this.txtSunday.Size = new System.Drawing.Size(143, 41);
            this.txtSunday.TabIndex = 12;
            // 
            // txtMonday
            // 
            this.txtMonday.Location = new System.Drawing.Point(466, 72);
            this.txtMonday.Multiline = true;
            this.txtMonday.Name = "txtMonday";
            this.txtMonday.Size = new System.Drawing.Size(143, 41);
            this.txtMonday.TabIndex = 14;
            // 
            // lblMonday
            // 
            this.lblMonday.Location = new System.Drawing.Point(412, 74);
            this.lblMonday.Name = "lblMonday";
            this.lblMonday.Size = new System.Drawing.Size(51, 19);
            this.lblMonday.TabIndex = 13;
            this.lblMonday.Text = "Monday:";
            // 
            // txtTuesday
            // 
            this.txtTuesday.Location = new System.Drawing.Point(466, 119);
            this.txtTuesday.Multiline = true;
            this.txtTuesday.Name = "txtTuesday";
            this.txtTuesday.Size = new System.Drawing.Size(143, 41);
            this.txtTuesday.TabIndex = 16;
            // 
            // lblTuesday
            // 
            this.lblTuesday.Location = new System.Drawing.Point(412, 122);
            this.lblTuesday.Name = "lblTuesday";
            this.lblTuesday.Size = new System.Drawing.Size(51, 27);
            this.lblTuesday.TabIndex = 15;
            this.lblTuesday.Text = "Tuesday:";
            // 
            // txtWednesday
            // 
            this.txtWednesday.Location = new System.Drawing.Point(466, 166);
            this.txtWednesday.Multiline = true;
            this.txtWednesday.Name = "txtWednesday";
            this.txtWednesday.Size = new System.Drawing.Size(143, 41);
            this.txtWednesday.TabIndex = 18;
            // 
            // lblWednesday
            // 
            this.lblWednesday.Location = new System.Drawing.Point(396, 166);
            this.lblWednesday.Name = "lblWednesday";
            this.lblWednesday.Size = new System.Drawing.Size(67, 21);
            this.lblWednesday.TabIndex = 17;
            this.lblWednesday.Text = "Wednesday:";
            // 
            // txtThursday
            // 
            this.txtThursday.Location = new System.Drawing.Point(466, 214);
            this.txtThursday.Multiline = true;
            this.txtThursday.Name = "txtThursday";
            this.txtThursday.Size = new System.Drawing.Size(143, 41);
            this.txtThursday.TabIndex = 20;
            // 
            // lblThursday
            // 
            this.lblThursday.Location = new System.Drawing.Point(406, 214);
            this.lblThursday.Name = "lblThursday";
            this.lblThursday.Size = new System.Drawing.Size(57, 23);
            this.lblThursday.TabIndex = 19;
            this.lblThursday.Text = "Thursday:";
            // 
            // txtFriday
            // 
            this.txtFriday.Location = new System.Drawing.Point(466, 261);
            this.txtFriday.Multiline = true;
            this.txtFriday.Name = "txtFriday";
            this.txtFriday.Size = new System.Drawing.Size(143, 41);
            this.txtFriday.TabIndex = 22;
            // 
            // lblFriday
            // 
            this.lblFriday.Location = new System.Drawing.Point(422, 261);
            this.lblFriday.Name = "lblFriday";
            this.lblFriday.Size = new System.Drawing.Size(41, 19);
            this.lblFriday.TabIndex = 21;
            this.lblFriday.Text = "Friday:";
            // 
            // txtSaturday
            // 
            this.txtSaturday.Location = new System.Drawing.Point(466, 308);
            this.txtSaturday.Multiline = true;
            this.txtSaturday.Name = "txtSaturday";
            this.txtSaturday.Size = new System.Drawing.Size(143, 41);
            this.txtSaturday.TabIndex = 24;
            // 
            // lblSaturday
            // 
            this.lblSaturday.Location = new System.Drawing.Point(409, 308);
            this.lblSaturday.Name = "lblSaturday";
            this.lblSaturday.Size = new System.Drawing.Size(61, 21);
            this.lblSaturday.TabIndex = 23;
            this.lblSaturday.Text = "Saturday:";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(372, 404);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 25;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(453, 404);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(534, 404);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 27;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // numMinutes
            // 
            this.numMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numMinutes.Location = new System.Drawing.Point(166, 404);
            this.numMinutes.Name = "numMinutes";
            this.numMinutes.Size = new System.Drawing.Size(49, 20);
            this.numMinutes.TabIndex = 28;
            // 
            // lblMessageFrequency
            // 
            this.lblMessageFrequency.AutoSize = true;
            this.lblMessageFrequency.Location = new System.Drawing.Point(27, 404);
            this.lblMessageFrequency.Name = "lblMessageFrequency";
            this.lblMessageFrequency.Size = new System.Drawing.Size(133, 13);
            this.lblMessageFrequency.TabIndex = 29;
            this.lblMessageFrequency.Text = "Send a message out every";
            // 
            // lblMinutes
            // 
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(221, 405);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(46, 13);
            this.lblMinutes.TabIndex = 30;
            this.lblMinutes.Text = "minutes.";
            // 
            // numMessageTime1
            // 
            this.numMessageTime1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numMessageTime1.Location = new System.Drawing.Point(282, 26);
            this.numMessageTime1.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numMessageTime1.Name = "numMessageTime1";
            this.numMessageTime1.Size = new System.Drawing.Size(61, 20);
            this.numMessageTime1.TabIndex = 31;
            // 
            // numMessageTime2
            // 
            this.numMessageTime2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numMessageTime2.Location = new System.Drawing.Point(282, 139);
            this.numMessageTime2.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numMessageTime2.Name = "numMessageTime2";
            this.numMessageTime2.Size = new System.Drawing.Size(61, 20);
            this.numMessageTime2.TabIndex = 32;
            // 
            // numMessageTime3
            // 
            this.numMessageTime3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.numMessageTime3.Location = new System.Drawing.Point(282, 253);
            this.numMessageTime3.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numMessageTime3.Name = "numMessageTime3";
            this.numMessageTime3.Size = new System.Drawing.Size(61, 20);
            this.numMessageTime3.TabIndex = 33;
            // 
            // MessagesWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 448);
            this.Controls.Add(this.numMessageTime3);
            this.Controls.Add(this.numMessageTime2);
            this.Controls.Add(this.numMessageTime1);
            this.Controls.Add(this.lblMinutes);
            this.Controls.Add(this.lblMessageFrequency);
            this.Controls.Add(this.numMinutes);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtSaturday);
            this.Controls.Add(this.lblSaturday);
            this.Controls.Add(this.txtFriday);
            this.Controls.Add(this.lblFriday);
            this.Controls.Add(this.txtThursday);
            this.Controls.Add(this.lblThursday);
            this.Controls.Add(this.txtWednesday);
            this.Controls.Add(this.lblWednesday);
            this.Controls.Add(this.txtTuesday);
            this.Controls.Add(this.lblTuesday);
            this.Controls.Add(this.txtMonday);
            this.Controls.Add(this.lblMonday);
            this.Controls.Add(this.txtSunday);
            this.Controls.Add(this.lblSunday);
            this.Controls.Add(this.lblMessageTimeInSeconds);
            this.Controls.Add(this.lblAnnouncement3);
            this.Controls.Add(this.txtAnnouncement3);
            this.Controls.Add(this.lblAnnouncement2);
            this.Controls.Add(this.txtAnnouncement2);
            this.Controls.Add(this.lblDailyAnnouncements);
            this.Controls.Add(this.lblAnnouncement1);
            this.Controls.Add(this.txtAnnouncement1);
            this.MaximizeBox = false;
            this.Name = "MessagesWindow";
            this.Text = "MessagesWindow";
            ((System.ComponentModel.ISupportInitialize)(this.numMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMessageTime1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMessageTime2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMessageTime3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtAnnouncement1;
        private System.Windows.Forms.Label lblAnnouncement1;
        private System.Windows.Forms.Label lblDailyAnnouncements;
        private System.Windows.Forms.Label lblAnnouncement2;
        private System.Windows.Forms.TextBox txtAnnouncement2;
        private System.Windows.Forms.Label lblAnnouncement3;
        private System.Windows.Forms.TextBox txtAnnouncement3;
        private System.Windows.Forms.Label lblMessageTimeInSeconds;
        private System.Windows.Forms.Label lblSunday;
        private System.Windows.Forms.TextBox txtSunday;
        private System.Windows.Forms.TextBox txtMonday;
        private System.Windows.Forms.Label lblMonday;
        private System.Windows.Forms.TextBox txtTuesday;
        private System.Windows.Forms.Label lblTuesday;
        private System.Windows.Forms.TextBox txtWednesday;
        private System.Windows.Forms.Label lblWednesday;
        private System.Windows.Forms.TextBox txtThursday;
        private System.Windows.Forms.Label lblThursday;
        private System.Windows.Forms.TextBox txtFriday;
        private System.Windows.Forms.Label lblFriday;
        private System.Windows.Forms.TextBox txtSaturday;
        private System.Windows.Forms.Label lblSaturday;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.NumericUpDown numMinutes;
        private System.Windows.Forms.Label lblMessageFrequency;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.NumericUpDown numMessageTime1;
        private System.Windows.Forms.NumericUpDown numMessageTime2;
        private System.Windows.Forms.NumericUpDown numMessageTime3;
    }
}
