using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Shows the used range of a workbook's active sheet page by page with the item's enter effect
    /// and stay, as RtfPlayer does. Excel, late-bound by ProgID, copies the range as RTF; the result is
    /// kept in the item (Rtf, by the file's LastWriteTime). Where Excel cannot be had (Mono has no COM)
    /// the failure is reported and the item is over, so the show goes on.
    /// </summary>
    public class ExcelPlayer : RtfDocumentPlayer
    {
        private MediaInfo.ExcelItem excelItem;

        public override void Initialize(MediaInfo.FileItem item, IDisplayPanel panel, bool preview, MediaRenderer renderer)
        {
            excelItem = item as MediaInfo.ExcelItem;
            string rtf = GetRtf();
            if (rtf == null)
                return;
            // 固定宽度: the sheet is laid out that wide and the pages are scaled to the panel.
            int width = panel.Size.Width;
            int pageHeight = panel.Size.Height;
            if (excelItem.ExcelWidth > 0 && width > 0)
            {
                pageHeight = pageHeight * excelItem.ExcelWidth / width;
                width = excelItem.ExcelWidth;
            }
            List<Bitmap> pages = WordPlayer.GetPages(rtf, width, pageHeight, excelItem.BackColor, excelItem.oppoColor);
            ShowPages(panel, pages, excelItem.EnterEffect, excelItem.EnterTime, excelItem.StayTime);
        }

        private string GetRtf()
        {
            string file = excelItem.FileName;
            try
            {
                DateTime lastWriteTime = File.GetLastWriteTime(file);
                if (excelItem.LastWriteTime == lastWriteTime && !string.IsNullOrEmpty(excelItem.Rtf))
                    return excelItem.Rtf;
                excelItem.Rtf = ConvertByExcel(file);
                excelItem.LastWriteTime = lastWriteTime;
                return excelItem.Rtf;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: {0}", ex.Message);
                return null;
            }
        }

        private static string ConvertByExcel(string file)
        {
            Type t = Type.GetTypeFromProgID("Excel.Application");
            Object oApp = Activator.CreateInstance(t);
            try
            {
                t.InvokeMember("DisplayAlerts", BindingFlags.SetProperty, null, oApp, new object[] { false });
                Object oBooks = t.InvokeMember("Workbooks", BindingFlags.GetProperty, null, oApp, null);
                Object oBook = oBooks.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, oBooks, new Object[] { Path.GetFullPath(file) });
                Object oSheet = oBook.GetType().InvokeMember("ActiveSheet", BindingFlags.GetProperty, null, oBook, null);
                Object oRange = oSheet.GetType().InvokeMember("UsedRange", BindingFlags.GetProperty, null, oSheet, null);
                // Excel puts the copied cells on the clipboard as RTF among other formats.
                oRange.GetType().InvokeMember("Copy", BindingFlags.InvokeMethod, null, oRange, null);
                string rtf = Clipboard.GetData(DataFormats.Rtf) as string;
                Clipboard.Clear();
                oBook.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, oBook, new Object[] { false });
                if (rtf == null)
                    throw new Exception("Excel gave no RTF for " + file);
                return rtf;
            }
            finally
            {
                t.InvokeMember("Quit", BindingFlags.InvokeMethod, null, oApp, null);
            }
        }
    }
}
