/*
 * Drives menus and buttons of a running FormMain and checks what they change: the preferences
 * dialog, today's log, update checks against the local updates.xml, and the heartbeat rows in
 * agent_status. Each dialog is answered by a reply queued before the click that opens it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ElectionParser.Tests
{
    /// <summary>
    /// Preferences, the Help menu, the heartbeat and Exit, from the running program.
    /// </summary>
    public class HelpMenuTests : Harness
    {
        [Fact]
        public void PreferencesApplyAtOnceAndSurviveARestart()
        {
            // Replies are taken in the order the dialogs open. This first one cancels after
            // changing the database, so the type must stay Ontario Provincial.
            Replies.Enqueue(prefs =>
            {
                Field<ComboBox>(prefs, "comboBoxDatabase").Text = "election_fed";
                Field<Button>(prefs, "btnCancel").PerformClick();
            });
            Replies.Enqueue(prefs =>
            {
                Assert.Equal(ElectionDate, Field<DateTimePicker>(prefs, "dateTimePickerElection").Value);
                Field<ComboBox>(prefs, "comboBoxDatabase").Text = "election_fed";
                Field<DateTimePicker>(prefs, "dateTimePickerElection").Value = new DateTime(2027, 10, 18);
                // The frequency is in seconds and the feed timer's Interval is in milliseconds, so
                // 45 becomes 45000.
                Field<NumericUpDown>(prefs, "numericUpDownFrequency").Value = 45;
                Field<Button>(prefs, "btnOK").PerformClick();
            });
            Run(form =>
            {
                Click(form, "preferencesToolStripMenuItem");
                Assert.Equal("Ontario Provincial", Field<TextBox>(form, "textBoxType").Text);
                Click(form, "preferencesToolStripMenuItem");
                Assert.Equal("Federal", Field<TextBox>(form, "textBoxType").Text);
                Assert.Equal(45000, Field<Timer>(form, "timerReadFeed").Interval);
            });
            // Resets the in-memory value so the second Run sees only the saved preferences. The
            // test expects a new FormMain to load them, which brings back the new date and
            // election_fed.
            Globals.DatabaseName = "Election_ON";
            Run(form => Assert.Equal(new DateTime(2027, 10, 18).ToLongDateString(), Field<TextBox>(form, "textBoxDate").Text));
            Assert.Equal("election_fed", Globals.DatabaseName);
        }

        [Fact]
        public void ClearTodaysLogEmptiesIt()
        {
            Run(form => Click(form, "clearTodaysLogToolStripMenuItem"));
            Assert.Equal(string.Empty, File.ReadAllText(TodaysLog));
        }

        [Fact]
        public void UpdateChecksTellTheThreeOutcomes()
        {
            string updates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "updates.xml");
            string listed = File.ReadAllText(updates);
            try
            {
                Run(form =>
                {
                    ToolStripStatusLabel status = Field<ToolStripStatusLabel>(form, "toolStripStatusLabel");
                    // Waits until the form fills the status label on its own, before any menu
                    // click.
                    Pump(() => status.Text.Length > 0);
                    Assert.Equal("ElectionParser is up-to-date", status.Text);
                    // Raising the listed version from 1.0.0 to 1.1 makes the check report an
                    // update.
                    File.WriteAllText(updates, listed.Replace("version=\"1.0.0\"", "version=\"1.1\""));
                    // Each check shows a message box inside the click, so its OK reply is queued
                    // first. The three texts land in Messages in order.
                    Reply("OK");
                    Click(form, "checkForUpdatesToolStripMenuItem");
                    Assert.Equal("An update is available for ElectionParser", status.Text);
                    Assert.True(status.IsLink);
                    File.WriteAllText(updates, "<Products />");
                    Reply("OK");
                    Click(form, "checkForUpdatesToolStripMenuItem");
                    Assert.Equal("ElectionParser is not in the Check For Updates database", status.Text);
                    Reply("OK");
                    Click(form, "openReleaseNotesToolStripMenuItem");
                });
            }
            finally
            {
                File.WriteAllText(updates, listed);
            }
            // Index 2 is the third answered box, the one from the release notes item.
            Assert.Equal("Release notes are unavailable.", Messages[2]);
        }

        [Fact]
        public void HeartbeatsTellLaunchIdleReadsAndClose()
        {
            Run(form =>
            {
                Assert.Equal("Application Launched", Scalar("SELECT message FROM agent_status WHERE module='Elector'"));
                // Shortened so the idle heartbeat arrives well within Pump's 30 seconds.
                Field<Timer>(form, "timerHeartbeat").Interval = 100;
                Pump(() => "Application Idle".Equals(Scalar("SELECT message FROM agent_status WHERE module='Elector'")));
                Click(form, "btnStartDatafeed");
                // Compared with 1L because MySQL returns COUNT(*) as a long, and a boxed long
                // never equals an int.
                Pump(() => 1L.Equals(Scalar("SELECT COUNT(*) FROM agent_status WHERE module='Elector' AND message LIKE '%Datafeed%'")));
                Click(form, "btnStartDatafeed");
                Click(form, "exitToolStripMenuItem");
                Assert.True(form.IsDisposed);
            });
            // Read after Run, once the form is gone. The closing heartbeat must leave running at
            // 0, the message Application Closed and code 1.
            Assert.Equal("0:Application Closed:1", Scalar("SELECT CONCAT(running, ':', message, ':', code) FROM agent_status WHERE module='Elector'"));
        }
    }
}
