/*
 * Drives the BfVoiceDemo form under xUnit and points the card library at temporary log and events
 * files through environment variables. Each test sets BFVOICE_CHANNELS before creating the form,
 * because Load reads the card when the form is shown. Each test then compares either the logged
 * card calls or the list box entries with the expected ones.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BfCSharp.Tests
{
    // Each test runs the form on the stand-in card of stubs/BfVoice.c, set through its environment.
    public class BfVoiceDemoTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates each file empty, so a test that writes no events leaves the card
        /// with nothing to report.
        /// </summary>
        private readonly string LogFile = Path.GetTempFileName();
        private readonly string EventsFile = Path.GetTempFileName();

        public BfVoiceDemoTests()
        {
            // Environment variables are process-wide, so they are set per instance. This works
            // because xUnit builds a new instance for each test, and Dispose deletes both files
            // afterwards.
            Environment.SetEnvironmentVariable("BFVOICE_LOG", LogFile);
            Environment.SetEnvironmentVariable("BFVOICE_EVENTS", EventsFile);
        }

        public void Dispose()
        {
            File.Delete(LogFile);
            File.Delete(EventsFile);
        }

        // The card calls in the log, leaving out the timer's polling.
        private string[] CardCalls()
        {
            // The timer calls BF_CheckMessage an unpredictable number of times, so dropping those
            // lines keeps the expected sequence fixed.
            return File.ReadAllLines(LogFile).Where(line => !line.StartsWith("BF_CheckMessage(")).ToArray();
        }

        [Fact]
        public void LoadOpensEveryTypedChannelWithItsDetectionAndClosingShutsTheCardDown()
        {
            // Channels 0, 1 and 2 get types 1, 0 and 2. The expected log shows that the type 0
            // channel is queried but never opened.
            Environment.SetEnvironmentVariable("BFVOICE_CHANNELS", "1,0,2");
            BfVoiceDemo form = new BfVoiceDemo();
            form.Show();
            form.Close();

            Assert.Equal(new[]
            {
                "BF_InitializeSystem() = 0",
                "BF_GetTotalChannel() = 3",
                "BF_GetChannelType(0) = 1",
                "BF_OpenChannel(0) = 0",
                "BF_StartDetectDTMF(0, 3) = 0",
                "BF_StartDetectDtmfCallerID(0) = 0",
                "BF_SetDtmfCallerIDType(0, 1, 2) = 0",
                "BF_StartDetectCallerID(0) = 0",
                "BF_GetChannelType(1) = 0",
                "BF_GetChannelType(2) = 2",
                "BF_OpenChannel(2) = 0",
                "BF_StartDetectDTMF(2, 3) = 0",
                "BF_StartDetectDtmfCallerID(2) = 0",
                "BF_SetDtmfCallerIDType(2, 1, 2) = 0",
                "BF_StartDetectCallerID(2) = 0",
                "BF_CloseSystem() = 0",
            }, CardCalls());
        }

        [Fact]
        public void LoadWithoutACardShowsItsFailureAndOpensNoChannel()
        {
            // With no channels listed, BF_InitializeSystem fails, as the expected log below shows.
            Environment.SetEnvironmentVariable("BFVOICE_CHANNELS", "");
            BfVoiceDemo form = new BfVoiceDemo();
            Form messageBox = null;
            // Load's message box is modal: this timer ticks inside its loop and closes it.
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                closer.Tick += (sender, e) =>
                {
                    // Any open form other than the test form is taken as the message box and
                    // remembered, so later ticks reuse it.
                    messageBox = messageBox ?? Application.OpenForms.Cast<Form>().FirstOrDefault(open => open != form);
                    messageBox?.Close();
                };
                closer.Start();
                form.Show();
            }
            form.Close();

            Assert.NotNull(messageBox);
            // Load stops at the failure: no channel is read and the timer never polls.
            Assert.Equal(new[] { "BF_InitializeSystem() = 65534", "BF_CloseSystem() = 0" }, File.ReadAllLines(LogFile));
        }

        [Fact]
        public void TimerListsWhatTheCardReportsOnItsOpenChannels()
        {
            Environment.SetEnvironmentVariable("BFVOICE_CHANNELS", "1,0,2");
            // Channel 1 has type 0 and is never opened, so its DTMF 7 must not appear in the list.
            File.WriteAllLines(EventsFile, new[]
            {
                "0 DTMF 5",
                "1 DTMF 7",
                "2 CID_DTMF 13800138000",
                "2 CID_FSK 12151030 02088886666 Zhang San",
                "0 DTMF #",
            });
            BfVoiceDemo form = new BfVoiceDemo();
            ListBox list = form.Controls.OfType<ListBox>().Single();
            form.Show();
            DateTime deadline = DateTime.Now.AddSeconds(10);
            // Application.DoEvents pumps messages so the form's timer can tick on this thread. The
            // loop stops at four entries or after ten seconds.
            while (list.Items.Count < 4 && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            form.Close();

            // The FSK event is listed with its number first, then its first field, then the
            // remaining text.
            Assert.Equal(new[]
            {
                "Channel 0 DTMF: 5",
                "Channel 2 Caller ID: 13800138000",
                "Channel 2 Caller ID: 02088886666 12151030 Zhang San",
                "Channel 0 DTMF: #",
            }, list.Items.Cast<string>());
        }
    }
}
