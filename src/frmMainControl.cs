/*
 * Runs the main window of a batch converter that turns .ppt and .pptx files into PDF files. The
 * user fills arrFileList and g_PathSource in one of two ways: by picking a folder (pbHoleB_Click)
 * or by picking files (pbPpt2PdfB_Click). pbPpt2PdfG_Click then asks for an output folder, creates
 * a timestamped subfolder in it and starts Run on a worker thread. Run converts each file through
 * SautinSoft UseOffice, rebuilds the source subfolder tree under the output, and watermarks
 * results through manipulatePdf while g_bTrail is set. Run reports through doAppendText, which
 * marshals onto the UI thread. While a run is active, button2.Text reads "Convert"; g_Abort stops
 * the loop between files, and SetEmptyGrid resets the form afterwards.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Resources;
using Microsoft.Win32;
using SautinSoft;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Globalization;

namespace Mbox2Pst
{
    /// <summary>
    /// The UI thread and the worker thread share arrFileList, g_PathSource, g_FileName, g_Abort and
    /// the text boxes. The click handlers test button2.Text so that these are not replaced while
    /// Run reads them.
    /// </summary>
    public class frmMainControl : System.Windows.Forms.Form
    {
        private FolderBrowserDialog frmFolderBrowserDialog;
        /// <summary>
        /// Holds the output path of the file being converted. Run sets it, and doAppendText(int)
        /// reads it for the log entry.
        /// </summary>
        private string g_FileName;
        /// <summary>
        /// Trial flag. ReadReg sets it, and it decides both the watermarking in Run and the text of
        /// the version label.
        /// </summary>
        private bool g_bTrail;
        /// <summary>
        /// Set from the abort prompt. Run reads it before each file, and SetEmptyGrid clears it.
        /// </summary>
        private bool g_Abort;
        private Thread workerThread;
        /// <summary>
        /// Source root whose length Run cuts off each file path to get the relative path. It is the
        /// chosen folder, or the folder of the first picked file.
        /// </summary>
        private string g_PathSource;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.RadioButton radioButton0;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label g_Version_Text;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox pbHoleB;
        private System.Windows.Forms.PictureBox pbDevHub;
        private System.Windows.Forms.PictureBox pbMoreApps;
        private System.Windows.Forms.PictureBox pbExit;
        private System.Windows.Forms.PictureBox pbWeb;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox pbPpt2PdfB;
        private System.Windows.Forms.PictureBox pbPpt2PdfG;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;

        private string s_VersionText = string.Empty;
        /// <summary>
        /// Registry subkey name that ReadReg derives from an embedded string through GetBytes.
        /// linkLabel1_LinkClicked and button4_Click also pass it as a process argument.
        /// </summary>
        private string strRegKey = string.Empty;
        private string strMsgTitle = string.Empty;
        private string strFullText = string.Empty;
        private string strOutputNote = string.Empty;
        /// <summary>
        /// Full paths of the files to convert, in order. Run converts them by index, and
        /// doAppendText(int) reads entry Total-1.
        /// </summary>
        private ArrayList arrFileList = new ArrayList();
        public string GlobalFolderName = string.Empty;
        private int iFileCounter = 1;
        /// <summary>
        /// Rows bound to the grid. GetFiles appends to it, and nothing shown ever clears it, so
        /// earlier picks stay in it.
        /// </summary>
        private ArrayList gridSource = new ArrayList();
        /// <summary>
        /// Paths already in gridSource in file-pick mode, kept so the same file is not added to the
        /// grid twice.
        /// </summary>
        private ArrayList alsources = new ArrayList();

        public frmMainControl()
        {
            InitializeComponent();

            // pbExit_Click removes this handler before it closes the form, so the exit question is
            // asked only once.
            this.FormClosing +=
            new FormClosingEventHandler(this.frmMainControl_FormClosing);
        }

        /// <summary>
        /// Binds a one-row placeholder. The grid then has a column, which Columns[0] needs for the
        /// header setup below it.
        /// </summary>
        private void SetGridSource()
        {
            dataGridView1.DataSource = SetItemsInEmtyGrid();
            dataGridView1.Columns[0].HeaderText = "MBOX File Name(s)";
            dataGridView1.Columns[0].Width = 1000;
        }

        /// <summary>
        /// Centers the caption by putting spaces in front of it. For example, with Width 670
        /// (fColumn 335), a text width of 100 (dX 285) and a space width of 4, the loop runs for i
        /// = 0, 4, ..., 280. That adds 71 spaces to the first one, so 72 spaces in all.
        /// </summary>
        private void SetTitleCenter()
        {
            System.Drawing.Graphics graph = this.CreateGraphics();
            // Width / 2 is integer division done before the result is assigned to the float.
            float fColumn = this.Width / 2;

            SizeF szText = graph.MeasureString(this.Text.Trim(), this.Font);
            double dX = fColumn - szText.Width / 2;

            szText = graph.MeasureString(" ", this.Font);
            double szSpace = szText.Width;


            string strTitle = " ";

            for (double i = 0; i + szSpace < dX; i += szSpace)
                strTitle = strTitle + " ";

            this.Text = strTitle + this.Text.Trim();
        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills arrFileList in one of two modes. A non-empty FolderPath selects a recursive scan
        /// of textBox1's path that skips .zip and .rar files; otherwise the paths in strsource are
        /// taken as given. Both modes then rebind the grid and set the range of progressBar2.
        /// </summary>
        private void GetFiles(string FolderPath, string[] strsource)
        {
            string FileName;

            // Only arrFileList starts empty on each call. gridSource and alsources keep growing,
            // so the grid can list more files than the count label shows.
            arrFileList.Clear();
            if (FolderPath != string.Empty)
            {
                string[] strFilePaths = Directory.GetFiles(textBox1.Text.Trim(), "*.*", SearchOption.AllDirectories);
                foreach (string strFilePath in strFilePaths)
                {
                    FileName = strFilePath;
                    if (!(FileName.ToLower().EndsWith(".zip")) && !(FileName.ToLower().EndsWith(".rar")))
                    {
                        arrFileList.Add(FileName);
                        csSourceFilesGrid gs = new csSourceFilesGrid();
                        gs.FileName = FileName;
                        iFileCounter++;
                        gridSource.Add(gs);
                    }
                }
            }
            else
            {
                foreach (string addstring in strsource)
                {
                    FileName = addstring;
                    arrFileList.Add(FileName);

                    // In file-pick mode every path goes into arrFileList, but a path that is
                    // already known gets no second grid row.
                    if (!alsources.Contains(FileName))
                    {
                        csSourceFilesGrid gs = new csSourceFilesGrid();
                        gs.FileName = FileName;
                        iFileCounter++;
                        gridSource.Add(gs);
                        alsources.Add(FileName);
                    }
                }
            }
            label1.Text = arrFileList.Count.ToString() + " files selected";


            // The grid is unbound first so that binding the same ArrayList instance again makes it
            // redisplay the added rows.
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = gridSource;
            dataGridView1.Columns[0].HeaderText = "MBOX File Name(s)";
            dataGridView1.Columns[0].Width = 1000;
            // If gridSource has no rows, this throws, and the caller's catch takes the exception.
            dataGridView1.Rows[0].Selected = true;

            // Run reports files as i+1, so the last file brings progressBar2 to this maximum.
            progressBar2.Maximum = arrFileList.Count;

        }

        private void frmMainControl_Load(object sender, EventArgs e)
        {
            // ReadReg must come before SetGridSource because it replaces the caption and sets
            // which buttons are visible.
            bool p = ReadReg();
            SetGridSource();
        }

        /// <summary>
        /// Assumes a trial first. It XORs each byte of the embedded string with 10 to get a subkey
        /// name, opens that subkey under HKEY_CLASSES_ROOT, and clears the trial flag only when the
        /// value "reg" exists and is not empty. A missing key, a missing value or any exception
        /// leaves the trial mode in place. It always returns true.
        /// </summary>
        private Boolean ReadReg()
        {
            g_bTrail = true;
            string strReg = @"WHFVDA9VE8KAIKH14DNS";
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strReg);
            byte[] result = GetBytes(bytes, 10);
            strRegKey = System.Text.Encoding.UTF8.GetString(result);
            try
            {
                // OpenSubKey returns null when the key is absent, and the null check below handles
                // that case.
                RegistryKey Regkey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strRegKey);
                if (Regkey != null)
                {
                    object Regvalue = Regkey.GetValue("reg");
                    if (Regvalue != null)
                    {
                        if (Regvalue.ToString() != "")
                            g_bTrail = false;
                    }
                }

            }
            catch (System.Exception)
            {
            }

            // Only the registered branch hides button4 and disables pbDevHub. The trial branch
            // hides only button7.
            if (g_bTrail)
            {//trial user
                strMsgTitle = "PPT 2 PDF";
                s_VersionText = "Trial Version  V.3.0";
                button7.Visible = false;
            }
            else
            {//registered user
                strMsgTitle = "PPT 2 PDF";
                s_VersionText = "Reg. Version  V.3.0";
                button4.Visible = false;
                button7.Visible = true;
                pbDevHub.Enabled = false;
            }

            // Replaces the designer caption with the version text for this mode.
            this.Text = s_VersionText;
            return true;
        }

        /// <summary>
        /// Makes a one-item list whose single row has an empty file name. SetGridSource uses it so
        /// the grid is bound with its FileName column but shows no real file.
        /// </summary>
        private ArrayList SetItemsInEmtyGrid()
        {
            csSourceFilesGrid csSg = new csSourceFilesGrid();
            csSg.FileName = string.Empty;

            ArrayList als = new ArrayList();
            als.Add(csSg);
            return als;
        }

        /// <summary>
        /// Writes a watermarked copy of src to dest only in trial mode and only when the PDF has
        /// more than one page; otherwise dest is not created. Run checks whether the temporary file
        /// exists and keeps the unstamped output when it does not. Any exception is swallowed.
        /// </summary>
        public void manipulatePdf(String src, String dest)
        {
            try
            {
                PdfReader reader = new PdfReader(src);
                int n = reader.NumberOfPages;
                if (g_bTrail && n > 1)
                {

                    // The stamper creates dest when it is constructed, and stamper.Close writes
                    // the stamped pages into it.
                    PdfStamper stamper = new PdfStamper(reader, new FileStream(dest, FileMode.Create));
                    for (int i = 1; i <= n; i++)
                    {
                        PdfContentByte background = stamper.GetUnderContent(i);
                        iTextSharp.text.Font font = new iTextSharp.text.Font(iTextSharp.text.Font.TIMES_ROMAN, 40);
                        // The size comes from the rotation-aware page size, so the text is
                        // centered on the page as it is displayed.
                        iTextSharp.text.Rectangle pagesize = reader.GetPageSizeWithRotation(i);

                        // Add a Phrase on top of the page contents.
                        Phrase anotherPhrase = new Phrase("** INVALID COPY **", font);
                        PdfContentByte contentAbove = stamper.GetOverContent(i);

                        anotherPhrase = new Phrase("* 100% TRIAL VALID MODE  *", font);

                        // SaveState and RestoreState keep the 80% opacity and the blue fill to
                        // this one text, so later drawing on the page is not affected.
                        contentAbove.SaveState();
                        PdfGState gstate = new PdfGState();
                        gstate.FillOpacity = 0.8f;
                        contentAbove.SetGState(gstate);
                        contentAbove.SetColorFill(BaseColor.Blue);
                        // Draws the text horizontally, centered at half the page width and half
                        // the page height, above the existing page content.
                        ColumnText.ShowTextAligned(contentAbove, Element.ALIGN_CENTER, anotherPhrase, pagesize.Width / 2, pagesize.Height / 2, 0);
                        contentAbove.RestoreState();

                        // A second copy goes under the page content at 40% opacity, turned 45
                        // degrees around the same center.
                        PdfContentByte content = stamper.GetUnderContent(i);
                        content.SetFontAndSize(BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false), 40);

                        PdfGState gstate1 = new PdfGState();
                        gstate1.FillOpacity = 0.4f;
                        content.SetGState(gstate1);
                        content.SetColorFill(BaseColor.Blue);
                        content.BeginText();
                        content.ShowTextAligned(Element.ALIGN_CENTER, "* 100% TRIAL VALID MODE  *", pagesize.Width / 2, pagesize.Height / 2, 45);
                        content.EndText();


                    }
                    // Closing the stamper writes the output file, and the reader is closed after
                    // it.
                    stamper.Close();
                }
                reader.Close();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Body of the worker thread. It sets up the converter, then for each file in arrFileList
        /// builds the output path, converts, watermarks in trial mode and logs the status. At the
        /// end it closes the converter, reports a summary and resets the form through SetEmptyGrid.
        /// </summary>
        private void Run()
        {
            try
            {
                SautinSoft.UseOffice objConverter = null;
                try
                {
                    // If construction fails, objConverter stays null. Each later call on it then
                    // throws into its own catch, so every file is logged and counted as failed.
                    objConverter = new SautinSoft.UseOffice();
                    objConverter.Serial = "YOUR-SERIAL-HERE";
                }
                catch
                {
                }

                try
                {
                    // A return code of 4 is answered with a message box only, and conversion still
                    // goes ahead.
                    int ret = objConverter.InitPowerPoint();
                    if (ret == 4)
                    {
                        string strMessage = "Requires Office Excel is registered in IE Object!!";
                        TopMostMessageBox.Show(strMessage, strMsgTitle);
                    }
                }
                catch
                {
                }

                // Used further down to cut the source root and one separator off each file path.
                int iSorceLength = g_PathSource.Length;
                int iFailed = 0;

                for (int i = 0; i < arrFileList.Count; i++)
                {
                    // The flag is checked before each file starts, so a file already being
                    // converted finishes first.
                    if (g_Abort)
                        break;

                    string strSourceFile = arrFileList[i].ToString();
                    string strNameOnly = string.Empty;
                    // Takes the file name without its final extension. For example,
                    // "C:\Decks\Q1\a.b.pptx" gives "a.b". With no separator in the path,
                    // strNameOnly stays empty.
                    int iFind = strSourceFile.LastIndexOf(Path.DirectorySeparatorChar);
                    if (iFind != -1)
                    {
                        strNameOnly = strSourceFile.Substring(iFind + 1);
                        iFind = strNameOnly.LastIndexOf('.');
                        if (iFind != -1)
                            strNameOnly = strNameOnly.Substring(0, iFind);
                    }

                    string strOutFolder;
                    // The output root is the chosen output folder plus the last segment of the
                    // source folder. For example, "D:\Out\Converted-0412-031522" with source
                    // "C:\Decks" gives "D:\Out\Converted-0412-031522\Decks". With no separator in
                    // g_PathSource, files go straight into the output folder.
                    iFind = g_PathSource.LastIndexOf(Path.DirectorySeparatorChar);
                    if (iFind != -1)
                    {
                        strOutFolder = g_PathSource.Substring(iFind + 1);
                        try
                        {
                            strOutFolder = textBox3.Text + Path.DirectorySeparatorChar + strOutFolder;
                            if (!Directory.Exists(strOutFolder))
                                Directory.CreateDirectory(strOutFolder);
                        }
                        catch
                        {
                        }
                    }
                    else
                        strOutFolder = textBox3.Text;

                    // Every source path must begin with g_PathSource plus one path separator. For
                    // example, g_PathSource "C:\Decks" and file "C:\Decks\Q1\Sub\a.pptx" give
                    // strRelative "Q1\Sub\a.pptx". The loop below turns each segment before a path
                    // separator into an output subfolder.
                    string strRelative = strSourceFile.Substring(iSorceLength + 1);
                    // Subfolders are rebuilt only when g_PathSource contains a separator, which is
                    // the same condition under which the source folder name was added above.
                    if (g_PathSource.LastIndexOf(Path.DirectorySeparatorChar) != -1)
                    {
                        iFind = strRelative.IndexOf(Path.DirectorySeparatorChar);
                        while (iFind != -1)
                        {
                            strOutFolder = strOutFolder + Path.DirectorySeparatorChar + strRelative.Substring(0, iFind);
                            if (!Directory.Exists(strOutFolder))
                                Directory.CreateDirectory(strOutFolder);
                            strRelative = strRelative.Remove(0, iFind + 1);
                            iFind = strRelative.IndexOf(Path.DirectorySeparatorChar);
                        }
                    }

                    try
                    {
                        // One fixed temporary file is reused for every PDF. It is deleted first so
                        // that a file left from an earlier run is not taken for a fresh stamp.
                        string strTempFile = Path.GetTempPath();
                        strTempFile = strTempFile + "ppt2pdf_temp" + ".pdf";
                        if (File.Exists(strTempFile))
                            File.Delete(strTempFile);

                        // g_FileName must be set before doAppendText(i + 1), because that call
                        // writes it into the log.
                        g_FileName = strOutFolder + Path.DirectorySeparatorChar + strNameOnly + ".pdf";
                        doAppendText(i + 1);

                        int iErrCode = 0;
                        // The direction is chosen from the extension, compared in lowercase. Any
                        // file that does not end in ".pptx" is converted as ".ppt".
                        if (strSourceFile.ToLower().EndsWith(".pptx"))
                            iErrCode = objConverter.ConvertFile(strSourceFile, g_FileName, SautinSoft.UseOffice.eDirection.PPTX_to_PDF);
                        else
                            iErrCode = objConverter.ConvertFile(strSourceFile, g_FileName, SautinSoft.UseOffice.eDirection.PPT_to_PDF);

                        // In trial mode the stamped copy replaces the converted file. If
                        // manipulatePdf wrote nothing (for example, for a one-page PDF), the
                        // output stays unstamped.
                        if (File.Exists(g_FileName) && g_bTrail)
                        {
                            manipulatePdf(g_FileName, strTempFile);
                            if (File.Exists(strTempFile))
                            {
                                File.Delete(g_FileName);
                                File.Copy(strTempFile, g_FileName, true);
                            }
                        }

                        // Only a zero return code counts as converted. Any other code, or an
                        // exception below, is logged as failed and counted for the result.
                        if (iErrCode == 0)
                        {
                            doAppendText("     Status : Converted");
                            doAppendText("\r\n");
                        }
                        else
                        {
                            iFailed++;
                            doAppendText("     Status : Failed");
                            doAppendText("\r\n");
                        }
                    }
                    catch
                    {
                        iFailed++;
                        doAppendText("     Status : Failed");
                        doAppendText("\r\n");
                    }
                }

                try
                {
                    // Closes the converter's Office session once, after the loop, whether the run
                    // finished or was aborted.
                    objConverter.ClosePowerPoint();
                }
                catch
                {
                }

                string strResult;
                if (g_Abort)
                    strResult = "Conversion Aborted!!";
                else
                    strResult = "Conversion Finished!!";

                // The parts of the message are joined with "\r", so each appears on its own line
                // in the message box.
                if (iFailed > 0)
                    strResult += "\rFailed Files : " + iFailed;
                strResult += "\rOutput Folder : " + textBox3.Text.Trim();

                doAppendText(strResult);
                // The form is reset, button2 goes back to "Start" and g_Abort is cleared before
                // the blocking message box appears.
                SetEmptyGrid();

                DialogResult returnValue = TopMostMessageBox.Show(strResult, strMsgTitle);
                // Trial users get a second message after the summary.
                if (g_bTrail)
                {
                    strResult = "This is a trial version. Please buy a licence to remove the watermark.";
                    returnValue = TopMostMessageBox.Show(strResult, strMsgTitle);
                }
            }
            catch (Exception ex)
            {
                // A run stopped by an error still resets the form, so the next run can start.
                SetEmptyGrid();
                TopMostMessageBox.Show(ex.Message, strMsgTitle);
            }

        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainControl));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.radioButton0 = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.frmFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.g_Version_Text = new System.Windows.Forms.Label();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pbHoleB = new System.Windows.Forms.PictureBox();
            this.pbDevHub = new System.Windows.Forms.PictureBox();
            this.pbMoreApps = new System.Windows.Forms.PictureBox();
            this.pbExit = new System.Windows.Forms.PictureBox();
            this.pbWeb = new System.Windows.Forms.PictureBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.pbPpt2PdfB = new System.Windows.Forms.PictureBox();
            this.pbPpt2PdfG = new System.Windows.Forms.PictureBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHoleB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDevHub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMoreApps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWeb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPpt2PdfB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPpt2PdfG)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(370, 346);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(153, 9);
            this.progressBar1.TabIndex = 51;
            this.progressBar1.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "PPT-2-PDF File (PPT-2-PDF.csv)|PPT-2-PDF.csv";
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // radioButton0
            // 
            this.radioButton0.Location = new System.Drawing.Point(0, 0);
            this.radioButton0.Name = "radioButton0";
            this.radioButton0.Size = new System.Drawing.Size(104, 24);
            this.radioButton0.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.Location = new System.Drawing.Point(211, 99);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(184, 20);
            this.textBox1.TabIndex = 11;
            this.textBox1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(250, 139);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 14);
            this.label1.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 652);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 15);
            this.label2.TabIndex = 47;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(0, 0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 75;
            this.button2.Visible = false;
            // 
            // g_Version_Text
            // 
            this.g_Version_Text.AutoSize = true;
            this.g_Version_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.g_Version_Text.Location = new System.Drawing.Point(413, 652);
            this.g_Version_Text.Name = "g_Version_Text";
            this.g_Version_Text.Size = new System.Drawing.Size(0, 16);
            this.g_Version_Text.TabIndex = 57;
            // 
            // progressBar2
            // 
            this.progressBar2.BackColor = System.Drawing.Color.Red;
            this.progressBar2.ForeColor = System.Drawing.Color.Red;
            this.progressBar2.Location = new System.Drawing.Point(33, 365);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(423, 9);
            this.progressBar2.Step = 1;
            this.progressBar2.TabIndex = 59;
            this.progressBar2.Visible = false;
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.Filter = "All PPT-2-PDF Files|*.pptx;*.ppt|MS PowerPoint Presentation File (*.pptx)|*.pptx|M" +
    "S PowerPoint 97-2003 Presentation File (*.ppt)|*.ppt";
            this.openFileDialog2.Multiselect = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(367, 83);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 66;
            this.label4.Text = "Process Progress:";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(31, 346);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(231, 13);
            this.label5.TabIndex = 67;
            this.label5.Text = "Idly...";
            this.label5.Visible = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(28, 100);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Green;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(216, 10);
            this.dataGridView1.TabIndex = 49;
            this.dataGridView1.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(543, 395);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(22, 13);
            this.groupBox3.TabIndex = 63;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Reg. ID***************************************************************************" +
    "************";
            this.groupBox3.Visible = false;
            // 
            // pbHoleB
            // 
            this.pbHoleB.BackColor = System.Drawing.Color.Transparent;
            this.pbHoleB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbHoleB.Location = new System.Drawing.Point(513, 130);
            this.pbHoleB.Name = "pbHoleB";
            this.pbHoleB.Size = new System.Drawing.Size(124, 34);
            this.pbHoleB.TabIndex = 68;
            this.pbHoleB.TabStop = false;
            this.pbHoleB.Click += new System.EventHandler(this.pbHoleB_Click);
            // 
            // pbDevHub
            // 
            this.pbDevHub.BackColor = System.Drawing.Color.Transparent;
            this.pbDevHub.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDevHub.Location = new System.Drawing.Point(189, 419);
            this.pbDevHub.Name = "pbDevHub";
            this.pbDevHub.Size = new System.Drawing.Size(107, 32);
            this.pbDevHub.TabIndex = 70;
            this.pbDevHub.TabStop = false;
            this.pbDevHub.Click += new System.EventHandler(this.pbDevHub_Click);
            // 
            // pbMoreApps
            // 
            this.pbMoreApps.BackColor = System.Drawing.Color.Transparent;
            this.pbMoreApps.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbMoreApps.Location = new System.Drawing.Point(75, 420);
            this.pbMoreApps.Name = "pbMoreApps";
            this.pbMoreApps.Size = new System.Drawing.Size(99, 29);
            this.pbMoreApps.TabIndex = 71;
            this.pbMoreApps.TabStop = false;
            this.pbMoreApps.Click += new System.EventHandler(this.pbMoreApps_Click);
            // 
            // pbExit
            // 
            this.pbExit.BackColor = System.Drawing.Color.Transparent;
            this.pbExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbExit.Location = new System.Drawing.Point(538, 419);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(99, 29);
            this.pbExit.TabIndex = 72;
            this.pbExit.TabStop = false;
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click);
            // 
            // pbWeb
            // 
            this.pbWeb.BackColor = System.Drawing.Color.Transparent;
            this.pbWeb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbWeb.Location = new System.Drawing.Point(37, 423);
            this.pbWeb.Name = "pbWeb";
            this.pbWeb.Size = new System.Drawing.Size(22, 22);
            this.pbWeb.TabIndex = 73;
            this.pbWeb.TabStop = false;
            this.pbWeb.Click += new System.EventHandler(this.pbWeb_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.RoyalBlue;
            this.button4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.ForeColor = System.Drawing.Color.White;
            this.button4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button4.Location = new System.Drawing.Point(307, 417);
            this.button4.Margin = new System.Windows.Forms.Padding(4);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(99, 34);
            this.button4.TabIndex = 77;
            this.button4.Text = "Buy Licence";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.Color.White;
            this.button7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button7.Enabled = false;
            this.button7.FlatAppearance.BorderSize = 0;
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7.ForeColor = System.Drawing.Color.White;
            this.button7.Location = new System.Drawing.Point(189, 417);
            this.button7.Margin = new System.Windows.Forms.Padding(4);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(111, 38);
            this.button7.TabIndex = 78;
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.RoyalBlue;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.RoyalBlue;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(530, 347);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(107, 35);
            this.button1.TabIndex = 85;
            this.button1.Text = "Convert";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pbPpt2PdfB
            // 
            this.pbPpt2PdfB.BackColor = System.Drawing.Color.Transparent;
            this.pbPpt2PdfB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbPpt2PdfB.Location = new System.Drawing.Point(356, 130);
            this.pbPpt2PdfB.Name = "pbPpt2PdfB";
            this.pbPpt2PdfB.Size = new System.Drawing.Size(124, 34);
            this.pbPpt2PdfB.TabIndex = 88;
            this.pbPpt2PdfB.TabStop = false;
            this.pbPpt2PdfB.Click += new System.EventHandler(this.pbPpt2PdfB_Click);
            // 
            // pbPpt2PdfG
            // 
            this.pbPpt2PdfG.BackColor = System.Drawing.Color.Transparent;
            this.pbPpt2PdfG.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbPpt2PdfG.Location = new System.Drawing.Point(530, 346);
            this.pbPpt2PdfG.Name = "pbPpt2PdfG";
            this.pbPpt2PdfG.Size = new System.Drawing.Size(107, 36);
            this.pbPpt2PdfG.TabIndex = 89;
            this.pbPpt2PdfG.TabStop = false;
            this.pbPpt2PdfG.Click += new System.EventHandler(this.pbPpt2PdfG_Click);
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.Color.White;
            this.textBox3.Location = new System.Drawing.Point(609, 219);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(28, 20);
            this.textBox3.TabIndex = 12;
            this.textBox3.Visible = false;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(25, 206);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox2.Size = new System.Drawing.Size(610, 116);
            this.textBox2.TabIndex = 90;
            // 
            // frmMainControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(670, 468);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pbPpt2PdfG);
            this.Controls.Add(this.pbPpt2PdfB);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.pbWeb);
            this.Controls.Add(this.pbExit);
            this.Controls.Add(this.pbMoreApps);
            this.Controls.Add(this.pbDevHub);
            this.Controls.Add(this.pbHoleB);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.g_Version_Text);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMainControl";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PPT 2 PDF";
            this.Load += new System.EventHandler(this.frmMainControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHoleB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDevHub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMoreApps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWeb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPpt2PdfB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPpt2PdfG)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Updates progressBar1 and label2 for the given file number. When called off the UI
        /// thread, it calls itself again through Invoke. A Total of zero or less updates only the
        /// label and leaves the bar's value unchanged.
        /// </summary>
        private void doIncreProgEvent(int Total)
        {
            if (!label2.InvokeRequired)
            {
                progressBar1.Visible = true;

                if (Total != 0)
                    label2.Text = "Now Converting File No. " + Total.ToString();
                else
                    label2.Text = "Now Converting File No. ";

                if (Total <= 0)
                {
                    return;
                }

                progressBar1.Value = Total;
            }
            else
            {
                IncreProgDelegateEvent IncreProgEventDelegate = new IncreProgDelegateEvent(doIncreProgEvent);
                object[] args = { Total };
                this.Invoke(IncreProgEventDelegate, args);
            }
        }

        /// <summary>
        /// Logs one file in textBox2: the source path from arrFileList[Total - 1], its size in
        /// bytes and g_FileName. Before that it updates the counters and the status label. Run
        /// passes i+1, so Total 1 is the first file, and the label text depends on Total as shown
        /// below. Any exception, such as a missing source file, is swallowed and leaves the entry
        /// cut short.
        /// </summary>
        private void doAppendText(int Total)
        {
            try
            {
                // On the UI thread the counters are updated here. On the worker thread the call is
                // sent through Invoke and returns, so the code below then runs on the UI thread.
                if (!g_Version_Text.InvokeRequired)
                {
                    g_Version_Text.Text = "Files Converted = " + Total.ToString();
                    progressBar2.Visible = true;
                    label5.Visible = true;

                    if (Total > 0)
                        progressBar2.Value = Total;
                }
                else if (label5.InvokeRequired)
                {
                    doAppendTextDelegateIntEvent AppendTextDelegateEvent = new doAppendTextDelegateIntEvent(doAppendText);
                    object[] args = { Total };
                    this.Invoke(AppendTextDelegateEvent, args);
                    return;
                }

                // Total 1 (the first file) shows the duplicate-check text, and every later file
                // shows "N Files Converted...". The value -2 leaves the label unchanged.
                if (Total == 0)
                {
                    label5.Visible = true;
                    label5.Text = "Converting: Initializing Office Applications... ... ...";
                }
                else if (Total == 1)
                {
                    label5.Visible = true;
                    label5.Text = "Converting: Checking For Output Filename Duplications... ... ...";
                }
                else if (Total != -2)
                {
                    label5.Visible = true;
                    label5.Text = Total.ToString() + " Files Converted...";

                }

                string strConvertedFile = "1) Source File : ";
                strConvertedFile += arrFileList[Total - 1].ToString();
                textBox2.AppendText(strConvertedFile);
                textBox2.AppendText("\r\n");


                strConvertedFile = "2) File Size : ";
                // Reads the file's length from disk each time, so the size shown is the size at
                // the moment of logging.
                long iFileSize = new System.IO.FileInfo(arrFileList[Total - 1].ToString()).Length;
                strConvertedFile += iFileSize.ToString();
                textBox2.AppendText(strConvertedFile);
                textBox2.AppendText("\r\n");

                strConvertedFile = "3) Destination File: ";
                textBox2.AppendText(strConvertedFile);
                textBox2.AppendText("\r\n");

                strConvertedFile = "     File Name : ";
                strConvertedFile += g_FileName;
                textBox2.AppendText(strConvertedFile);
                textBox2.AppendText("\r\n");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Appends a line to textBox2 and marshals through Invoke when called from the worker
        /// thread. Each call ends with "\r\n", so passing "\r\n" makes an empty line.
        /// </summary>
        private void doAppendText(string strText)
        {
            try
            {
                if (label5.InvokeRequired)
                {
                    doAppendTextDelegateEvent AppendTextDelegateEvent = new doAppendTextDelegateEvent(doAppendText);
                    object[] args = { strText };
                    this.Invoke(AppendTextDelegateEvent, args);
                }
                else
                {
                    textBox2.AppendText(strText);
                    textBox2.AppendText("\r\n");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// XORs every byte with iValue and returns a new array of the same length. Applying it
        /// twice with the same value gives back the input. For example, 0x41 ^ 10 is 0x4B, and 0x4B
        /// ^ 10 is 0x41 again.
        /// </summary>
        public byte[] GetBytes(byte[] szData, int iValue)
        {
            byte[] Result = new byte[szData.Length];
            for (int i = 0; i < szData.Length; i++)
                Result[i] = System.Convert.ToByte(szData[i] ^ iValue);

            return Result;
        }

        /// <summary>
        /// Brings the form back to its idle state after a run and marshals itself onto the UI
        /// thread when needed. It empties arrFileList and the path boxes and rebinds the
        /// placeholder row, but gridSource keeps its rows for the next GetFiles.
        /// </summary>
        private void SetEmptyGrid()
        {
            try
            {
                if (!textBox1.InvokeRequired)
                {
                    label5.Text = "Idly...";

                    label1.Focus();
                    arrFileList.Clear();
                    textBox1.Text = string.Empty;
                    textBox3.Text = string.Empty;
                    SetGridSource();
                    progressBar1.Value = 0;
                    progressBar1.Visible = false;


                    label4.Visible = false;
                    progressBar2.Visible = false;
                    label5.Visible = false;


                    label2.Text = string.Empty;
                    label1.Text = string.Empty;
                    g_Version_Text.Text = string.Empty;


                    // Setting "Start" ends the run-active state that the click handlers test, and
                    // clearing g_Abort keeps an earlier abort from affecting the next run.
                    button2.Text = "Start";
                    g_Abort = false;

                    button1.Visible = false;
                }
                else
                {
                    FormResetDelegate FormResetEvent =
                        new FormResetDelegate(SetEmptyGrid);

                    Invoke(FormResetEvent, new object[] { });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the text after the last backslash. For example, "C:\a\b.ppt" gives "b.ppt", and
        /// a string with no backslash is returned whole.
        /// </summary>
        private string GetFileNameOnly(string strfileFullName)
        {
            int iFind = strfileFullName.LastIndexOf(@"\");
            if (iFind != -1)
            {
                string strFilePath = strfileFullName.Substring(iFind + 1, strfileFullName.Length - iFind - 1);
                return strFilePath;
            }
            else
                return strfileFullName;

        }

        /// <summary>
        /// Returns the text before the last backslash. For example, "C:\a\b.ppt" gives "C:\a", and
        /// a string with no backslash is returned whole.
        /// </summary>
        private string GetFilePathOnly(string strfileFullName)
        {
            int iFind = strfileFullName.LastIndexOf(@"\");
            if (iFind != -1)
            {
                string strFilePath = strfileFullName.Substring(0, iFind);
                return strFilePath;
            }
            else
                return strfileFullName;
        }

        private string ConvertToTitleCase(string strOriginal)
        {
            // Lowercasing comes first because ToTitleCase leaves all-uppercase words as they are.
            // For example, "HELLO world" becomes "Hello World".
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(strOriginal.ToLower());
        }

        private void linkLabel1_LinkClicked(object sender, EventArgs e)
        {
            // Starts rundll32 with strRegKey as its argument and blocks the UI thread until it
            // exits. ReadReg then re-reads the registration state.
            Process myProcess = Process.Start("rundll32.exe", strRegKey);
            myProcess.WaitForExit();
            bool bReadReg = ReadReg();
        }

        /// <summary>
        /// "Yes" kills every process whose name contains "officeapplication", ignoring case, and
        /// lets the form close. "No" cancels the close.
        /// </summary>
        private void frmMainControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            string message = "All CSV Maker & CSV Validator - Converter instances will be closed.\nDo you want to exit the application?";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result = System.Windows.Forms.MessageBox.Show(message, strMsgTitle, buttons, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                Process[] allProccesses = Process.GetProcesses();
                foreach (Process thprocess in allProccesses)
                {
                    string t = thprocess.ProcessName.ToLower();
                    if (t.Contains("officeapplication")) thprocess.Kill();
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Picks a source folder and collects every .ppt and .pptx file below it, searching all
        /// subfolders. The folder itself becomes g_PathSource, so Run rebuilds the subfolder tree
        /// under the output.
        /// </summary>
        private void pbHoleB_Click(object sender, EventArgs e)
        {
            try
            {
                // The worker reads arrFileList and g_PathSource, so they are not replaced while
                // a run is active (button2 reads "Convert").
                if (button2.Text == "Convert")
                    return;

                ArrayList aryTopMostList = new ArrayList();

                if (frmFolderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    textBox1.Text = frmFolderBrowserDialog.SelectedPath;
                    g_PathSource = frmFolderBrowserDialog.SelectedPath;

                    // Any earlier selection is dropped, so only this folder's files are converted.
                    arrFileList.Clear();

                    foreach (string strFilePath in Directory.GetFiles(textBox1.Text.Trim(), "*.*", SearchOption.AllDirectories))
                    {
                        // The extension test is done in lowercase, so ".PPTX" and ".Ppt" files are
                        // also picked up.
                        if (strFilePath.ToLower().EndsWith(".pptx") || strFilePath.ToLower().EndsWith(".ppt"))
                        {
                            arrFileList.Add(strFilePath);
                            csSourceFilesGrid tpGs = new csSourceFilesGrid();
                            tpGs.FileName = strFilePath;
                            aryTopMostList.Add(tpGs);
                        }
                    }


                    label1.Text = arrFileList.Count.ToString() + " files selected";


                    dataGridView1.DataSource = null;
                    dataGridView1.DataSource = gridSource;
                    // This sets the range that doAppendText(i + 1) fills during the run.
                    progressBar2.Maximum = arrFileList.Count;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks the same exit question as frmMainControl_FormClosing and kills the same processes
        /// on "Yes".
        /// </summary>
        private void pbExit_Click(object sender, EventArgs e)
        {
            string message = "All CSV Maker & CSV Validator - Converter instances will be closed.\nDo you want to exit the application?";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result = System.Windows.Forms.MessageBox.Show(message, strMsgTitle, buttons, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                Process[] allProccesses = Process.GetProcesses();
                foreach (Process thprocess in allProccesses)
                {
                    string t = thprocess.ProcessName.ToLower();
                    if (t.Contains("officeapplication")) thprocess.Kill();
                }

                // The question is answered, so closing does not ask it again.
                this.FormClosing -= new FormClosingEventHandler(this.frmMainControl_FormClosing);
                this.Close();
            }
        }

        private void pbMoreApps_Click(object sender, EventArgs e)
        {
            // Shows the About dialog modally, so the main window waits until it is closed.
            new About().ShowDialog();
        }

        private void pbDevHub_Click(object sender, EventArgs e)
        {
            // Opens a web page through the shell, using the system's default handler.
            Process.Start("http://www.converter.example");
        }

        private void pbWeb_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.converter.example");
        }

        /// <summary>
        /// When the check passes, it starts the process with strRegKey as its argument, waits for
        /// it to exit, and then re-reads the registry so a registration takes effect without a
        /// restart.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (File.Exists("https://www.converter.example"))
            {
                Process myProcess = Process.Start("https://www.converter.example", strRegKey);
                myProcess.WaitForExit();
                bool bReadReg = ReadReg();
            }
        }

        /// <summary>
        /// Only acts during a run. The worker is paused while the abort question is open and
        /// resumed afterwards; the answer sets g_Abort, which Run reads before the next file.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (button2.Text == "Convert")
            {
                if (workerThread != null)
                    workerThread.Suspend();

                string message = "Do you want to Abort Converting operation...?";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result = System.Windows.Forms.MessageBox.Show(message, strMsgTitle, buttons, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                    g_Abort = true;
                else
                    g_Abort = false;

                if (workerThread != null)
                    workerThread.Resume();
            }
        }

        private void button7_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Picks individual files through the multi-select dialog and adds them with GetFiles in
        /// file-pick mode. The folder of the first file becomes g_PathSource, so for files from
        /// that folder Run's relative path is just the file name.
        /// </summary>
        private void pbPpt2PdfB_Click(object sender, EventArgs e)
        {
            try
            {
                // The worker reads arrFileList and g_PathSource, so they are not replaced while
                // a run is active (button2 reads "Convert").
                if (button2.Text == "Convert")
                    return;

                if (openFileDialog2.ShowDialog() == DialogResult.OK)
                {
                    GetFiles(string.Empty, openFileDialog2.FileNames);

                    int iFind = arrFileList[0].ToString().LastIndexOf(Path.DirectorySeparatorChar);
                    if (iFind != -1)
                    {
                        g_PathSource = arrFileList[0].ToString().Substring(0, iFind);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// During a run this asks whether to abort, as button1_Click does. Otherwise it needs a
        /// non-empty arrFileList, asks for an output folder, creates a timestamped subfolder in it
        /// and starts Run on a new thread.
        /// </summary>
        private void pbPpt2PdfG_Click(object sender, EventArgs e)
        {
            try
            {
                if (button2.Text == "Convert")
                {
                    if (workerThread != null)
                        workerThread.Suspend();

                    string message = "Do you want to Abort Converting operation...?";
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    DialogResult result = System.Windows.Forms.MessageBox.Show(message, strMsgTitle, buttons, MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                        g_Abort = true;
                    else
                        g_Abort = false;

                    if (workerThread != null)
                        workerThread.Resume();
                }
                else
                {
                    string strResult;

                    // Without source files no output folder is asked for and no thread is started.
                    if (arrFileList.Count == 0)
                    {
                        strResult = "No any Source Files Found!";
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        System.Windows.Forms.MessageBox.Show(strResult, strMsgTitle, buttons, MessageBoxIcon.Warning);
                        return;
                    }

                    textBox3.Text = string.Empty;
                    // The dialog starts with no preselected path, so an earlier output folder is
                    // not offered again.
                    frmFolderBrowserDialog.SelectedPath = string.Empty;

                    if (frmFolderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        DateTime dt = DateTime.Now;
                        // "hh" is the 12-hour clock. For example, 3:15:22 PM on 12 April gives
                        // "0412-031522", and the folder becomes "Converted-0412-031522".
                        string ConvertedDateTime = dt.ToString("MMdd-hhmmss");
                        string strSelectedPath = frmFolderBrowserDialog.SelectedPath;
                        strSelectedPath += Path.DirectorySeparatorChar + "Converted-" + ConvertedDateTime;
                        System.IO.Directory.CreateDirectory(strSelectedPath);
                        textBox3.Text = strSelectedPath;
                        strOutputNote = "(Duplicated files are indexed.)";
                    }
                    else
                        return;

                    if (!(textBox3.Text.Trim() == string.Empty))
                    {
                        // The thread is created here, and button2 is set to "Convert" before
                        // Start, so the handlers already see an active run when the worker begins.
                        workerThread = new Thread(Run);

                        if (workerThread != null)
                        {
                            textBox2.Clear();
                            textBox2.Text = "PDF OUTPUT FILE INFORMATION\r\n\r\n\r\n";
                            textBox2.AppendText("\r\n");
                            textBox2.AppendText("\r\n");

                            string strConvertedFile = "Number of Source Files : " + arrFileList.Count;
                            textBox2.AppendText(strConvertedFile);
                            textBox2.AppendText("\r\n");

                            button2.Text = "Convert";
                        }

                        button1.Visible = true;
                        label5.Visible = true;
                        // From here on the worker owns arrFileList and g_PathSource until
                        // SetEmptyGrid resets the form.
                        workerThread.Start();
                    }
                    else
                    {
                        string strMassage2 = "Please Select a Source File(s)!";
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        System.Windows.Forms.MessageBox.Show(strMassage2, strMsgTitle, buttons, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the full exception text, including the stack trace.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }


        }

        /// <summary>
        /// These delegate types match the signatures of the methods they wrap, so Control.Invoke
        /// can call those methods again on the UI thread.
        /// </summary>
        private delegate void doAppendTextDelegateEvent(string strText);
        private delegate void IncreProgDelegateEvent(int Total);
        private delegate void FormResetDelegate();
        private delegate void doAppendTextDelegateIntEvent(int Total);
    }
}
