/*
 * Checks that a fresh start shows the election date and type from the preferences and writes
 * Application Launched to today's log.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ElectionParser.Tests
{
    public class StartTests : Harness
    {
        [Fact]
        public void ShowsTheElectionFromThePreferencesAndLogsTheLaunch()
        {
            Run(form =>
            {
                Assert.Equal(ElectionDate.ToLongDateString(), Field<TextBox>(form, "textBoxDate").Text);
                Assert.Equal("Ontario Provincial", Field<TextBox>(form, "textBoxType").Text);
            });
            Assert.Contains("Application Launched", File.ReadAllText(TodaysLog));
        }
    }
}
