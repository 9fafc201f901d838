// Stand-in for SautinSoft.UseOffice, the outside library that drives Microsoft PowerPoint; neither
// can be had here. It holds only the members that frmMainControl.Run calls and hands each file to
// LibreOffice (soffice --headless --convert-to pdf), which does the real conversion.
using System;
using System.Diagnostics;
using System.IO;

namespace SautinSoft
{
    public class UseOffice
    {
        public enum eDirection
        {
            PPTX_to_PDF,
            PPT_to_PDF
        }

        public string Serial { get; set; }

        public int InitPowerPoint()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 when the PDF was written to destination, 1 when LibreOffice wrote none.
        /// .ppt and .pptx go the same way, so direction is not read.
        /// </summary>
        public int ConvertFile(string source, string destination, eDirection direction)
        {
            string strOutDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(strOutDir);
            try
            {
                ProcessStartInfo info = new ProcessStartInfo("soffice",
                    "--headless --convert-to pdf --outdir \"" + strOutDir + "\" \"" + source + "\"");
                info.UseShellExecute = false;
                using (Process process = Process.Start(info))
                    process.WaitForExit();

                string strPdf = Path.Combine(strOutDir, Path.GetFileNameWithoutExtension(source) + ".pdf");
                if (!File.Exists(strPdf))
                    return 1;
                File.Copy(strPdf, destination, true);
                return 0;
            }
            finally
            {
                Directory.Delete(strOutDir, true);
            }
        }

        public void ClosePowerPoint()
        {
        }
    }
}
