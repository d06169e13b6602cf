// Stand-in for TX Text Control in this project: headers, footers and page number fields. The
// header is kept as text between "[naglowek]" and "[/naglowek]" paragraphs at the top, the footer
// between "[stopka]" and "[/stopka]" at the end, a page number as "[strona <start> <format>]";
// saving writes RTF \header and \footer groups with a PAGE field, loading reads them back.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace TXTextControl
{
    public enum HeaderFooterType { Header, Footer }

    public enum NumberFormat { ArabicNumbers, CapitalLetters, Letters, RomanNumbers, CapitalRomanNumbers }

    public partial class TextControl
    {
        internal static readonly Regex PageNumberMark = new Regex(@"\[strona (\d+) (\w+)\]");
        private HeaderFooterCollection _headersAndFooters;

        public HeaderFooterCollection HeadersAndFooters
        {
            get { return _headersAndFooters ?? (_headersAndFooters = new HeaderFooterCollection(this)); }
        }

        internal static string StartMark(HeaderFooterType type)
        {
            return type == HeaderFooterType.Header ? "[naglowek]" : "[stopka]";
        }

        internal static string EndMark(HeaderFooterType type)
        {
            return type == HeaderFooterType.Header ? "[/naglowek]" : "[/stopka]";
        }

        /// <summary>The marker paragraphs (line numbers) of a header or footer, or null.</summary>
        internal static int[] FindHeaderFooter(string text, List<int> starts, HeaderFooterType type)
        {
            int start = -1;
            for (int line = 0; line < starts.Count - 1; line++)
            {
                string s = Line(text, starts, line);
                if (s == StartMark(type))
                    start = line;
                else if (s == EndMark(type) && start >= 0)
                    return new[] { start, line };
            }
            return null;
        }

        /// <summary>The header or footer whose text holds position, or null.</summary>
        internal HeaderFooter HeaderFooterAt(int position)
        {
            string text = Text;
            List<int> starts = LineStarts(text);
            int caret = CaretLine(starts, position);
            foreach (HeaderFooterType type in new[] { HeaderFooterType.Header, HeaderFooterType.Footer })
            {
                int[] lines = FindHeaderFooter(text, starts, type);
                if (lines != null && caret >= lines[0] && caret <= lines[1])
                    return new HeaderFooter(this, type);
            }
            return null;
        }

        /// <summary>A page number as a header or footer shows it.</summary>
        internal static string FormatPageNumber(int number, NumberFormat format)
        {
            switch (format)
            {
                case NumberFormat.Letters: return Letters(number).ToLower();
                case NumberFormat.CapitalLetters: return Letters(number);
                case NumberFormat.RomanNumbers: return Roman(number).ToLower();
                case NumberFormat.CapitalRomanNumbers: return Roman(number);
                default: return number.ToString();
            }
        }

        private static string Letters(int number)
        {
            string s = "";
            for (; number > 0; number = (number - 1) / 26)
                s = (char)('A' + (number - 1) % 26) + s;
            return s;
        }

        private static string Roman(int number)
        {
            int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
            string[] digits = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
                for (; number >= values[i]; number -= values[i])
                    s.Append(digits[i]);
            return s.ToString();
        }

        private static readonly string[] FieldSwitches = { "Arabic", "ALPHABETIC", "alphabetic", "roman", "ROMAN" };
        private static readonly string[] PageNumberWords = { "pgndec", "pgnucltr", "pgnlcltr", "pgnlcrm", "pgnucrm" };

        #region RTF

        /// <summary>Moves the header and footer text into \header and \footer groups at the start of
        /// the body; a page number becomes a PAGE field, its start and format section words.</summary>
        private static string HeadersAndFootersToRtf(string rtf)
        {
            List<RtfParagraph> paragraphs = RtfParagraph.Scan(rtf);
            List<int[]> regions = new List<int[]>();
            foreach (HeaderFooterType type in new[] { HeaderFooterType.Header, HeaderFooterType.Footer })
            {
                int first = paragraphs.FindIndex(p => p.Text == StartMark(type));
                int last = first < 0 ? -1 : paragraphs.FindIndex(first, p => p.Text == EndMark(type));
                if (last >= 0)
                    regions.Add(new[] { first, last, (int)type });
            }
            if (regions.Count == 0)
                return rtf;
            regions.Sort((x, y) => y[0].CompareTo(x[0]));
            StringBuilder result = new StringBuilder(rtf);
            string[] groups = new string[2];
            string section = "";
            foreach (int[] region in regions)
            {
                RtfParagraph first = paragraphs[region[0]], last = paragraphs[region[1]];
                string content = rtf.Substring(first.End, last.Start - first.End).Trim();
                content = PageNumberMark.Replace(content, m =>
                {
                    NumberFormat format;
                    if (!Enum.TryParse(m.Groups[2].Value, out format))
                        return m.Value;
                    section = @"\pgnstarts" + m.Groups[1].Value + @"\pgnrestart\" + PageNumberWords[(int)format];
                    return @"{\field{\*\fldinst PAGE \\* " + FieldSwitches[(int)format] + @"}{\fldrslt "
                        + FormatPageNumber(int.Parse(m.Groups[1].Value), format) + "}}";
                });
                groups[region[2]] = "{" + (region[2] == (int)HeaderFooterType.Header ? @"\header " : @"\footer ") + content + "}\r\n";
                int from = region[0] == 0 ? first.TextStart : first.Start;
                result.Remove(from, last.End - from);
            }
            result.Insert(paragraphs[0].TextStart, section + groups[0] + groups[1]);
            return result.ToString();
        }

        private static readonly Regex HeaderFooterGroup = new Regex(@"\{\\(header|footer)([rlf]?)(?![a-z])");

        /// <summary>Turns the first \header and \footer groups into their text form (the header where
        /// the group was, the footer at the end) and drops the others.</summary>
        private static string HeadersAndFootersFromRtf(string rtf)
        {
            Match start = Regex.Match(rtf, @"\\pgnstarts(\d+)");
            int startNumber = start.Success ? int.Parse(start.Groups[1].Value) : 1;
            string header = null, footer = null;
            int headerAt = -1;
            for (Match m = HeaderFooterGroup.Match(rtf); m.Success; m = HeaderFooterGroup.Match(rtf, m.Index))
            {
                RtfToken token = new RtfToken(rtf, m.Index);
                token.Next();
                token.SkipGroup();
                string content = rtf.Substring(m.Index + m.Length, token.End - 1 - m.Index - m.Length);
                bool isHeader = m.Groups[1].Value == "header";
                if (m.Groups[2].Value != "l" && m.Groups[2].Value != "f")
                {
                    if (isHeader && header == null)
                    {
                        header = PageNumberFields(content, startNumber);
                        headerAt = m.Index;
                    }
                    else if (!isHeader && footer == null)
                        footer = PageNumberFields(content, startNumber);
                }
                rtf = rtf.Remove(m.Index, token.End - m.Index);
            }
            if (footer != null)
            {
                int end = rtf.LastIndexOf('}');
                rtf = rtf.Insert(end, TextForm(HeaderFooterType.Footer, footer));
            }
            if (header != null)
                rtf = rtf.Insert(headerAt, TextForm(HeaderFooterType.Header, header));
            return rtf;
        }

        private static string TextForm(HeaderFooterType type, string content)
        {
            content = content.Trim();
            if (!content.EndsWith(@"\par"))
                content += @"\par";
            return @"\pard " + StartMark(type) + "\\par\r\n" + content + "\r\n\\pard " + EndMark(type) + "\\par\r\n";
        }

        private static readonly Regex PageField = new Regex(@"\{\\field[^{]*\{\\\*\\fldinst[^{}]*?(\{[^{}]*?)?\bPAGE\b([^}]*)\}");

        /// <summary>Replaces each PAGE field group by its text form.</summary>
        private static string PageNumberFields(string content, int startNumber)
        {
            for (Match m = PageField.Match(content); m.Success; m = PageField.Match(content, m.Index + 1))
            {
                RtfToken token = new RtfToken(content, m.Index);
                token.Next();
                token.SkipGroup();
                int index = 0;
                foreach (Match format in Regex.Matches(m.Groups[2].Value, @"\\\\\*\s*(\w+)"))
                    index = Math.Max(index, Array.IndexOf(FieldSwitches, format.Groups[1].Value));
                string mark = string.Format("[strona {0} {1}]", startNumber, (NumberFormat)index);
                content = content.Substring(0, m.Index) + mark + content.Substring(token.End);
            }
            return content;
        }

        #endregion
    }

    public class HeaderFooterCollection
    {
        private readonly TextControl _owner;

        internal HeaderFooterCollection(TextControl owner)
        {
            _owner = owner;
        }

        /// <summary>Adds an empty header at the top or footer at the end; false if there is one.</summary>
        public bool Add(HeaderFooterType type)
        {
            // Here the header and footer are marked paragraphs of the main text, so Text,
            // TextLength and every character position include them; in TX Text Control they are
            // separate text parts outside the body text.
            if (GetItem(type) != null)
                return false;
            string block = TextControl.StartMark(type) + "\n\n" + TextControl.EndMark(type);
            if (type == HeaderFooterType.Header)
                _owner.ReplaceText(0, 0, block + "\n");
            else
            {
                string text = _owner.Text;
                _owner.ReplaceText(text.Length, 0, (text.Length == 0 || text.EndsWith("\n") ? "" : "\n") + block);
            }
            return true;
        }

        /// <summary>The header or footer of that type, or null.</summary>
        public HeaderFooter GetItem(HeaderFooterType type)
        {
            string text = _owner.Text;
            return TextControl.FindHeaderFooter(text, TextControl.LineStarts(text), type) == null ? null : new HeaderFooter(_owner, type);
        }
    }

    public class HeaderFooter
    {
        private readonly TextControl _owner;
        private readonly HeaderFooterType _type;

        internal HeaderFooter(TextControl owner, HeaderFooterType type)
        {
            _owner = owner;
            _type = type;
        }

        public HeaderFooterType Type
        {
            get { return _type; }
        }

        public PageNumberFieldCollection PageNumberFields
        {
            get { return new PageNumberFieldCollection(this); }
        }

        /// <summary>Start and end of the header's or footer's text (between its marker paragraphs).</summary>
        internal int[] ContentRange()
        {
            string text = _owner.Text;
            List<int> starts = TextControl.LineStarts(text);
            int[] lines = TextControl.FindHeaderFooter(text, starts, _type);
            return new[] { starts[lines[0] + 1], starts[lines[1]] - 1 };
        }

        /// <summary>Puts the caret at the end of its text.</summary>
        public bool Activate()
        {
            _owner.Focus();
            _owner.Select(ContentRange()[1], 0);
            _owner.ScrollToCaret();
            return true;
        }

        /// <summary>Inserts a field at the caret when the caret is in this header or footer, else at
        /// the end of its text.</summary>
        internal void Insert(string field)
        {
            int[] range = ContentRange();
            int at = _owner.SelectionStart;
            if (at < range[0] || at > range[1])
                at = range[1];
            _owner.ReplaceText(at, 0, field);
        }
    }

    public class PageNumberFieldCollection
    {
        private readonly HeaderFooter _headerFooter;

        internal PageNumberFieldCollection(HeaderFooter headerFooter)
        {
            _headerFooter = headerFooter;
        }

        public bool Add(PageNumberField field)
        {
            // The field is only a literal mark in the text holding the start number and format, so
            // the editor shows the mark and not a page number; in TX Text Control a page number
            // field shows the current page's number on each page.
            _headerFooter.Insert(string.Format("[strona {0} {1}]", field.StartNumber, field.NumberFormat));
            return true;
        }
    }

    public class PageNumberField
    {
        public PageNumberField(int startNumber, NumberFormat numberFormat)
        {
            StartNumber = startNumber;
            NumberFormat = numberFormat;
        }

        public int StartNumber { get; set; }
        public NumberFormat NumberFormat { get; set; }

        /// <summary>Only stored: the text form is always shown, editable and deletable.</summary>
        public bool ShowActivated { get; set; }
        public bool Deleteable { get; set; }
        public bool Editable { get; set; }
        public bool DoubledInputPosition { get; set; }
    }
}
