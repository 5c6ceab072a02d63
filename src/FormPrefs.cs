/*
 * Edits the settings held in Globals through one dialog: the constructor copies each setting into
 * its control, and btnOK_Click copies every control back, trimming most text. Until OK is pressed,
 * the controls hold the only pending copy of the edits.
 */
using System;
using System.Windows.Forms;

namespace ElectionParser
{
    /// <summary>
    /// The Preferences dialog. OK writes the values into Globals; Cancel changes nothing.
    /// </summary>
    public partial class FormPrefs : Form
    {
        public FormPrefs()
        {
            InitializeComponent();
            textBoxServer.Text = Globals.MySQLServer;
            numericUpDownPort.Value = Globals.MySQLPort;
            textBoxUserid.Text = Globals.MySQLUserid;
            textBoxPassword.Text = Globals.MySQLPassword;
            comboBoxDatabase.Text = Globals.DatabaseName;
            dateTimePickerElection.Value = Globals.electionDate;
            textBoxUrl.Text = Globals.url;
            textBoxResultsUrl.Text = Globals.resultsUrl;
            textBoxApikey.Text = Globals.apikey;
            // Math.Max lifts a stored 0 or negative frequency to 1, the control's Minimum, because
            // the Value setter throws on a value outside Minimum..Maximum.
            numericUpDownFrequency.Value = Math.Max(1, Globals.datafeedReadFrequency);
            checkBoxIgnoreOverrides.Checked = Globals.ignoreManualOverrides;
            checkBoxTimeline.Checked = Globals.writeTimelineData;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Globals.MySQLServer = textBoxServer.Text.Trim();
            Globals.MySQLPort = (int)numericUpDownPort.Value;
            Globals.MySQLUserid = textBoxUserid.Text.Trim();
            // The password alone is not trimmed, so spaces at its ends are kept.
            Globals.MySQLPassword = textBoxPassword.Text;
            Globals.DatabaseName = comboBoxDatabase.Text.Trim();
            // .Date keeps the day and drops the picker's time of day.
            Globals.electionDate = dateTimePickerElection.Value.Date;
            Globals.url = textBoxUrl.Text.Trim();
            Globals.resultsUrl = textBoxResultsUrl.Text.Trim();
            Globals.apikey = textBoxApikey.Text.Trim();
            Globals.datafeedReadFrequency = (int)numericUpDownFrequency.Value;
            Globals.ignoreManualOverrides = checkBoxIgnoreOverrides.Checked;
            Globals.writeTimelineData = checkBoxTimeline.Checked;
        }
    }
}
