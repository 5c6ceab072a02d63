/*
 * Drives the real FormMain from xUnit tests on one shared STA thread started by the static
 * constructor. Run posts each test body to that thread and blocks until the body ends. Meanwhile a
 * timer answers modal dialogs from the Replies queue. The constructor resets the shared Globals
 * and election tables, so tests must run one at a time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElectionParser.Tests
{
    /// <summary>
    /// Runs FormMain as Program does, on an STA thread with a message loop, against the database
    /// that run.sh makes for the tests. Each test starts from the same preferences and an empty
    /// election.
    /// </summary>
    public abstract class Harness
    {
        protected static readonly DateTime ElectionDate = new DateTime(2026, 6, 4);
        /// <summary>
        /// Text of each message box answered through Reply, in the order the boxes opened.
        /// </summary>
        protected readonly List<string> Messages = new List<string>();
        // Each modal dialog that opens is handed to the next reply.
        protected readonly Queue<Action<Form>> Replies = new Queue<Action<Form>>();

        protected Harness()
        {
            Globals.MySQLServer = "localhost";
            Globals.MySQLUserid = Globals.MySQLPassword = "elector";
            Globals.DatabaseName = "Election_ON";
            Globals.electionDate = ElectionDate;
            Globals.url = Globals.resultsUrl = string.Empty;
            Globals.datafeedReadFrequency = 1;
            Globals.ignoreManualOverrides = false;
            Globals.writeTimelineData = true;
            Globals.WritePreferences();
            // Empties the election and datafeed tables and sets every smc_preferences value to
            // True, so each test starts from the same data.
            Exec("DELETE FROM elc_candidates; DELETE FROM elc_riding; DELETE FROM elc_party; DELETE FROM datafeed_report; DELETE FROM datafeed_report_candidate; UPDATE smc_preferences SET keyvalue='True'");
        }

        // Mono's WinForms posts a BackgroundWorker's completion to the thread that first made a
        // form, so every test's forms live on this one thread, as in the program.
        private static readonly BlockingCollection<Action> UiJobs = new BlockingCollection<Action>();

        /// <summary>
        /// The thread never ends because it blocks in GetConsumingEnumerable waiting for jobs, and
        /// IsBackground still lets the test process exit.
        /// </summary>
        static Harness()
        {
            Thread ui = new Thread(() =>
            {
                foreach (Action job in UiJobs.GetConsumingEnumerable()) { job(); }
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        protected void Run(Action<FormMain> job)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            UiJobs.Add(() =>
            {
                HashSet<Form> answered = new HashSet<Form>();
                // The timer ticks only while this thread pumps messages, as inside a modal
                // dialog's own loop or in Pump, so a waiting dialog gets the next reply. The
                // answered set stops one dialog from taking two replies, and Dequeue throws if no
                // reply is queued.
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
                answer.Tick += delegate
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (dialog.Modal && dialog.Visible && answered.Add(dialog))
                        {
                            Replies.Dequeue()(dialog);
                        }
                    }
                };
                try
                {
                    FormMain form = new FormMain();
                    form.Show();
                    job(form);
                    // Closes through the Exit menu so the program's own shutdown runs, unless the
                    // job already closed the form.
                    if (!form.IsDisposed) { Click(form, "exitToolStripMenuItem"); }
                }
                catch (Exception ex)
                {
                    error = ex;
                    // Disposing every open form keeps a failed test's windows off the shared
                    // thread, where the next test would find them.
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList()) { open.Dispose(); }
                }
                answer.Dispose();
                done.Set();
            });
            done.WaitOne();
            // Rethrown on the test thread with the UI thread's full text, stack trace included.
            if (error != null) { throw new Exception(error.ToString()); }
        }

        /// <summary>
        /// Answers the next message box with the named button, and keeps its text.
        /// </summary>
        protected void Reply(string button)
        {
            Replies.Enqueue(dialog =>
            {
                Messages.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                // The '&' is stripped because button captions may carry mnemonic markers, and
                // First throws if no button matches.
                dialog.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            });
        }

        /// <summary>
        /// Call this from inside a Run job. DoEvents pumps this thread's messages every 10 ms until
        /// the condition holds, and the test fails after 30 seconds.
        /// </summary>
        protected static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!until())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        protected static T Field<T>(object owner, string name)
        {
            // Reads a private instance field of the object's runtime type. A wrong name makes
            // GetField return null, and GetValue then throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected static void Click(Form form, string name)
        {
            object item = Field<object>(form, name);
            item.GetType().GetMethod("PerformClick").Invoke(item, null);
        }

        protected static string TodaysLog
        {
            get { return Path.Combine(Globals.dataDir, "logs", DateTime.Today.ToString("yyyy-MM-dd") + ".log"); }
        }

        protected static object Scalar(string sql)
        {
            // Uses fixed connection settings rather than Globals, so checks still reach
            // Election_ON after a test changes Globals.DatabaseName.
            using (MySqlConnection conn = new MySqlConnection("server=localhost;user id=elector;password=elector;database=Election_ON"))
            {
                conn.Open();
                return new MySqlCommand(sql, conn).ExecuteScalar();
            }
        }

        protected static void Exec(string sql)
        {
            Scalar(sql);
        }
    }
}
