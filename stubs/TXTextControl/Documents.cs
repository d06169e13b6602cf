// Stand-in for TX Text Control in this project: Save and Load of the text control in the formats
// the editor offers. RTF is written and read here (MSWord and the internal formats are RTF too);
// HTML and plain text carry the text; AdobePDF is a simple PDF of the text.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TXTextControl
{
    public partial class TextControl
    {
        public void Save(out string data, StringStreamType type, SaveSettings settings)
        {
            // The type argument is not read in this stub and RTF is always produced, whereas TX
            // Text Control writes the string in the format the type names.
            data = SaveRtf(settings);
        }

        public void Save(string fileName, StreamType type, SaveSettings settings)
        {
            switch (type)
            {
                case StreamType.PlainText:
                    File.WriteAllText(fileName, Text.Replace("\n", "\r\n"));
                    break;
                case StreamType.HTMLFormat:
                    File.WriteAllText(fileName, HtmlText());
                    break;
                case StreamType.AdobePDF:
                    File.WriteAllBytes(fileName, Pdf.Write(Text, settings.PageSize ?? _pageSize, settings.PageMargins ?? _pageMargins));
                    break;
                default:
                    File.WriteAllText(fileName, SaveRtf(settings), Encoding.ASCII);
                    break;
            }
        }

        /// <summary>
        /// The type argument is ignored here and the string is always read as RTF, unlike TX Text
        /// Control, which reads it in the format the type names.
        /// </summary>
        public void Load(string data, StringStreamType type, LoadSettings settings)
        {
            ResetContents();
            InsertRtf(data, settings);
            ClearUndo();
            Select(0, 0);
        }

        public void Load(string fileName, StreamType type, LoadSettings settings)
        {
            ResetContents();
            InsertDocument(File.ReadAllBytes(fileName), type, settings);
            ClearUndo();
            Select(0, 0);
        }

        /// <summary>Mono's RichTextBox gives all its text the control's font and colour when its window
        /// is made after either changed, so a document loaded before is put back as it was.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            RtfReader doc = new RtfReader(RtfWriter.Write(this, _pageSize, _pageMargins));
            doc.Read();
            base.OnHandleCreated(e);
            ResetContents();
            Insert(doc);
            ClearUndo();
            Select(0, 0);
        }

        /// <summary>Inserts a document at the selection (Selection.Load).</summary>
        internal void InsertDocument(byte[] bytes, StreamType type)
        {
            InsertDocument(bytes, type, new LoadSettings());
        }

        /// <summary>
        /// This stub gives plain-text and HTML loads freshly constructed page size and margins, and
        /// for RTF it overwrites them with the values read, falling back to freshly constructed
        /// ones when the document has none.
        /// </summary>
        private void InsertDocument(byte[] bytes, StreamType type, LoadSettings settings)
        {
            settings.PageSize = new PageSize();
            settings.PageMargins = new PageMargins();
            switch (type)
            {
                case StreamType.PlainText:
                    SelectedText = ReadText(bytes).Replace("\r\n", "\n");
                    break;
                case StreamType.HTMLFormat:
                    SelectedText = HtmlToText(ReadText(bytes));
                    break;
                default:
                    // Any type that is not plain text or HTML lands here and is decoded as Latin-1
                    // and read as RTF; that includes MSWord and AdobePDF.
                    InsertRtf(Encoding.GetEncoding(28591).GetString(bytes), settings);
                    break;
            }
        }

        private static string ReadText(byte[] bytes)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(bytes), true))
                return reader.ReadToEnd();
        }

        private string SaveRtf(SaveSettings settings)
        {
            string rtf = RtfWriter.Write(this, settings.PageSize ?? _pageSize, settings.PageMargins ?? _pageMargins);
            OnSavingRtf(ref rtf);
            return rtf;
        }

        /// <summary>Puts the selection on the clipboard as text and as RTF.</summary>
        public new void Copy()
        {
            if (SelectionLength > 0)
                Clipboard.SetDataObject(SelectionData(), true);
        }

        /// <summary>Cut is a step that Undo takes back.</summary>
        public new void Cut()
        {
            if (ReadOnly || SelectionLength == 0)
                return;
            DataObject data = SelectionData();
            Step();
            base.Cut();
            Clipboard.SetDataObject(data, true);
        }

        private DataObject SelectionData()
        {
            DataObject data = new DataObject();
            data.SetData(DataFormats.UnicodeText, SelectedText);
            data.SetData(DataFormats.Rtf, RtfWriter.Write(this, _pageSize, _pageMargins, SelectionStart, SelectionLength));
            return data;
        }

        /// <summary>Inserts the clipboard's RTF, else its text, at the selection.</summary>
        public new void Paste()
        {
            IDataObject data = Clipboard.GetDataObject();
            if (ReadOnly || data == null)
                return;
            if (data.GetDataPresent(DataFormats.Rtf))
                InsertRtf((string)data.GetData(DataFormats.Rtf), new LoadSettings());
            else if (data.GetDataPresent(DataFormats.UnicodeText))
                SelectedText = (string)data.GetData(DataFormats.UnicodeText);
            else if (data.GetDataPresent(DataFormats.Text))
                SelectedText = (string)data.GetData(DataFormats.Text);
        }

        /// <summary>The clipboard keys go through Copy, Cut and Paste above.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Control | Keys.C:
                case Keys.Control | Keys.Insert:
                    Copy();
                    return true;
                case Keys.Control | Keys.X:
                case Keys.Shift | Keys.Delete:
                    Cut();
                    return true;
                case Keys.Control | Keys.V:
                case Keys.Shift | Keys.Insert:
                    Paste();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InsertRtf(string rtf, LoadSettings settings)
        {
            OnLoadingRtf(ref rtf);
            RtfReader reader = new RtfReader(rtf);
            reader.Read();
            settings.PageSize = reader.PageSize ?? new PageSize();
            settings.PageMargins = reader.PageMargins ?? new PageMargins();
            Insert(reader);
        }

        /// <summary>Puts the text read at the selection, then gives each run its font and colours and
        /// each paragraph its alignment and border.</summary>
        private void Insert(RtfReader doc)
        {
            Quiet++;
            try
            {
                int at = SelectionStart;
                int firstParagraph = ParagraphAt(at);
                string text = doc.Text.ToString();
                SelectedText = text;
                text = Text;
                foreach (RtfReader.Run run in doc.Runs)
                {
                    RtfReader.Run r = run;
                    FormatLines(text, at + r.Start, r.Length, () =>
                    {
                        SelectionFont = r.Font;
                        SelectionColor = r.Color.IsEmpty ? ForeColor : r.Color;
                        SelectionBackColor = r.BackColor;
                    });
                }
                int paragraphStart = at;
                for (int p = 0; p < doc.Paragraphs.Count; p++)
                {
                    RtfReader.Paragraph paragraph = doc.Paragraphs[p];
                    if (paragraph.Alignment != HorizontalAlignment.Left)
                    {
                        Select(paragraphStart, 0);
                        ParagraphAlignment = paragraph.Alignment;
                    }
                    if (paragraph.Frame != null)
                        Frames[firstParagraph + p] = paragraph.Frame;
                    int next = doc.Text.ToString().IndexOf('\n', paragraphStart - at);
                    paragraphStart = next < 0 ? paragraphStart : at + next + 1;
                }
                Select(at + doc.Text.Length, 0);
            }
            finally
            {
                Quiet--;
            }
            OnInputPositionChanged(EventArgs.Empty);
        }

        private string HtmlText()
        {
            StringBuilder html = new StringBuilder("<!DOCTYPE html>\r\n<html><head><meta charset=\"utf-8\"><title></title></head><body>\r\n");
            foreach (string paragraph in Text.Split('\n'))
                html.Append("<p>").Append(System.Net.WebUtility.HtmlEncode(paragraph).Replace("\t", "&#9;")).Append("</p>\r\n");
            return html.Append("</body></html>\r\n").ToString();
        }

        private static string HtmlToText(string html)
        {
            html = Regex.Replace(html, @"<(script|style|head)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"\s+", " ");
            html = Regex.Replace(html, @"<br\s*/?>|</(p|div|h\d|li|tr)\s*>", "\n", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<[^>]*>", "");
            html = Regex.Replace(System.Net.WebUtility.HtmlDecode(html), @" *\n *", "\n");
            return html.Trim(' ', '\n');
        }
    }
}
