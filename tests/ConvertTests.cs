/*
 * Tests the whole conversion run. A folder of decks is picked, Convert is clicked and an output
 * folder is chosen, then the test pumps messages until the worker thread ends. It then checks the
 * log, the message boxes and the files written. Each Dialogs helper is created before its click,
 * because the click opens modal dialogs and would not return until they are answered. The decks
 * are real files made by soffice, so soffice must be found when the tests start it.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Mbox2Pst;
using Xunit;

public class ConvertTests
{
    static void PickFolder(frmMainControl form, string source)
    {
        // Setting the path before the click makes the dialog's OK return this folder as the
        // source.
        Ui.Get<FolderBrowserDialog>(form, "frmFolderBrowserDialog").SelectedPath = source;
        using (Dialogs.Answer(DialogResult.OK))
            Ui.Click(form, "pbHoleB_Click");
    }

    /// <summary>
    /// Clicks Convert, picks output as the output folder and answers each message box after it.
    /// </summary>
    static Dialogs StartConverting(frmMainControl form, string output, DialogResult answer)
    {
        // The callback runs for each dialog of the run, so the folder dialog that opens after
        // Convert always carries the output path.
        Dialogs dialogs = new Dialogs(dialog =>
        {
            Ui.Get<FolderBrowserDialog>(form, "frmFolderBrowserDialog").SelectedPath = output;
            // Only message boxes get the caller's answer, so a test can answer an abort question
            // with Yes while folder dialogs still get OK.
            dialog.DialogResult = dialog.GetType().Name == "MessageBoxForm" ? answer : DialogResult.OK;
        });
        Ui.Click(form, "pbPpt2PdfG_Click");
        return dialogs;
    }

    [Fact]
    public void ConvertingAFolderWritesOneStampedPdfPerDeckBelowTheOutputFolder()
    {
        string source = Path.Combine(Ui.NewFolder(), "Decks");
        // The source tree holds a two-slide pptx, a one-slide ppt in a subfolder and a text file
        // named as a pptx, which cannot convert.
        Ui.Deck(source, "two", 2, "pptx");
        Ui.Deck(Path.Combine(source, "Old"), "one", 1, "ppt");
        File.WriteAllText(Path.Combine(source, "broken.pptx"), "not a presentation");
        string output = Ui.NewFolder();

        using (frmMainControl form = Ui.Open())
        {
            PickFolder(form, source);
            // The count takes in the subfolder's deck, so it is three and not two.
            Assert.Equal("3 files selected", Ui.Get<Label>(form, "label1").Text);

            using (Dialogs dialogs = StartConverting(form, output, DialogResult.OK))
            {
                Ui.PumpUntil(() => !Ui.Get<Thread>(form, "workerThread").IsAlive);

                string log = Ui.Get<TextBox>(form, "textBox2").Text;
                // Splitting on the marker gives one more piece than it has matches, so two
                // conversions give three pieces.
                Assert.Equal(2, log.Split(new[] { "Status : Converted" }, System.StringSplitOptions.None).Length - 1);
                Assert.Contains("Status : Failed", log);
                Assert.Contains("Conversion Finished!!", log);
                // The first message is the summary, and it counts only the text file as failed.
                Assert.StartsWith("Conversion Finished!!\rFailed Files : 1\r", dialogs.Messages[0]);
                Assert.Contains("trial version", dialogs.Messages[1]);
            }
        }

        // Each run writes into one new Converted-* folder, and the source folder name and its
        // subfolders are kept beneath it.
        string[] converted = Directory.GetDirectories(output, "Converted-*");
        Assert.Single(converted);
        string decks = Path.Combine(converted[0], "Decks");
        // The two-slide deck makes a two-page PDF, and page 2 must carry the trial stamp.
        Assert.True(Ui.Stamped(Path.Combine(decks, "two.pdf"), 2));
        Assert.True(File.Exists(Path.Combine(decks, "Old", "one.pdf")));
    }

    [Fact]
    public void ARunStoppedByAnErrorResetsTheFormAndSaysWhy()
    {
        // Q1.pptx is written as Decks/Q1.pdf, so no output folder Q1.pdf can be made for a.pptx.
        string source = Path.Combine(Ui.NewFolder(), "Decks");
        Ui.Deck(source, "Q1", 1, "pptx");
        // This makes a folder named Q1.pdf, which holds a.pptx.
        Ui.Deck(Path.Combine(source, "Q1.pdf"), "a", 1, "pptx");

        using (frmMainControl form = Ui.Open())
        {
            PickFolder(form, source);
            using (Dialogs dialogs = StartConverting(form, Ui.NewFolder(), DialogResult.OK))
            {
                Ui.PumpUntil(() => !Ui.Get<Thread>(form, "workerThread").IsAlive);

                // After the error the button must read Start again, so a new run can begin.
                Assert.Equal("Start", Ui.Get<Button>(form, "button2").Text);
                Assert.Contains("Q1.pdf", Assert.Single(dialogs.Messages));
            }
        }
    }

    [Fact]
    public void AbortingStopsBeforeTheNextFile()
    {
        string source = Ui.NewFolder();
        Ui.Deck(source, "first", 1, "pptx");
        Ui.Deck(source, "second", 1, "pptx");
        string output = Ui.NewFolder();

        using (frmMainControl form = Ui.Open())
        {
            PickFolder(form, source);
            // Yes answers the abort question that clicking button1 during the run raises.
            using (Dialogs dialogs = StartConverting(form, output, DialogResult.Yes))
            {
                // button1 during a run asks whether to abort, and Yes stops the loop before the
                // next file.
                Ui.Click(form, "button1_Click");
                Ui.PumpUntil(() => !Ui.Get<Thread>(form, "workerThread").IsAlive);

                Assert.Equal("Do you want to Abort Converting operation...?", dialogs.Messages[0]);
                Assert.StartsWith("Conversion Aborted!!", dialogs.Messages[1]);
                Assert.Contains("Conversion Aborted!!", Ui.Get<TextBox>(form, "textBox2").Text);
            }
        }

        // Fewer than two PDFs means the second deck was never converted.
        Assert.True(Directory.GetFiles(output, "*.pdf", SearchOption.AllDirectories).Length < 2);
    }

    [Fact]
    public void ConvertWithoutSourceFilesWarnsAndStartsNoRun()
    {
        using (frmMainControl form = Ui.Open())
        using (Dialogs dialogs = Dialogs.Answer(DialogResult.OK))
        {
            // With no files picked, the click only warns, so the worker thread field stays null.
            Ui.Click(form, "pbPpt2PdfG_Click");

            Assert.Equal(new[] { "No any Source Files Found!" }, dialogs.Messages);
            Assert.Null(Ui.Get<Thread>(form, "workerThread"));
        }
    }

    [Fact]
    public void TrialWatermarkStampsEveryPageOfMultiPagePdfsOnly()
    {
        string folder = Ui.NewFolder();
        string twoPages = Ui.Deck(folder, "two", 2, "pdf");
        string onePage = Ui.Deck(folder, "one", 1, "pdf");
        using (frmMainControl form = Ui.Open())
        {
            // manipulatePdf is public, so it is called here directly without starting a run.
            form.manipulatePdf(twoPages, Path.Combine(folder, "two-stamped.pdf"));
            form.manipulatePdf(onePage, Path.Combine(folder, "one-stamped.pdf"));
        }

        Assert.True(Ui.Stamped(Path.Combine(folder, "two-stamped.pdf"), 1));
        Assert.True(Ui.Stamped(Path.Combine(folder, "two-stamped.pdf"), 2));
        // The stamp goes only into the copy, and the source PDF is left unchanged.
        Assert.False(Ui.Stamped(twoPages, 1));
        // A one-page PDF gets no stamped copy at all.
        Assert.False(File.Exists(Path.Combine(folder, "one-stamped.pdf")));
    }
}
