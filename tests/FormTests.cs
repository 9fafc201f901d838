/*
 * Checks the main form outside a conversion run: trial mode at start, counting picked files, the
 * licence button, the About dialog, and both ways to quit, each of which asks before it closes.
 */
using System.IO;
using System.Windows.Forms;
using Mbox2Pst;
using Xunit;

public class FormTests
{
    [Fact]
    public void StartShowsTrialMode()
    {
        using (frmMainControl form = Ui.Open())
        {
            Assert.Equal("Trial Version  V.3.0", form.Text);
            // In trial mode the licence button shows and button7 stays hidden.
            Assert.True(Ui.Get<Button>(form, "button4").Visible);
            Assert.False(Ui.Get<Button>(form, "button7").Visible);
        }
    }

    [Fact]
    public void PickingFilesCountsThemAndTakesTheFirstFilesFolderAsSourceRoot()
    {
        string folder = Ui.NewFolder();
        File.WriteAllText(Path.Combine(folder, "a.pptx"), "");
        File.WriteAllText(Path.Combine(folder, "b.ppt"), "");
        using (frmMainControl form = Ui.Open())
        {
            OpenFileDialog dialog = Ui.Get<OpenFileDialog>(form, "openFileDialog2");
            dialog.InitialDirectory = folder;
            // The file dialog is driven through its own controls: the quoted names select both
            // files, and Open confirms them.
            using (new Dialogs(delegate
            {
                Ui.Get<ComboBox>(dialog, "fileNameComboBox").Text = "\"a.pptx\" \"b.ppt\"";
                Ui.Get<Button>(dialog, "openSaveButton").PerformClick();
            }))
                Ui.Click(form, "pbPpt2PdfB_Click");

            Assert.Equal("2 files selected", Ui.Get<Label>(form, "label1").Text);
            // The source root is the folder of the first picked file.
            Assert.Equal(folder, Ui.Get<string>(form, "g_PathSource"));
        }
    }

    [Fact]
    public void BuyLicenceKeepsTrialModeWhereNoRegistrationProgramIsInstalled()
    {
        using (frmMainControl form = Ui.Open())
        {
            // No registration program can run here, so the click changes nothing and the title
            // keeps saying trial.
            Ui.Click(form, "button4_Click");

            Assert.Equal("Trial Version  V.3.0", form.Text);
        }
    }

    [Fact]
    public void AboutOpensTheAboutDialog()
    {
        using (frmMainControl form = Ui.Open())
        using (Dialogs dialogs = Dialogs.Answer(DialogResult.OK))
        {
            Ui.Click(form, "pbMoreApps_Click");

            Assert.IsType<About>(Assert.Single(dialogs.Shown));
        }
    }

    [Fact]
    public void ExitEndsTheProgramAfterOneQuestionOnYesOnly()
    {
        // No using block is used here, because the Yes answer must dispose the form itself.
        frmMainControl form = Ui.Open();
        using (Dialogs no = Dialogs.Answer(DialogResult.No))
            Ui.Click(form, "pbExit_Click");
        // No cancels the exit and leaves the form shown.
        Assert.True(form.Visible);

        using (Dialogs yes = Dialogs.Answer(DialogResult.Yes))
        {
            Ui.Click(form, "pbExit_Click");

            // One message proves the exit path asks once and the closing handler does not ask
            // again.
            Assert.Single(yes.Messages);
        }
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void ClosingTheWindowAsksAndClosesOnYesOnly()
    {
        frmMainControl form = Ui.Open();
        // No cancels the close, so the form is still visible.
        using (Dialogs.Answer(DialogResult.No))
            form.Close();
        Assert.True(form.Visible);

        using (Dialogs.Answer(DialogResult.Yes))
            form.Close();
        Assert.True(form.IsDisposed);
    }
}
