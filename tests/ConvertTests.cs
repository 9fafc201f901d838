using System.IO;
using System.Threading;
using System.Windows.Forms;
using Mbox2Pst;
using Xunit;

public class ConvertTests
{
    [Fact]
    public void ConvertWithoutSourceFilesWarnsAndStartsNoRun()
    {
        using (frmMainControl form = Ui.Open())
        using (Dialogs dialogs = Dialogs.Answer(DialogResult.OK))
        {
            Ui.Click(form, "pbPpt2PdfG_Click");

            Assert.Equal(new[] { "No any Source Files Found!" }, dialogs.Messages);
            Assert.Null(Ui.Get<Thread>(form, "func"));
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
            form.manipulatePdf(twoPages, Path.Combine(folder, "two-stamped.pdf"));
            form.manipulatePdf(onePage, Path.Combine(folder, "one-stamped.pdf"));
        }

        Assert.True(Ui.Stamped(Path.Combine(folder, "two-stamped.pdf"), 1));
        Assert.True(Ui.Stamped(Path.Combine(folder, "two-stamped.pdf"), 2));
        Assert.False(Ui.Stamped(twoPages, 1));
        Assert.False(File.Exists(Path.Combine(folder, "one-stamped.pdf")));
    }
}
