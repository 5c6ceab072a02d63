/*
 * Drives the main form through its menu and datafeed button against the database. Each test writes
 * an election file and a results file under dataDir, points the saved preferences at them as file
 * URIs, then checks the rows written. Most tests chain Populate, which loads ridings, candidates
 * and parties, with Pass, which runs one datafeed read and then stops.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ElectionParser.Tests
{
    /// <summary>
    /// File > Populate Database and the results datafeed, each fed from a file of the test's own.
    /// </summary>
    public class DatafeedTests : Harness
    {
        /// <summary>
        /// Riding 1's first candidate carries Status Member, the only incumbent the populate test
        /// expects. Riding 2 has an IND candidate, the only party that test expects not to be main.
        /// </summary>
        private const string Election = @"<Election>
  <Riding Number=""1"" TotalPolls=""10""><RNE>Ajax</RNE><RNF>Ajax</RNF>
    <Cand ID=""1"" Status=""Member""><FN>Ann</FN><LN>Lee</LN><PE>LIB</PE><PF>PLO</PF></Cand>
    <Cand ID=""2""><FN>Bob</FN><LN>Roy</LN><PE>NDP</PE><PF>NPD</PF></Cand>
  </Riding>
  <Riding Number=""2"" TotalPolls=""20""><RNE>Kingston & the Islands</RNE><RNF>Kingston et les Îles</RNF>
    <Cand ID=""1""><FN>Cy</FN><LN>Fox</LN><PE>LIB</PE><PF>PLO</PF></Cand>
    <Cand ID=""2""><FN>Di</FN><LN>Orr</LN><PE>IND</PE><PF>IND</PF></Cand>
  </Riding>
</Election>";

        private static readonly string ElectionFile = Path.Combine(Globals.dataDir, "election.xml");
        private static readonly string ResultsFile = Path.Combine(Globals.dataDir, "results.xml");

        public DatafeedTests()
        {
            File.WriteAllText(ElectionFile, Election);
            // AbsoluteUri turns the path into a file URI, so the feed is read from disk through
            // the same URL settings as a web feed.
            Globals.url = new Uri(ElectionFile).AbsoluteUri;
            Globals.resultsUrl = new Uri(ResultsFile).AbsoluteUri;
            Globals.WritePreferences();
            // Cleared because ZeroPollsResetTheResults counts these tables and expects zero; rows
            // left by another test would break that count.
            Exec("DELETE FROM party_total; DELETE FROM elc_interesting");
        }

        /// <summary>
        /// The replies are set before the click so they are ready for the populate item's dialogs:
        /// Yes to the confirmation, then OK to the result.
        /// </summary>
        private void Populate(FormMain form)
        {
            Reply("Yes");
            Reply("OK");
            Click(form, "populateDatabaseToolStripMenuItem");
        }

        /// <summary>
        /// The results feed: Ajax's polls and Ann, Bob; Kingston's polls and Cy, Di.
        /// </summary>
        private static void Results(string reportTime, int ajaxPolls, int ann, int bob, int kingstonPolls, int cy, int di)
        {
            // Only riding 2's first candidate is marked E=Yes, so the tests expect cnd_elected 1
            // for that candidate alone.
            File.WriteAllText(ResultsFile, string.Format(@"<Results><ReportTime>{0}</ReportTime>
  <Riding Number=""1"" TotalPolls=""10""><PollsRep>{1}</PollsRep><Cand ID=""1"" V=""{2}"" E=""No"" /><Cand ID=""2"" V=""{3}"" E=""No"" /></Riding>
  <Riding Number=""2"" TotalPolls=""20""><PollsRep>{4}</PollsRep><Cand ID=""1"" V=""{5}"" E=""Yes"" /><Cand ID=""2"" V=""{6}"" E=""No"" /></Riding>
</Results>", reportTime, ajaxPolls, ann, bob, kingstonPolls, cy, di));
        }

        /// <summary>
        /// Start Datafeed, until the first read is done, then Stop Datafeed.
        /// </summary>
        private static void Pass(FormMain form, Action whileRunning = null)
        {
            // Pump waits for ': Datafeed Read ', which both a successful read and the Failed text
            // contain, so Pass returns after either.
            ToolStripStatusLabel status = Field<ToolStripStatusLabel>(form, "toolStripStatusLabel");
            Click(form, "btnStartDatafeed");
            Pump(() => status.Text.Contains(": Datafeed Read "));
            whileRunning?.Invoke();
            Click(form, "btnStartDatafeed");
        }

        private static object Votes(string lastName)
        {
            // Scalar's result is compared with an int here, as cnd_votes comes back, while COUNT
            // results are compared with long.
            return Scalar("SELECT cnd_votes FROM elc_candidates WHERE cnd_lastname='" + lastName + "'");
        }

        private static object Leading(string party)
        {
            return Scalar("SELECT prt_leading FROM elc_party WHERE prt_datafeedChar='" + party + "'");
        }

        [Fact]
        public void PopulateReplacesThatDatesElectionWithTheFeeds()
        {
            // Two rows with the unused feed id 9, one on the election's date and one on another;
            // populate must delete only the first.
            Exec("INSERT INTO elc_riding (rdg_datafeedID, rdg_ridingname_1, rdg_date) VALUES (9, 'Stale', '2026-06-04'), (9, 'Other date', '2022-06-02')");
            Run(Populate);
            Assert.Equal("Election database has been successfully populated", Messages[1]);
            Assert.Equal("Other date", Scalar("SELECT GROUP_CONCAT(rdg_ridingname_1) FROM elc_riding WHERE rdg_datafeedID=9"));
            Assert.Equal("Ajax,Kingston & the Islands", Scalar("SELECT GROUP_CONCAT(rdg_ridingname_1 ORDER BY rdg_datafeedID) FROM elc_riding WHERE rdg_date='2026-06-04'"));
            Assert.Equal("Ontario", Scalar("SELECT DISTINCT rdg_province_1 FROM elc_riding WHERE rdg_date='2026-06-04'"));
            // Feed ids are riding Number times 1000 plus Cand ID: riding 2, candidate 2 gives
            // 2002. Only the candidate with Status Member is incumbent.
            Assert.Equal("1001:Ann:1,1002:Bob:0,2001:Cy:0,2002:Di:0", Scalar("SELECT GROUP_CONCAT(cnd_datafeedID, ':', cnd_firstname, ':', cnd_incumbent ORDER BY cnd_datafeedID) FROM elc_candidates"));
            Assert.Equal("IND:0,LIB:1,NDP:1", Scalar("SELECT GROUP_CONCAT(prt_datafeedChar, ':', prt_main ORDER BY prt_datafeedChar) FROM elc_party WHERE prt_date='2026-06-04'"));
            Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM elc_candidates C JOIN elc_party P ON C.cnd_partyID=P.ID WHERE P.prt_datafeedChar='LIB'"));
        }

        [Fact]
        public void PopulateKeepsTheRowsOnNoAndOnAnUnreadableFeed()
        {
            Run(form =>
            {
                Populate(form);
                Exec("UPDATE elc_riding SET rdg_ridingname_1='Old'");
                Reply("No");
                Click(form, "populateDatabaseToolStripMenuItem");
                Globals.url = "file:///nowhere/election.xml";
                Reply("Yes");
                Reply("OK");
                Click(form, "populateDatabaseToolStripMenuItem");
            });
            // Messages count from the start of the run: the first populate shows two, the No
            // answer one, and the failing populate shows its question at 3 and the error at 4.
            Assert.StartsWith("Error populating database: ", Messages[4]);
            Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM elc_riding WHERE rdg_ridingname_1='Old'"));
        }

        [Fact]
        public void APassWritesPollsVotesWinnersTimelineAndLeads()
        {
            Run(form =>
            {
                Populate(form);
                Results("10:00", 5, 100, 50, 20, 300, 200);
                Pass(form, () =>
                {
                    Assert.Equal("Stop Datafeed", Field<Button>(form, "btnStartDatafeed").Text);
                    Assert.False(Field<ToolStripMenuItem>(form, "preferencesToolStripMenuItem").Enabled);
                    Assert.False(Field<ToolStripMenuItem>(form, "populateDatabaseToolStripMenuItem").Enabled);
                });
                // Stop Datafeed ends the reads.
                Results("10:05", 6, 120, 60, 20, 300, 200);
                // Two seconds of pumping would give a running feed time to read the 10:05 file,
                // yet the expected values are still the 10:00 ones.
                DateTime end = DateTime.Now.AddSeconds(2);
                Pump(() => DateTime.Now > end);
            });
            Assert.Equal("5/10,20/20", Scalar("SELECT GROUP_CONCAT(rdg_pollsreporting, '/', rdg_totalpolls ORDER BY rdg_datafeedID) FROM elc_riding"));
            Assert.Equal("100:0,50:0,300:1,200:0", Scalar("SELECT GROUP_CONCAT(cnd_votes, ':', cnd_elected ORDER BY cnd_datafeedID) FROM elc_candidates"));
            Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM datafeed_report WHERE electionDate='2026-06-04'"));
            Assert.Equal("100,50,300,200", Scalar("SELECT GROUP_CONCAT(votes ORDER BY ID) FROM datafeed_report_candidate"));
            // LIB leads riding 1 by 100 to 50 and riding 2 by 300 to 200, so it leads 2 ridings
            // and NDP leads 0.
            Assert.Equal(2, Leading("LIB"));
            Assert.Equal(0, Leading("NDP"));
        }
        [Fact]
        public void ManualOverridesAreKeptUnlessIgnored()
        {
            Run(form =>
            {
                Populate(form);
                // Riding 1 is marked not to auto-update, and the smc_preferences row is set to
                // False.
                Exec("UPDATE elc_riding SET rdg_autoupdate=0 WHERE rdg_datafeedID=1; UPDATE smc_preferences SET keyvalue='False'");
                Results("10:00", 5, 100, 50, 20, 300, 200);
                Pass(form);
                // Riding 1's candidates stay at 0 while riding 2 takes its votes, and LIB leads
                // nowhere.
                Assert.Equal("0:0,0:0,300:1,200:0", Scalar("SELECT GROUP_CONCAT(cnd_votes, ':', cnd_elected ORDER BY cnd_datafeedID) FROM elc_candidates"));
                Assert.Equal(0, Leading("LIB"));
                // Set in memory only, inside the run. The next read needs a new report time,
                // 10:05, or it would write nothing.
                Globals.ignoreManualOverrides = true;
                Results("10:05", 5, 100, 50, 20, 300, 200);
                Pass(form);
            });
            Assert.Equal(100, Votes("Lee"));
            Assert.Equal(2, Leading("LIB"));
        }

        [Fact]
        public void ATiedRidingLeadsForNobody()
        {
            Run(form =>
            {
                Populate(form);
                // Riding 1 ties at 100 each, so only riding 2 counts toward LIB's lead of 1.
                Results("10:00", 5, 100, 100, 20, 300, 200);
                Pass(form);
            });
            Assert.Equal(1, Leading("LIB"));
            Assert.Equal(0, Leading("NDP"));
        }

        [Fact]
        public void AnUnchangedReportTimeWritesNothing()
        {
            Run(form =>
            {
                Populate(form);
                Results("10:00", 5, 100, 50, 20, 300, 200);
                Pass(form);
                // Same report time with new numbers: the read keeps the 10:00 values and adds no
                // report row.
                Results("10:00", 6, 120, 60, 20, 300, 200);
                Pass(form);
            });
            Assert.Equal(100, Votes("Lee"));
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM datafeed_report WHERE ridingID=(SELECT ID FROM elc_riding WHERE rdg_datafeedID=1)"));
        }

        [Fact]
        public void ZeroPollsResetTheResults()
        {
            Run(form =>
            {
                Populate(form);
                Results("10:00", 5, 100, 50, 20, 300, 200);
                Pass(form);
                // Rows put in by hand show that a zero-poll read also empties party_total and
                // elc_interesting.
                Exec("INSERT INTO party_total (electionDate) VALUES ('2026-06-04'); INSERT INTO elc_interesting () VALUES ()");
                // Both ridings report 0 polls while the file still holds votes; the read must
                // still reset every vote and elected flag to 0 and remove the reports.
                Results("10:05", 0, 100, 50, 0, 300, 200);
                Pass(form);
            });
            Assert.Equal("0:0,0:0,0:0,0:0", Scalar("SELECT GROUP_CONCAT(cnd_votes, ':', cnd_elected ORDER BY cnd_datafeedID) FROM elc_candidates"));
            Assert.Equal(0, Leading("LIB"));
            Assert.Equal(0L, Scalar("SELECT (SELECT COUNT(*) FROM datafeed_report) + (SELECT COUNT(*) FROM party_total) + (SELECT COUNT(*) FROM elc_interesting)"));
        }
        [Fact]
        public void AnUnreachableDatabaseOrFeedFailsThePass()
        {
            // Each failing run must end its read with the Failed status, checked while the
            // datafeed is still on.
            Action<FormMain> failedPass = form => Pass(form, () => Assert.EndsWith(": Datafeed Read Failed", Field<ToolStripStatusLabel>(form, "toolStripStatusLabel").Text));
            File.Delete(ResultsFile);
            Run(failedPass);
            // Between runs the change is also saved to the file, whereas inside a run, as in the
            // overrides test, setting the field is enough.
            Globals.MySQLPassword = "wrong";
            Globals.WritePreferences();
            // Deleting today's log leaves only this run's lines for the Contains check.
            File.Delete(TodaysLog);
            Results("10:00", 5, 100, 50, 20, 300, 200);
            Run(failedPass);
            Assert.Contains("Error connecting to the server", File.ReadAllText(TodaysLog));
        }
        [Fact]
        public void StartWaitsForAReadThatStopDidNotEnd()
        {
            // The results feed answers only when the test lets it.
            TcpListener feed = new TcpListener(IPAddress.Loopback, 0);
            feed.Start();
            Globals.resultsUrl = "http://localhost:" + ((IPEndPoint)feed.LocalEndpoint).Port + "/results.xml";
            Globals.WritePreferences();
            Results("10:00", 5, 100, 50, 20, 300, 200);
            try
            {
                Run(form =>
                {
                    Populate(form);
                    Click(form, "btnStartDatafeed");
                    // AcceptSocket blocks until the form's read connects; ownsSocket true closes
                    // the socket along with the stream.
                    using (NetworkStream read = new NetworkStream(feed.AcceptSocket(), true))
                    {
                        read.Read(new byte[4096], 0, 4096);
                        // Stop, then Start again, while the read waits for the feed.
                        Click(form, "btnStartDatafeed");
                        Click(form, "btnStartDatafeed");
                        byte[] body = File.ReadAllBytes(ResultsFile);
                        // An HTTP/1.0 reply with Content-Length. Closing the stream at the end of
                        // the using ends the response.
                        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + body.Length + "\r\n\r\n");
                        read.Write(head, 0, head.Length);
                        read.Write(body, 0, body.Length);
                    }
                    // Waits for the worker to finish the held read; DoEvents then runs queued UI
                    // messages, such as the worker's completion event.
                    Pump(() => !Field<BackgroundWorker>(form, "bgWorkerReadFeed").IsBusy);
                    Application.DoEvents();
                    // The held read still wrote its votes, and the controls are enabled again
                    // afterwards.
                    Assert.Equal(100, Votes("Lee"));
                    Assert.True(Field<Button>(form, "btnStartDatafeed").Enabled);
                    Assert.True(Field<ToolStripMenuItem>(form, "populateDatabaseToolStripMenuItem").Enabled);
                });
            }
            finally
            {
                // Releases the port even when an assert in the run fails.
                feed.Stop();
            }
        }
    }
}
