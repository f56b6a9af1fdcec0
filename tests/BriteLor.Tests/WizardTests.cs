/*
 * Drives the wizard dialog through its Next, Back and Finish buttons. The pages log each
 * activation as id+ and each deactivation as id-, and each test compares that log with the order
 * it expects. The assembly attribute runs the tests one after another, since they share the
 * working folder, environment variables and registry.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WhizTab.Base;
using WhizTab.Wizard.Base;
using Xunit;

// The tests share the process's working folder, environment and registry.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriteLor.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// A page that logs what the wizard tells it and answers Next and Finish as set.
        /// </summary>
        class StepPage : PageContent
        {
            /// <summary>
            /// Shared with the test, so entries from all pages land in one ordered log.
            /// </summary>
            public List<string> Log;
            public string Id;
            public bool CancelNext;
            public WizardFrame NewPage;
            /// <summary>
            /// AreSettingsValid returns this, so a test can hold Finish back by clearing it.
            /// </summary>
            public bool Valid = true;

            public StepPage(List<string> zLog, string zId) { Log = zLog; Id = zId; }
            public override void OnSetActive() { Log.Add(Id + "+"); }
            public override void OnSetInactive() { Log.Add(Id + "-"); }
            public override bool AreSettingsValid() { return Valid; }
            /// <summary>
            /// Cancel keeps the wizard on this page, and NewPage names a frame to go to in place of
            /// the next one.
            /// </summary>
            public override void OnWizardNext(WizardPageEventArgs e)
            {
                e.Cancel = CancelNext;
                e.NewPage = NewPage;
            }
        }

        List<string> mLog = new List<string>();

        /// <summary>
        /// Each page is added as an inner page in argument order; Show is modeless, so the test can
        /// click while the dialog is open.
        /// </summary>
        WhizTab.Wizard.Dialog Wizard(params StepPage[] zPages)
        {
            WhizTab.Wizard.Dialog wizard = new WhizTab.Wizard.Dialog();
            foreach (StepPage page in zPages)
                wizard.AddPage(page, WhizTab.Wizard.Dialog.PageType.INNER);
            wizard.Show();
            return wizard;
        }

        /// <summary>
        /// Find searches nested controls too, and the first control with that name is clicked as a
        /// button.
        /// </summary>
        internal static void Click(Control zForm, string zButton)
        {
            ((Button)zForm.Controls.Find(zButton, true)[0]).PerformClick();
        }

        [Fact]
        public void NextAndFinishWalkThePagesAndCloseWithOK()
        {
            WhizTab.Wizard.Dialog wizard = Wizard(new StepPage(mLog, "a"), new StepPage(mLog, "b"));
            Click(wizard, "buttonNext");
            Click(wizard, "buttonFinish");

            // Finish deactivates the last page before the dialog closes with OK.
            Assert.Equal(new[] { "a+", "a-", "b+", "b-" }, mLog);
            Assert.Equal(DialogResult.OK, wizard.DialogResult);
        }

        [Fact]
        public void NextStaysWhenThePageCancelsAndGoesToItsNewPage()
        {
            StepPage a = new StepPage(mLog, "a");
            StepPage c = new StepPage(mLog, "c");
            WhizTab.Wizard.Dialog wizard = Wizard(a, new StepPage(mLog, "b"), c);

            a.CancelNext = true;
            Click(wizard, "buttonNext");
            // A cancelled Next neither deactivates a nor activates anything else.
            Assert.Equal(new[] { "a+" }, mLog);

            a.CancelNext = false;
            // Pointing NewPage at c's frame skips b.
            a.NewPage = c.WizardFrame;
            Click(wizard, "buttonNext");
            Assert.Equal(new[] { "a+", "a-", "c+" }, mLog);
            wizard.Close();
        }

        [Fact]
        public void BackReturnsToThePageBefore()
        {
            WhizTab.Wizard.Dialog wizard = Wizard(new StepPage(mLog, "a"), new StepPage(mLog, "b"));
            Click(wizard, "buttonNext");
            Click(wizard, "buttonBack");

            // Back deactivates b and activates a again.
            Assert.Equal(new[] { "a+", "a-", "b+", "b-", "a+" }, mLog);
            wizard.Close();
        }

        [Fact]
        public void FinishIsHeldBackWhileTheSettingsAreInvalid()
        {
            StepPage a = new StepPage(mLog, "a");
            a.Valid = false;
            WhizTab.Wizard.Dialog wizard = Wizard(a);
            Click(wizard, "buttonFinish");

            // With invalid settings, Finish leaves the dialog open and a still active.
            Assert.True(wizard.Visible);
            Assert.Equal(new[] { "a+" }, mLog);
            wizard.Close();
        }
    }
}
