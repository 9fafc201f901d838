/*
 * Test helpers that open the main form, reach its members and handlers by reflection, pump
 * messages while the worker thread runs, make decks with soffice and look for the trial stamp in
 * PDFs. Dialogs answers modal windows from a timer. Parallel test runs are turned off, so only one
 * form and one Dialogs timer ever watch Application.OpenForms at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Mbox2Pst;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives frmMainControl as the program does: shown on the test thread, its private members
/// reached by reflection, and its dialogs answered as a user would.
/// </summary>
static class Ui
{
    /// <summary>
    /// Despite its name, these flags also take in Public, so public fields and methods are found
    /// the same way.
    /// </summary>
    const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    public static frmMainControl Open()
    {
        frmMainControl form = new frmMainControl();
        form.Show();
        // DoEvents lets the form's Load and Shown handling run before the test acts.
        Application.DoEvents();
        return form;
    }

    public static T Get<T>(object target, string name)
    {
        Type type = target.GetType();
        // Private fields of a base class are not seen from the derived type, so the loop walks up
        // the bases. If no type declares the name, type becomes null and the next call throws
        // NullReferenceException.
        while (type.GetField(name, Private) == null)
            type = type.BaseType;
        return (T)type.GetField(name, Private).GetValue(target);
    }

    public static object Call(object target, string name, params object[] args)
    {
        // The overload is picked by the arguments' runtime types, so a null argument would throw.
        // Click's (frmMainControl, EventArgs) matches a handler that takes (object, EventArgs).
        return target.GetType().GetMethod(name, Private, null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
    }

    public static void Click(frmMainControl form, string handler)
    {
        Call(form, handler, form, EventArgs.Empty);
    }

    public static void PumpUntil(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            // After three minutes the test fails rather than hanging on a worker thread that never
            // ends.
            Assert.True(watch.Elapsed < TimeSpan.FromMinutes(3), "timed out");
            // DoEvents runs the Dialogs timer and any calls the worker thread marshals to this
            // thread while the test waits.
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// A presentation of the given slides, written as flat ODP and converted by LibreOffice to
    /// format (pptx, ppt or pdf) in folder.
    /// </summary>
    public static string Deck(string folder, string name, int slides, string format)
    {
        Directory.CreateDirectory(folder);
        StringBuilder pages = new StringBuilder();
        // For slides 2, two draw:page elements are written, holding "Slide 1" and "Slide 2".
        for (int i = 1; i <= slides; i++)
            pages.Append("<draw:page><draw:frame svg:x=\"2cm\" svg:y=\"2cm\" svg:width=\"10cm\" svg:height=\"3cm\"><draw:text-box><text:p>Slide " + i + "</text:p></draw:text-box></draw:frame></draw:page>");
        // The temporary flat file is named after the deck, so each deck name gets its own file. It
        // is deleted once soffice finishes.
        string flat = Path.Combine(Path.GetTempPath(), name + ".fodp");
        File.WriteAllText(flat, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document"
            + " xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:draw=\"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0\""
            + " xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" xmlns:svg=\"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0\""
            + " office:version=\"1.2\" office:mimetype=\"application/vnd.oasis.opendocument.presentation\"><office:body><office:presentation>"
            + pages + "</office:presentation></office:body></office:document>");
        ProcessStartInfo info = new ProcessStartInfo("soffice", "--headless --convert-to " + format + " --outdir \"" + folder + "\" \"" + flat + "\"");
        info.UseShellExecute = false;
        using (Process process = Process.Start(info))
            process.WaitForExit();
        File.Delete(flat);
        // soffice names its output after the input's base name plus the format, so name "two" with
        // format pptx gives two.pptx.
        string deck = Path.Combine(folder, name + "." + format);
        Assert.True(File.Exists(deck), "LibreOffice wrote no " + deck);
        return deck;
    }

    public static string NewFolder()
    {
        // The "N" format gives 32 hex digits without hyphens. The folders are not deleted
        // afterwards.
        string folder = Path.Combine(Path.GetTempPath(), "ppt2pdf-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static bool Stamped(string pdf, int page)
    {
        PdfReader reader = new PdfReader(pdf);
        try
        {
            // The raw content stream of the page, counted from 1, is read as code page 1252 and
            // searched for the watermark text.
            return Encoding.GetEncoding(1252).GetString(reader.GetPageContent(page)).Contains("* 100% TRIAL VALID MODE  *");
        }
        finally
        {
            reader.Close();
        }
    }
}

/// <summary>
/// Answers each modal dialog shown while it lives, on the test thread or on the worker's, with
/// answer, and keeps the text of each message box in order.
/// </summary>
sealed class Dialogs : IDisposable
{
    public readonly List<string> Messages = new List<string>();
    public readonly List<Form> Shown = new List<Form>();
    /// <summary>
    /// A Windows Forms timer ticks on the thread that created it, so it fires while the test thread
    /// runs DoEvents or a modal loop.
    /// </summary>
    readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

    public Dialogs(Action<Form> answer)
    {
        timer.Interval = 100;
        timer.Tick += delegate
        {
            // OpenForms is copied first, because answering a dialog can close it and change the
            // collection while it is being enumerated.
            foreach (Form dialog in new ArrayList(Application.OpenForms))
            {
                // A dialog already in Shown is skipped, so each dialog is answered and recorded
                // only once.
                if (!dialog.Modal || !dialog.Visible || Shown.Contains(dialog))
                    continue;
                Shown.Add(dialog);
                // A message box keeps its text in the private msgbox_text field; other forms lack
                // it and add no message.
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null)
                    Messages.Add((string)text.GetValue(dialog));
                // A dialog owned by the worker thread must be answered on that thread, so the
                // answer is posted to it with BeginInvoke.
                if (dialog.InvokeRequired)
                    dialog.BeginInvoke((MethodInvoker)delegate { answer(dialog); });
                else
                    answer(dialog);
            }
        };
        timer.Start();
    }

    public static Dialogs Answer(DialogResult result)
    {
        // Setting DialogResult on a modal form closes it and returns that result from ShowDialog.
        return new Dialogs(dialog => dialog.DialogResult = result);
    }

    public void Dispose()
    {
        // Once the timer is disposed, later dialogs are no longer answered or recorded.
        timer.Dispose();
    }
}
