/*
 * Reads an election results XML feed on a timer and writes candidate votes, elected flags, polls
 * reporting and party leads into a MySQL database; it can also rebuild the riding, candidate and
 * party rows for one election date from a second feed. Start builds the election date string,
 * loads the feed-ID-to-database-ID maps on the UI thread, then starts a background pass of
 * UpdateVotes. Each completed pass restarts the timer, and each tick stops it before starting the
 * next pass, so passes never overlap. The worker and the UI thread share one connection and one
 * reusable command, which is why menu items that touch them are disabled while reading. A second
 * worker checks for updates at load, and a one-minute timer sends heartbeats.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Collections.Generic;
using BLSoft;
using ReaderUtils;
using MySql.Data.MySqlClient;

namespace ElectionParser
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Written by bgWorkerLoading_DoWork and read by its completion handler; starting at true
        /// means nothing is reported as outdated before the check finishes.
        /// </summary>
        private bool m_upToDate = true;
        private string m_currentVersion = string.Empty;
        /// <summary>
        /// Builds a MySQL date string from year, month and day with two-digit padding, e.g. 2019,
        /// 10, 1 gives "2019-10-01".
        /// </summary>
        private const string MYSQL_DATE_FORMAT = "{0}-{1:00}-{2:00}";
        /// <summary>
        /// Replaced in FormMain_Load and after Preferences by an instance built from the database
        /// settings; this one only keeps the field from being null before then.
        /// </summary>
        private AgentStatus m_agentStatus = new AgentStatus();
        /// <summary>
        /// True between a Start click and the following Stop click; the worker completion handler
        /// and the heartbeat read it to choose their behaviour.
        /// </summary>
        private bool m_running;
        /// <summary>
        /// Empty until Start is clicked; from then on it is the "yyyy-MM-dd" string that every
        /// query in InitIDs, UpdateVotes and CalcPartyTotals filters on.
        /// </summary>
        private string m_electionDate = string.Empty;
        /// <summary>
        /// Keys are combined candidate feed IDs, riding number times 1000 plus the candidate's feed
        /// ID, e.g. riding 12 candidate 3 gives 12003; values are elc_candidates.ID.
        /// </summary>
        private Dictionary<int, int> m_dictCandidateIDs = new Dictionary<int, int>();
        /// <summary>
        /// Riding feed number to elc_riding.ID; UpdateVotes skips any riding number missing here.
        /// </summary>
        private Dictionary<int, int> m_dictRidingIDs = new Dictionary<int, int>();
        /// <summary>
        /// Party datafeed character code to elc_party.ID, loaded by InitIDs.
        /// </summary>
        private Dictionary<string, int> m_dictPartyIDs = new Dictionary<string, int>();
        /// <summary>
        /// One command object whose CommandText each step overwrites, so only one method may use it
        /// at a time.
        /// </summary>
        private MySqlCommand m_dbCommand;
        /// <summary>
        /// An unconfigured connection until DBInit replaces it with one built from the preferences.
        /// </summary>
        private MySqlConnection m_dbConn = new MySqlConnection();
        /// <summary>
        /// ReportTime of the last feed that passed the unchanged check; it is set once the stored
        /// poll counts are loaded, before any riding is written.
        /// </summary>
        private string m_lastReportTime = string.Empty;
        private string m_lastReportTimePartyTotals = string.Empty;

        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Preferences are read first because the timer interval, the connection, the election
        /// labels and the heartbeat agent all depend on Globals values loaded there.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            Globals.ReadPreferences();
            // The preference is in seconds, e.g. 30 becomes 30000 ms; the timer is not started
            // here, only Start begins reading.
            timerReadFeed.Interval = Globals.datafeedReadFrequency * 1000; // convert to milliseconds
            aboutToolStripMenuItem.Text += " " + Application.ProductName;
            DBInit();
            SetElectionInfo();
            ErrorLog.Log("Application Launched");
            // The heartbeat agent reports to the same MySQL server and database as the datafeed,
            // using the module name set next.
            m_agentStatus = new AgentStatus(Globals.MySQLServer, Globals.MySQLPort, Globals.DatabaseName, Globals.MySQLUserid, Globals.MySQLPassword);
            m_agentStatus.ModuleName = "Elector";
            m_agentStatus.HeartBeat(true, "Application Launched", (int)AgentStatus.AgentCode.OK);
            // The update check runs on a worker so the form appears without waiting for it.
            bgWorkerLoading.RunWorkerAsync();
        }

        /// <summary>
        /// Reports a stopped status to the heartbeat agent and saves the preferences.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_agentStatus.HeartBeat(false, "Application Closed", (int)AgentStatus.AgentCode.Stopped);
            Globals.WritePreferences();
        }

        /// <summary>
        /// Builds a new connection and a command bound to it from the current Globals settings,
        /// with 30-second connect and command timeouts; it must run again whenever those settings
        /// change, as the Preferences handler does.
        /// </summary>
        private void DBInit()
        {
            string connString = string.Format("data source={0};user id={1};password={2};database={3};port={4};Connect Timeout=30;Default Command Timeout=30;CharSet=utf8", Globals.MySQLServer, Globals.MySQLUserid, Globals.MySQLPassword, Globals.DatabaseName, Globals.MySQLPort);
            m_dbConn = new MySqlConnection(connString);
            m_dbCommand = new MySqlCommand();
            m_dbCommand.CommandType = CommandType.Text;
            m_dbCommand.Connection = m_dbConn;
        }

        // returns connection status
        private bool DBConnect()
        {
            try
            {
                if (m_dbConn.State != ConnectionState.Open)
                {
                    m_dbConn.Open();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log("Error connecting to the server: " + ex.Message);
                return false;
            }
            return true;
        }

        // returns connection status
        public bool DBDisconnect()
        {
            try
            {
                m_dbConn.Close();
            }
            catch (Exception ex)
            {
                ErrorLog.Log("Error disconnecting to the server: " + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// The election type label follows the database name, compared case-insensitively, e.g.
        /// "Election_BC" shows British Columbia Provincial; an unknown name leaves the label empty.
        /// </summary>
        private void SetElectionInfo()
        {
            textBoxDate.Text = Globals.electionDate.ToLongDateString();
            switch (Globals.DatabaseName.ToLower())
            {
                case "election_on":
                    textBoxType.Text = "Ontario Provincial";
                    break;
                case "election_mb":
                    textBoxType.Text = "Manitoba Provincial";
                    break;
                case "election_ab":
                    textBoxType.Text = "Alberta Provincial";
                    break;
                case "election_bc":
                    textBoxType.Text = "British Columbia Provincial";
                    break;
                case "election_nb":
                    textBoxType.Text = "New Brunswick Provincial";
                    break;
                case "election_nl":
                    textBoxType.Text = "Newfoundland & Labrador Provincial";
                    break;
                case "election_ns":
                    textBoxType.Text = "Nova Scotia Provincial";
                    break;
                case "election_pe":
                    textBoxType.Text = "Prince Edward Island Provincial";
                    break;
                case "election_qc":
                    textBoxType.Text = "Quebec Provincial";
                    break;
                case "election_sk":
                    textBoxType.Text = "Saskatchewan Provincial";
                    break;
                case "election_fed":
                    textBoxType.Text = "Federal";
                    break;
                default:
                    textBoxType.Text = string.Empty;
                    break;
            }

        }

        /// <summary>
        /// Runs on the UI thread after each pass; when the connection failed, DoWork set no result,
        /// so the null result is shown as a failed read.
        /// </summary>
        private void bgWorkerReadFeed_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // While still running, the status shows the pass time and outcome, and the timer
            // restarts, so the next read starts one interval after this one ended.
            if (m_running)
            {
                // The result is true only for a pass that ran to its end.
                toolStripStatusLabel.Text = DateTime.Now.ToLongTimeString() + (Equals(e.Result, true) ? ": Datafeed Read Successfully" : ": Datafeed Read Failed");
                // The tick handler stopped the timer before starting this pass; restarting it only
                // here keeps reads from overlapping.
                timerReadFeed.Start();
            }
            else
            {
                // A read that was still in progress at Stop has ended, so the steps that share its
                // connection are released.
                btnStartDatafeed.Enabled = preferencesToolStripMenuItem.Enabled = populateDatabaseToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on a pool thread; one connect, one pass and one disconnect per tick; UpdateVotes
        /// catches its own errors, so the disconnect runs even after a failed pass.
        /// </summary>
        private void bgWorkerReadFeed_DoWork(object sender, DoWorkEventArgs e)
        {
            if (DBConnect())
            {
                e.Result = UpdateVotes();
                DBDisconnect();
            }
        }


        /// <summary>
        /// Must run after m_electionDate is set, as Start does, and before the first pass, because
        /// UpdateVotes uses these maps to translate feed numbers into row IDs.
        /// </summary>
        private void InitIDs()
        {
            try
            {
                // All three maps are emptied first so a restart with another date or repopulated
                // rows leaves no old IDs behind.
                m_dictRidingIDs.Clear();
                m_dictPartyIDs.Clear();
                m_dictCandidateIDs.Clear();
                if (DBConnect())
                {
                    m_dbCommand.CommandText = string.Format("SELECT ID, prt_datafeedChar FROM elc_party WHERE prt_date='{0}'", m_electionDate);
                    using (MySqlDataReader reader = m_dbCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int id = reader.GetInt32(0);
                            string datafeedID = reader.GetString(1);
                            // A repeated party code throws from Add; the catch below logs it and
                            // the maps after this one stay empty.
                            m_dictPartyIDs.Add(datafeedID, id);
                        }
                    }
                    m_dbCommand.CommandText = string.Format("SELECT ID, rdg_datafeedID FROM elc_riding WHERE rdg_date='{0}'", m_electionDate);
                    using (MySqlDataReader reader = m_dbCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Ridings with a NULL feed ID are left out of the map, so the feed
                            // cannot update them.
                            if (!reader.IsDBNull(1))
                            {
                                int id = reader.GetInt32(0);
                                int datafeedID = reader.GetInt32(1);
                                m_dictRidingIDs.Add(datafeedID, id);
                            }
                        }
                    }
                    m_dbCommand.CommandText = string.Format("SELECT ID, cnd_datafeedID FROM elc_candidates WHERE cnd_date='{0}'", m_electionDate);
                    using (MySqlDataReader reader = m_dbCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (!reader.IsDBNull(1))
                            {
                                int id = reader.GetInt32(0);
                                int datafeedID = reader.GetInt32(1);
                                // A repeated combined candidate ID throws here, leaving the
                                // candidate map partly filled.
                                m_dictCandidateIDs.Add(datafeedID, id);
                            }
                        }
                    }
                    // If a query throws, this is skipped and the connection stays open; the next
                    // DBConnect finds it open and reuses it.
                    DBDisconnect();
                }
            }
            catch(Exception ex)
            {
                ErrorLog.Log(ErrorLogType.DatabaseError, ex.Message);
            }
        }

        /// <summary>
        /// This is one pass over the results feed, using the connection opened by the worker. It
        /// returns false when the pass stopped on an error, which is logged.
        /// </summary>
        private bool UpdateVotes()
        {
            try
            {
                // GetXML logs any download failure and returns an empty string. Parsing that string
                // throws, and the outer catch logs the pass as a database error.
                XElement results = XElement.Parse(GetXML(Globals.resultsUrl));
                // A feed without a ReportTime element throws here, and the pass returns false.
                string reportTime = results.Element("ReportTime").Value;
                // An unchanged report time counts as a successful pass with no writes.
                if (reportTime == m_lastReportTime)
                {
                    ErrorLog.Log("Results xml file hasn't changed since the last read");
                    return true;
                }

                // Snapshot of each riding's stored poll counts by database ID, used below to skip
                // poll writes that would change nothing.
                Dictionary<int, Polls> dictPolls = new Dictionary<int, Polls>();
                m_dbCommand.CommandText = String.Format("SELECT ID, rdg_pollsreporting, rdg_totalpolls FROM elc_riding WHERE rdg_date='{0}'", m_electionDate);
                using (MySqlDataReader reader = m_dbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            Polls polls = new Polls();
                            polls.pollsReported = reader.GetInt32(1);
                            polls.totalPolls = reader.GetInt32(2);
                            dictPolls.Add(reader.GetInt32(0), polls);
                        }
                    }
                }

                m_lastReportTime = reportTime;
                ErrorLog.Log("Results xml report time: " + reportTime);
                // Both updates are prepared once and reused for every riding and candidate by
                // changing only parameter values; the placeholder values fix the int and bool
                // parameter types.
                using (MySqlCommand commandVotes = new MySqlCommand("UPDATE elc_candidates SET cnd_votes=@votes, cnd_elected=@elected WHERE ID=@id", m_dbConn))
                {
                    using (MySqlCommand commandPolls = new MySqlCommand("UPDATE elc_riding SET rdg_pollsreporting=@pollsReported, rdg_totalpolls=@totalPolls WHERE ID=@id", m_dbConn))
                    {
                        commandVotes.Parameters.AddWithValue("@votes", 0);
                        commandVotes.Parameters.AddWithValue("@elected", false);
                        commandVotes.Parameters.AddWithValue("@id", 0);
                        commandVotes.Prepare();

                        commandPolls.Parameters.AddWithValue("@pollsReported", 0);
                        commandPolls.Parameters.AddWithValue("@totalPolls", 0);
                        commandPolls.Parameters.AddWithValue("@id", 0);
                        commandPolls.Prepare();

                        // Each riding has its own try, so a malformed riding or a failed statement
                        // is logged and the loop moves on to the next riding.
                        foreach (XElement riding in results.Descendants("Riding"))
                        {
                            try
                            {
                                int timeLineID = 0;
                                int datafeedID = 0;
                                int pollsReported = 0;
                                int totalPolls = 0;

                                // A missing Number attribute throws into the per-riding catch; a
                                // number that does not parse, or is not in the map from InitIDs,
                                // just skips the riding.
                                if (!int.TryParse(riding.Attribute("Number").Value, out datafeedID)) { continue; }
                                int ridingID;
                                if (!m_dictRidingIDs.TryGetValue(datafeedID, out ridingID)) { continue; }

                                // Unless manual overrides are ignored, a riding whose
                                // rdg_autoupdate is false is left as it is; a riding with no row
                                // here is still processed.
                                if (!Globals.ignoreManualOverrides)
                                {
                                    m_dbCommand.CommandText = string.Format("SELECT rdg_autoupdate FROM elc_riding WHERE id={0}", ridingID);
                                    using (MySqlDataReader reader = m_dbCommand.ExecuteReader())
                                    {
                                        if (reader.HasRows)
                                        {
                                            reader.Read();
                                            if (!reader.GetBoolean(0))
                                            {
                                                // Leaving through continue disposes the reader
                                                // first, which the shared connection needs before
                                                // its next query.
                                                continue;
                                            }
                                        }
                                    }
                                }

                                if (!int.TryParse(riding.Attribute("TotalPolls").Value, out totalPolls)) { continue; }
                                if (!int.TryParse(riding.Element("PollsRep").Value, out pollsReported)) { continue; }

                                // Poll counts are written only when either value differs from the
                                // snapshot, e.g. stored 40 of 120 and feed 40 of 120 writes no
                                // poll row and no timeline row, but candidate votes are still
                                // written.
                                bool updatePolls = true;
                                Polls polls;
                                if (dictPolls.TryGetValue(ridingID, out polls))
                                {
                                    if (polls.totalPolls == totalPolls && polls.pollsReported == pollsReported)
                                    {
                                        updatePolls = false;
                                    }
                                }
                                else
                                {
                                    // A riding missing from the snapshot is skipped entirely.
                                    continue;
                                }

                                // Each riding's writes share one transaction; the inner catch logs
                                // a failed statement, and Commit runs in both cases.
                                using (MySqlTransaction trans = m_dbConn.BeginTransaction())
                                {
                                    try
                                    {
                                        if (updatePolls)
                                        {
                                            commandPolls.Parameters["@pollsReported"].Value = pollsReported;
                                            commandPolls.Parameters["@totalPolls"].Value = totalPolls;
                                            commandPolls.Parameters["@id"].Value = ridingID;
                                            commandPolls.ExecuteNonQuery();
                                        }

                                        // A timeline row is added only when the poll counts
                                        // changed; otherwise timeLineID stays 0, which also
                                        // suppresses the per-candidate timeline rows below.
                                        if (Globals.writeTimelineData & updatePolls)
                                        {
                                            m_dbCommand.CommandText = string.Format("INSERT INTO datafeed_report (ridingID, pollsReported, electionDate) VALUES ({0}, {1}, '{2}')", ridingID, pollsReported, m_electionDate);
                                            m_dbCommand.ExecuteNonQuery();
                                            timeLineID = (int)m_dbCommand.LastInsertedId;
                                        }

                                        foreach (XElement cand in riding.Descendants("Cand"))
                                        {
                                            int datafeedIDCand = 0;
                                            if (int.TryParse(cand.Attribute("ID").Value, out datafeedIDCand))
                                            {
                                                // Combines riding and candidate feed IDs the same
                                                // way as the populate step, e.g. riding 45 candidate
                                                // 7 gives 45007, so the lookup matches the IDs
                                                // stored then.
                                                datafeedIDCand += (datafeedID * 1000);
                                                int candidateID;
                                                if (m_dictCandidateIDs.TryGetValue(datafeedIDCand, out candidateID))
                                                {
                                                    int votes = 0;
                                                    // A vote count that does not parse is written as 0.
                                                    int.TryParse(cand.Attribute("V").Value, out votes);
                                                    // Only the exact value "Yes" marks a candidate
                                                    // elected; any other value clears the flag.
                                                    bool elected = cand.Attribute("E").Value == "Yes";
                                                    if (Globals.writeTimelineData & timeLineID != 0)
                                                    {
                                                        m_dbCommand.CommandText = string.Format("INSERT INTO datafeed_report_candidate (datafeed_reportID, candidateID, votes) VALUES ({0}, {1}, {2})", timeLineID, candidateID, votes);
                                                        m_dbCommand.ExecuteNonQuery();
                                                    }

                                                    commandVotes.Parameters["@votes"].Value = votes;
                                                    commandVotes.Parameters["@elected"].Value = elected;
                                                    commandVotes.Parameters["@id"].Value = candidateID;
                                                    commandVotes.ExecuteNonQuery();
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        ErrorLog.Log(ErrorLogType.DatabaseError, ex.Message);
                                    }

                                    trans.Commit();
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.Log(ErrorLogType.DatabaseError, ex.Message);
                            }
                        }
                    }
                }

                // Leads are recalculated after every riding is written, so they reflect this
                // pass's votes.
                CalcPartyTotals();

                // When the polls reporting across all ridings of the date add up to 0, the
                // election is treated as not yet reporting and all results for the date are reset;
                // with no riding rows at all the sum is NULL, GetInt32 throws and the pass returns
                // false.
                bool clearVotes = false;
                m_dbCommand.CommandText = "SELECT sum(rdg_pollsreporting) FROM elc_riding WHERE rdg_date='" + m_electionDate + "'";
                using (MySqlDataReader reader = m_dbCommand.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        clearVotes = (reader.GetInt32(0) == 0);
                    }
                }
                if (clearVotes)
                {
                    using (MySqlTransaction trans = m_dbConn.BeginTransaction())
                    {
                        // Six statements go out as one batch on one command and commit together;
                        // the elc_interesting delete has no date filter.
                        m_dbCommand.CommandText = "UPDATE elc_candidates SET cnd_votes=0, cnd_elected=0  WHERE cnd_date='" + m_electionDate + "';";
                        m_dbCommand.CommandText += "UPDATE elc_party SET prt_leading=0 WHERE prt_date='" + m_electionDate + "';";
                        m_dbCommand.CommandText += "UPDATE elc_election_date SET dte_winning_type=NULL, dte_winning_partyID=NULL WHERE dte_date='" + m_electionDate + "';";
                        m_dbCommand.CommandText += "DELETE FROM elc_interesting;";
                        m_dbCommand.CommandText += "DELETE FROM datafeed_report WHERE electionDate='" + m_electionDate + "';";
                        m_dbCommand.CommandText += "DELETE FROM party_total WHERE electionDate='" + m_electionDate + "';";
                        m_dbCommand.ExecuteNonQuery();
                        trans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the per-riding catch, such as an empty or malformed feed, end
                // here and the pass reports false.
                ErrorLog.Log(ErrorLogType.DatabaseError, ex.Message);
                return false;
            }
            return true;
        }

        private void CalcPartyTotals()
        {
            // Unless manual overrides are ignored, the stored Elector preference can turn off lead
            // recalculation with the exact text "False"; with no such row, GetString throws and
            // the pass fails.
            if (!Globals.ignoreManualOverrides)
            {
                m_dbCommand.CommandText = "SELECT keyvalue FROM smc_preferences WHERE groupname='Elector' AND keyname='ElectionsAutomatedParties'";
                using (MySqlDataReader reader = m_dbCommand.ExecuteReader())
                {
                    reader.Read();
                    if (reader.GetString(0) == "False")
                    {
                        return;
                    }
                }
            }
            // Both maps get the same party keys; the new counts start at 0 for every party, so a
            // party that lost all its leads is written back as 0.
            Dictionary<int, int> dictPartyLeading = new Dictionary<int, int>();
            Dictionary<int, int> dictPartyLeadingNew = new Dictionary<int, int>();
            m_dbCommand.CommandText = String.Format("SELECT ID, prt_leading FROM elc_party WHERE prt_date='{0}'", m_electionDate);
            using (MySqlDataReader reader = m_dbCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    int partyID = reader.GetInt32(0);
                    int leading = reader.GetInt32(1);
                    dictPartyLeading.Add(partyID, leading);
                    dictPartyLeadingNew.Add(partyID, 0);
                }
            }
            // The self-join keeps each candidate with no rival in the same riding holding more
            // votes, so ties yield one row per tied candidate; zero-vote leaders are dropped, and
            // ordering by riding keeps tied rows adjacent. Example: A 300, B 300, C 100 in riding
            // 5 gives rows for A and B.
            m_dbCommand.CommandText = String.Format("SELECT C.cnd_ridingID, C.cnd_partyID FROM elc_candidates C " +
                                        "LEFT JOIN elc_candidates C2 ON C.cnd_ridingID = C2.cnd_ridingID AND C.cnd_votes < C2.cnd_votes WHERE C2.cnd_votes is NULL AND C.cnd_date = '{0}' AND C.cnd_votes != 0 " +
                                        "ORDER BY C.cnd_ridingID", m_electionDate);
            // Starts at 0 so the first row is never taken as a repeat unless its riding ID is 0.
            int previousRidingID = 0;
            int tiedRows = 0;
            int previousPartyID = 0;
            using (MySqlDataReader reader = m_dbCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    int ridingID = reader.GetInt32(0);
                    int partyID = reader.GetInt32(1);

                    // A repeated riding means a tie. The first row credited its party with one
                    // lead; the second row takes that lead back, so a tied riding counts for
                    // nobody. tiedRows stops a third or later tied row from subtracting again. For
                    // example, a tie between A and B gives A +1 then A -1; a three-way tie of A, B
                    // and C gives the same result, and C changes nothing.
                    if (ridingID == previousRidingID)
                    {
                        tiedRows++;
                        if (tiedRows == 1 && dictPartyLeadingNew.ContainsKey(previousPartyID))
                        {
                            dictPartyLeadingNew[previousPartyID]--;
                        }
                    }
                    else
                    {
                        // A party missing from this date's party rows is not counted.
                        if (dictPartyLeadingNew.ContainsKey(partyID))
                        {
                            dictPartyLeadingNew[partyID]++;
                        }
                        tiedRows = 0;
                    }
                    previousRidingID = ridingID;
                    previousPartyID = partyID;
                }
            }

            using (MySqlTransaction trans = m_dbConn.BeginTransaction())
            {
                foreach (KeyValuePair<int, int> partyLeading in dictPartyLeadingNew)
                {
                    // find any parties whose leading riding value has changed
                    if (dictPartyLeading[partyLeading.Key] != partyLeading.Value)
                    {
                        m_dbCommand.CommandText = string.Format("UPDATE elc_party SET prt_leading={0} WHERE ID={1}", partyLeading.Value, partyLeading.Key);
                        m_dbCommand.ExecuteNonQuery();
                    }
                }
                trans.Commit();
            }
        }

        /// <summary>
        /// A tick while a pass is still running does nothing and leaves the timer going; otherwise
        /// the timer stops here and the completion handler restarts it.
        /// </summary>
        private void timerReadFeed_Tick(object sender, EventArgs e)
        {
            if (!bgWorkerReadFeed.IsBusy)
            {
                timerReadFeed.Stop();
                bgWorkerReadFeed.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Toggles reading on and off; both branches test the old value of m_running, which is
        /// flipped only after them.
        /// </summary>
        private void btnStartDatafeed_Click(object sender, EventArgs e)
        {
            if (m_running)
            {
                // Stop only halts the timer; a pass already running finishes, and its completion
                // handler, seeing m_running false, re-enables the controls.
                timerReadFeed.Stop();
                btnStartDatafeed.Text = "Start Datafeed";
                btnStartDatafeed.BackColor = Color.Lime;
                toolStripStatusLabel.Text = string.Empty;
            }
            else
            {
                m_electionDate = string.Format(MYSQL_DATE_FORMAT, Globals.electionDate.Year, Globals.electionDate.Month, Globals.electionDate.Day);
                btnStartDatafeed.BackColor = Color.Tomato;
                btnStartDatafeed.Text = "Stop Datafeed";
                toolStripStatusLabel.Text = "Reading Datafeed";
                // Maps are loaded synchronously on the UI thread, so they are complete before the
                // worker starts; the first pass starts at once instead of after one interval.
                InitIDs();
                if (!bgWorkerReadFeed.IsBusy)
                {
                    bgWorkerReadFeed.RunWorkerAsync();
                }
            }
            m_running = !m_running;
            // Preferences and populate stay disabled while running, because they replace the
            // connection or rewrite the rows that the ID maps point at. After Stop, they and Start
            // wait for a read still in progress, which uses the same connection.
            preferencesToolStripMenuItem.Enabled = populateDatabaseToolStripMenuItem.Enabled =!m_running && !bgWorkerReadFeed.IsBusy; //don't allow prefs changes when running
            // After Start the button stays enabled so reading can be stopped; after Stop it is
            // disabled until a pass in progress ends.
            btnStartDatafeed.Enabled = m_running || !bgWorkerReadFeed.IsBusy;
        }

  
        /// <summary>
        /// Downloads the whole response as one string, adding the X-API-Key header only when a key
        /// is set; any failure is logged and returns an empty string, which makes the callers' XML
        /// parse throw.
        /// </summary>
        private string GetXML(string url)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    if (Globals.apikey.Length > 0)
                    {
                        client.Headers.Add("X-API-Key", Globals.apikey);
                    }
                    using (StreamReader sr = new StreamReader(client.OpenRead(url)))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log("Error reading the feed " + url + ": " + ex.Message);
                return string.Empty;
            }
        }
        
        private class Candidate
        {
            public int votes;
            public bool elected;
        }
        /// <summary>
        /// Stored poll counts for one riding, compared by UpdateVotes against the feed values.
        /// </summary>
        private class Polls
        {
            public int totalPolls;
            public int pollsReported;
        }

        /// <summary>
        /// Rebuilds the riding, party and candidate rows for the chosen election date from the feed
        /// at Globals.url, all on the UI thread inside one transaction; the menu item is disabled
        /// while reading, since the ID maps point at these rows.
        /// </summary>
        private void populateDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(string.Format("Are you sure you want to populate the {0} database? This will remove all data in the ridings, candidates and parties tables for the election dated {1} and then repopulate those tables", Globals.DatabaseName, Globals.electionDate.ToLongDateString()), "Populate Database", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) { return; }

                if (!DBConnect()) { return; }

                Cursor = Cursors.WaitCursor;
                string provinceEn = string.Empty;
                string provinceFr = string.Empty;
                // Province labels written into every riding row; an unknown database name leaves
                // both empty.
                switch (Globals.DatabaseName.ToLower())
                {
                    case "election_on":
                        provinceFr = provinceEn = "Ontario";
                        break;
                    case "election_mb":
                        provinceFr = provinceEn = "Manitoba";
                        break;
                    case "election_ab":
                        provinceFr = provinceEn = "Alberta";
                        break;
                    case "election_bc":
                        provinceEn = "British Columbia";
                        provinceFr = "Colombie-Britannique";
                        break;
                    case "election_nb":
                        provinceEn = "New Brunswick";
                        provinceFr = "Nouveau-Brunswick";
                        break;
                    case "election_nl":
                        provinceEn = "Newfoundland & Labrador";
                        provinceFr = "Terre-Neuve-et-Labrador";
                        break;
                    case "election_ns":
                        provinceEn = "Nova Scotia";
                        provinceFr = "Nouvelle-Écosse";
                        break;
                    case "election_pe":
                        provinceEn = "Prince Edward Island";
                        provinceFr = "l'île du Prince-Édouard";
                        break;
                    case "election_qc":
                        provinceEn = "Quebec";
                        provinceFr = "Québec";
                        break;
                    case "election_sk":
                        provinceFr = provinceEn = "Saskatchewan";
                        break;
                    case "election_fed":
                        provinceFr = provinceEn = "Federal";
                        break;
                }

                string electionDate = string.Format(MYSQL_DATE_FORMAT, Globals.electionDate.Year, Globals.electionDate.Month, Globals.electionDate.Day);
                toolStripStatusLabel.Text = "Populating Database. This may take a few minutes. Please wait until it is done.";
                // Repaints the status strip now, since the rest of the work blocks the UI thread
                // until it finishes.
                statusStrip.Refresh();
                btnStartDatafeed.Enabled = false;
                // Every ampersand becomes &amp; before parsing so bare ampersands in names do not
                // break the parse; an empty download throws into the outer catch.
                XDocument xml = XDocument.Parse(GetXML(Globals.url).Replace("&","&amp;"));
                try
                {
                    using (MySqlTransaction trans = m_dbConn.BeginTransaction())
                    {
                        // start by deleting all of the existing riding, candidate and party elements for this particular date
                        m_dbCommand.CommandText = string.Format("DELETE FROM elc_candidates WHERE cnd_date = '{0}'; DELETE FROM elc_riding WHERE rdg_date = '{0}'; DELETE FROM elc_party WHERE prt_date = '{0}'", electionDate);
                        // Deleting and reinserting inside the same transaction means a failure
                        // before Commit leaves the old rows.
                        m_dbCommand.ExecuteNonQuery();
                        // Parties are created on first sight, keyed by their English code, e.g.
                        // two ridings with LIB candidates share one elc_party row.
                        Dictionary<string, int> dictParties = new Dictionary<string, int>();
                        foreach (XElement riding in xml.Descendants("Riding"))
                        {
                            int ridingID = 0;
                            int datafeedID = 0;
                            int totalPolls = 0;
                            // A riding without a numeric Number is skipped along with its
                            // candidates; a TotalPolls value that does not parse is stored as 0.
                            if (!int.TryParse(riding.Attribute("Number").Value, out datafeedID)) { continue; }
                            int.TryParse(riding.Attribute("TotalPolls").Value, out totalPolls);
                            string ridingNameEn = riding.Element("RNE").Value.Trim();
                            string ridingNameFr = riding.Element("RNF").Value.Trim();
                            m_dbCommand.CommandText = String.Format("INSERT INTO elc_riding (rdg_datafeedID, rdg_ridingname_1, rdg_ridingname_2, rdg_totalpolls, rdg_province_1, rdg_province_2, rdg_date) VALUES ({0}, '{1}', '{2}', {3}, '{4}', '{5}', '{6}')",
                                datafeedID, MySqlHelper.EscapeString(ridingNameEn), MySqlHelper.EscapeString(ridingNameFr), totalPolls, MySqlHelper.EscapeString(provinceEn), MySqlHelper.EscapeString(provinceFr), electionDate);
                            m_dbCommand.ExecuteNonQuery();

                            // The new riding's ID links each of its candidates.
                            ridingID = (int)m_dbCommand.LastInsertedId;
                            foreach (XElement cand in riding.Descendants("Cand"))
                            {                                    
                                int datafeedIDCand = 0;
                                int partyID = 0;

                                if (int.TryParse(cand.Attribute("ID").Value, out datafeedIDCand))
                                {
                                    // Same combination as in UpdateVotes, so InitIDs can later map
                                    // these candidates.
                                    datafeedIDCand = datafeedIDCand + (datafeedID * 1000);
                                    // The explicit string conversion yields null for a missing
                                    // Status attribute, which counts as not incumbent.
                                    bool incumbent = (string)cand.Attribute("Status") == "Member";
                                    string candFN = cand.Element("FN").Value.Trim();
                                    string candLN = cand.Element("LN").Value.Trim(); 
                                    string partyEn = cand.Element("PE").Value.Trim();
                                    string partyFr = cand.Element("PF").Value.Trim();
                                    // The escaped names are placed inside double quotes in the
                                    // candidate insert.
                                    candFN = MySqlHelper.EscapeString(candFN);
                                    candLN = MySqlHelper.EscapeString(candLN);

                                    if (dictParties.ContainsKey(partyEn))
                                    {
                                        partyID = dictParties[partyEn];
                                    }
                                    else
                                    {
                                        bool mainParty = false;
                                        // Only the listed party codes are flagged as main parties;
                                        // any other code is stored as not main.
                                        switch (partyEn)
                                        {
                                            case "NDP":
                                            case "CON":
                                            case "PP":
                                            case "PPC":
                                            case "LIB":
                                            case "BQ":
                                            case "GRN":
                                                mainParty = true;
                                                break;
                                        }
                                        // need to insert this party
                                        m_dbCommand.CommandText = String.Format("INSERT INTO elc_party (prt_name_1, prt_name_2, prt_name_short_1, prt_name_short_2, prt_datafeedChar, prt_main, prt_date) " +
                                                                                "VALUES ('{0}', '{1}', '{0}', '{1}', '{0}', {2}, '{3}')",
                                                                            MySqlHelper.EscapeString(partyEn), MySqlHelper.EscapeString(partyFr), mainParty ? 1 : 0, electionDate);
                                        m_dbCommand.ExecuteNonQuery();
                                        partyID = (int)m_dbCommand.LastInsertedId;
                                        dictParties.Add(partyEn, partyID);
                                    }

                                    m_dbCommand.CommandText = string.Format("INSERT INTO elc_candidates (cnd_datafeedID, cnd_lastname, cnd_firstname, cnd_incumbent, cnd_ridingID, cnd_partyID, cnd_date) " +
                                    "VALUES ({0}, \"{1}\", \"{2}\", {3}, {4}, {5}, '{6}')", datafeedIDCand, candLN, candFN, incumbent ? 1 : 0, ridingID, partyID, electionDate);
                                    m_dbCommand.ExecuteNonQuery();
                                }
                            }
                        }
                        // The confirmation appears before Commit, which runs only after the
                        // message box is closed.
                        MessageBox.Show("Election database has been successfully populated");
                        trans.Commit();

                    } //using
                }
                catch (Exception ex)
                {
                    ErrorLog.Log(ex.Message);
                    MessageBox.Show("Error populating database: " + ex.Message);
                }                   
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ex.Message);
                MessageBox.Show("Error populating database: " + ex.Message);
            }
            // Runs after success, after either error path, and after the No answer only when
            // returning is not taken, restoring the status, button and cursor.
            DBDisconnect();
            toolStripStatusLabel.Text = string.Empty;
            btnStartDatafeed.Enabled = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// A manual version of the load-time check, run on the UI thread and also shown in a
        /// message box; IsLink is cleared first so an older update link does not stay clickable.
        /// </summary>
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripStatusLabel.IsLink = false;
            if (!CheckForUpdates.IsUpToDate(Application.ProductName, Application.ProductVersion))
            {
                if (CheckForUpdates.GetCurrentVersion(Application.ProductName).Length == 0)
                {
                    toolStripStatusLabel.Text = string.Format("{0} is not in the Check For Updates database", Application.ProductName);
                }
                else
                {
                    // A link status makes the label clickable, which opens the installer download.
                    toolStripStatusLabel.IsLink = true;
                    toolStripStatusLabel.Text = string.Format("An update is available for {0}", Application.ProductName);
                }
            }
            else
            {
                toolStripStatusLabel.Text = string.Format("{0} is up-to-date", Application.ProductName);
            }
            MessageBox.Show(toolStripStatusLabel.Text);
        }

        /// <summary>
        /// Runs off the UI thread; the version string is fetched only when the product is not up to
        /// date.
        /// </summary>
        private void bgWorkerLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            m_upToDate = CheckForUpdates.IsUpToDate(Application.ProductName, Application.ProductVersion);
            if (!m_upToDate)
            {
                m_currentVersion = CheckForUpdates.GetCurrentVersion(Application.ProductName);
            }
        }

        private void bgWorkerLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!m_upToDate)
            {
                // An empty current version is read as the product not being listed for updates.
                if (m_currentVersion.Length == 0)
                {
                    toolStripStatusLabel.Text = string.Format("{0} is not in the Check For Updates database", Application.ProductName);
                }
                else
                {
                    toolStripStatusLabel.IsLink = true;
                    toolStripStatusLabel.Text = string.Format("An update is available for {0}", Application.ProductName);
                }
            }
            else
            {
                toolStripStatusLabel.Text = string.Format("{0} is up-to-date", Application.ProductName);
            }
        }




        /// <summary>
        /// Fires every minute from startup; while reading it reports the status text, i.e. the time
        /// and outcome of the last pass.
        /// </summary>
        private void timerHeartbeat_Tick(object sender, EventArgs e)
        {
            if (m_running)
            {
                m_agentStatus.HeartBeat(true, toolStripStatusLabel.Text, (int)AgentStatus.AgentCode.OK);
            }
            else
            {
                m_agentStatus.HeartBeat(true, "Application Idle", (int)AgentStatus.AgentCode.OK);
            }
        }

        private void clearTodaysLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ErrorLog.ClearCurrentLog();
        }

        /// <summary>
        /// Opens the logs folder under the data directory in Explorer.
        /// </summary>
        private void openLogsDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("explorer.exe", Globals.dataDir + "\\logs");
        }

        /// <summary>
        /// Only reachable when not reading and no pass is in progress, because on OK it replaces
        /// the shared connection and command and rebuilds everything Load derived from the
        /// preferences.
        /// </summary>
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPrefs prefs = new FormPrefs();
            if (prefs.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SetElectionInfo();
                DBInit();
                timerReadFeed.Interval = Globals.datafeedReadFrequency * 1000; // convert to milliseconds
                m_agentStatus = new AgentStatus(Globals.MySQLServer, Globals.MySQLPort, Globals.DatabaseName, Globals.MySQLUserid, Globals.MySQLPassword);
                m_agentStatus.ModuleName = "Elector";
                m_agentStatus.HeartBeat(true, "Application Launched", (int)AgentStatus.AgentCode.OK);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void openLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ErrorLog.ShowCurrentLog();
        }

        /// <summary>
        /// Acts only while the label is an update link, opening the installer URL through the shell
        /// and showing any failure.
        /// </summary>
        private void toolStripStatusLabel_Click(object sender, EventArgs e)
        {
            if (toolStripStatusLabel.IsLink)
            {
                try
                {
                    System.Diagnostics.Process.Start(CheckForUpdates.GetInstallerURL(Application.ProductName));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("Trouble downloading new build: {0}", ex.Message));
                }
            }
        }

        private void reportABugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilities.StartProcessSupport();
        }

        private void contactElrofenLakeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilities.StartProcessContactUs();
        }

        private void openReleaseNotesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string url = CheckForUpdates.GetReleaseNotesURL(Application.ProductName);
            // A null or empty release-notes URL shows a message instead of opening anything.
            if (url != null && url.Length > 0)
            {
                System.Diagnostics.Process.Start(url);
            }
            else
            {
                MessageBox.Show("Release notes are unavailable.");
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilities.ShowAbout();
        }
 
    }
}
