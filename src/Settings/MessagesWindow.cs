/*
 * Lets the user edit three timed announcements, seven weekday messages and a message frequency.
 * The constructor loads each BarMessage from GeneralSettings into its text box and keeps the
 * object in that box's Tag. SaveSettings writes the edited text, plus seconds for the
 * announcements, back through those same Tag objects, stores the frequency and sets
 * RequestForUpdate on the shared RequestUpdate. Ok saves and closes, Apply saves and stays open,
 * and Cancel closes without saving. Load and save errors are logged through OpSystem.LogException,
 * not shown to the user.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace CALREBEX.Settings
{
    /// <summary>
    /// Window to edit the messages and announcements.
    /// </summary>
    public partial class MessagesWindow : Form
    {
        /// <summary>
        /// Shared flag holder passed in by the caller; SaveSettings locks on it before setting its
        /// flag.
        /// </summary>
        RequestUpdate _updateSettingsOnWeb = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="updateSettingsOnWeb">Tells the service to requests its settings from the webservice.</param>
        public MessagesWindow(RequestUpdate updateSettingsOnWeb)
        {
            // Must run first, because it creates the controls that LoadMessages and the numMinutes
            // lines use.
            InitializeComponent();
            _updateSettingsOnWeb = updateSettingsOnWeb;
            LoadMessages();
            // numMinutes keeps the default 0 to 100 range, raised to hold a larger stored frequency.
            numMinutes.Maximum = Math.Max(numMinutes.Maximum, GeneralSettings.MessageFrequency);
            // Must follow the Maximum line, because NumericUpDown throws
            // ArgumentOutOfRangeException for a value above Maximum. For example, a stored 150
            // would fail against the default 100.
            numMinutes.Value = GeneralSettings.MessageFrequency;
        }

        private void LoadMessages()
        {
            try
            {
                // Announcement IDs come from GeneralSettings constants, while weekday IDs are the
                // DayOfWeek enum names, such as "Sunday".
                GetTextAndTime(txtAnnouncement1, numMessageTime1, GeneralSettings.MESSAGE1);
                GetTextAndTime(txtAnnouncement2, numMessageTime2, GeneralSettings.MESSAGE2);
                GetTextAndTime(txtAnnouncement3, numMessageTime3, GeneralSettings.MESSAGE3);
                GetText(txtSunday, DayOfWeek.Sunday.ToString());
                GetText(txtMonday, DayOfWeek.Monday.ToString());
                GetText(txtTuesday, DayOfWeek.Tuesday.ToString());
                GetText(txtWednesday, DayOfWeek.Wednesday.ToString());
                GetText(txtThursday, DayOfWeek.Thursday.ToString());
                GetText(txtFriday, DayOfWeek.Friday.ToString());
                GetText(txtSaturday, DayOfWeek.Saturday.ToString());

            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
            }
        }

        private void GetTextAndTime(TextBox messageBox, NumericUpDown timeBox, string messageID)
        {
            try
            {
                BarMessage message = GeneralSettings.GetMessage(messageID);
                messageBox.Text = message.Message;
                // The time boxes accept 0 to 600 seconds, raised to hold a longer stored time.
                timeBox.Maximum = Math.Max(timeBox.Maximum, message.TimeDisplayed);
                timeBox.Value = message.TimeDisplayed;
                // Keeps the loaded object, so SaveSettings updates the same instance instead of
                // looking it up again.
                messageBox.Tag = message;
            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
            }
        }

        private void GetText(TextBox messageBox, string messageID)
        {
            try
            {
                BarMessage message = GeneralSettings.GetMessage(messageID);
                messageBox.Text = message.Message;
                messageBox.Tag = message;
            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
            }
        }

        /// <summary>
        /// If a box failed to load, its Tag stays null and its cast call throws. The catch logs it,
        /// and every later update, the frequency and the update request are then skipped.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                ((BarMessage)txtAnnouncement1.Tag).UpdateMessage(txtAnnouncement1.Text, (int)numMessageTime1.Value);
                ((BarMessage)txtAnnouncement2.Tag).UpdateMessage(txtAnnouncement2.Text, (int)numMessageTime2.Value);
                ((BarMessage)txtAnnouncement3.Tag).UpdateMessage(txtAnnouncement3.Text, (int)numMessageTime3.Value);
                ((BarMessage)txtSunday.Tag).UpdateMessage(txtSunday.Text);
                ((BarMessage)txtMonday.Tag).UpdateMessage(txtMonday.Text);
                ((BarMessage)txtTuesday.Tag).UpdateMessage(txtTuesday.Text);
                ((BarMessage)txtWednesday.Tag).UpdateMessage(txtWednesday.Text);
                ((BarMessage)txtThursday.Tag).UpdateMessage(txtThursday.Text);
                ((BarMessage)txtFriday.Tag).UpdateMessage(txtFriday.Text);
                ((BarMessage)txtSaturday.Tag).UpdateMessage(txtSaturday.Text);
                GeneralSettings.MessageFrequency = (int)numMinutes.Value;
                // Locks on the same instance any other holder of this RequestUpdate can lock, so
                // writes to the flag are serialized with theirs.
                lock (_updateSettingsOnWeb)
                {
                    _updateSettingsOnWeb.RequestForUpdate = true;
                }
            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SaveSettings();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }
    }
}
