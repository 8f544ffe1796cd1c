using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Shows a Word document page by page with the item's enter effect and stay, as RtfPlayer does.
    /// A .rtf file is read as it is; .doc/.docx are converted to RTF by Word, late-bound by ProgID.
    /// The conversion is kept in the item (RtfWord, by the file's LastWriteTime). Where Word cannot be
    /// had (Mono has no COM) the failure is reported and the item is over, so the show goes on.
    /// </summary>
    public class WordPlayer : RtfDocumentPlayer
    {
        // Word's wdFormatRTF
        private const int wdFormatRTF = 6;
        private MediaInfo.WordItem wordItem;

        public override void Initialize(MediaInfo.FileItem item, IDisplayPanel panel, bool preview, MediaRenderer renderer)
        {
            wordItem = item as MediaInfo.WordItem;
            string rtf = GetRtf();
            if (rtf == null)
                return;
            if (wordItem.WordOnly)
            {
                // 只读文字: the text alone, in the default font.
                using (RichTextBox rtb = new RichTextBox())
                {
                    rtb.Rtf = rtf;
                    rtb.Text = rtb.Text;
                    rtf = rtb.Rtf;
                }
            }
            wordItem.Rtf = rtf;
            DisplayPanel displayPanel = panel as DisplayPanel;
            List<Bitmap> pages = GetPages(rtf, displayPanel.Width, displayPanel.Height, displayPanel.BackColor, wordItem.oppoColor);
            ShowPages(panel, pages, wordItem.EnterEffect, wordItem.EnterTime, wordItem.StayTime);
        }

        private string GetRtf()
        {
            string file = wordItem.FileName;
            try
            {
                if (Path.GetExtension(file).ToLower() == ".rtf")
                    return File.ReadAllText(file, Encoding.GetEncoding("gb2312"));
                DateTime lastWriteTime = File.GetLastWriteTime(file);
                if (wordItem.LastWriteTime == lastWriteTime && !string.IsNullOrEmpty(wordItem.RtfWord))
                    return wordItem.RtfWord;
                wordItem.RtfWord = ConvertByWord(file);
                wordItem.LastWriteTime = lastWriteTime;
                return wordItem.RtfWord;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: {0}", ex.Message);
                return null;
            }
        }

        private static string ConvertByWord(string file)
        {
            string rtfFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".rtf");
            Type t = Type.GetTypeFromProgID("Word.Application", false);
            Object oWord = Activator.CreateInstance(t);
            try
            {
                Object oDocuments = t.InvokeMember("Documents", BindingFlags.GetProperty, null, oWord, null);
                Object oDocument = oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, oDocuments, new Object[] { Path.GetFullPath(file), false, true });
                oDocument.GetType().InvokeMember("SaveAs", BindingFlags.InvokeMethod, null, oDocument, new Object[] { rtfFile, wdFormatRTF });
                oDocument.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, oDocument, new Object[] { false });
                return File.ReadAllText(rtfFile, Encoding.Default);
            }
            finally
            {
                t.InvokeMember("Quit", BindingFlags.InvokeMethod, null, oWord, null);
                if (File.Exists(rtfFile))
                    File.Delete(rtfFile);
            }
        }

        /// <summary>
        /// Pages of the panel's size drawn from the RTF on backColor. With oppoColor (颜色取反) the
        /// document's colours are inverted while the background stays backColor.
        /// </summary>
        public static List<Bitmap> GetPages(string rtf, int width, int pageHeight, Color backColor, bool oppoColor)
        {
            Color back = oppoColor ? Color.FromArgb(255 - backColor.R, 255 - backColor.G, 255 - backColor.B) : backColor;
            Bitmap bmp = RichTextRenderer.GetImageFromRtf(rtf, width, pageHeight, back);
            if (oppoColor)
            {
                Bitmap inverted = new Bitmap(bmp.Width, bmp.Height);
                ColorMatrix matrix = new ColorMatrix(new float[][]
                {
                    new float[] { -1, 0, 0, 0, 0 },
                    new float[] { 0, -1, 0, 0, 0 },
                    new float[] { 0, 0, -1, 0, 0 },
                    new float[] { 0, 0, 0, 1, 0 },
                    new float[] { 1, 1, 1, 0, 1 },
                });
                using (ImageAttributes attributes = new ImageAttributes())
                using (Graphics g = Graphics.FromImage(inverted))
                {
                    attributes.SetColorMatrix(matrix);
                    g.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attributes);
                }
                bmp.Dispose();
                bmp = inverted;
            }
            List<Bitmap> pages = Util.SplitImage(bmp, pageHeight);
            bmp.Dispose();
            return pages;
        }
    }
}
