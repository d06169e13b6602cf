// Stand-in for TX Text Control in this project: a simple PDF of the document's text (Helvetica,
// one line of text per line of the page, page breaks kept), for Save with StreamType.AdobePDF.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace TXTextControl
{
    /// <summary>
    /// Only the plain text, page size and margins reach this writer, so character formatting and
    /// picture data are not drawn; TX Text Control's AdobePDF export renders the formatted pages.
    /// </summary>
    internal static class Pdf
    {
        private const float FontSize = 11, Leading = 14;

        /// <summary>Page size and margins in 1/100 inch.</summary>
        public static byte[] Write(string text, PageSize size, PageMargins margins)
        {
            float width = (float)size.Width * 0.72f, height = (float)size.Height * 0.72f;
            float left = (float)margins.Left * 0.72f, top = (float)margins.Top * 0.72f;
            int linesPerPage = Math.Max(1, (int)((height - top - margins.Bottom * 0.72f) / Leading));
            int charsPerLine = Math.Max(10, (int)((width - left - margins.Right * 0.72f) / (FontSize * 0.5f)));

            List<List<string>> pages = new List<List<string>> { new List<string>() };
            foreach (string paragraph in text.Replace("\t", "    ").Split('\n'))
            {
                string[] parts = paragraph.Split('\f');
                for (int p = 0; p < parts.Length; p++)
                {
                    if (p > 0)
                        pages.Add(new List<string>());
                    foreach (string line in Wrap(parts[p], charsPerLine))
                    {
                        if (pages[pages.Count - 1].Count == linesPerPage)
                            pages.Add(new List<string>());
                        pages[pages.Count - 1].Add(line);
                    }
                }
            }

            List<string> objects = new List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++)
                kids.Append(4 + 2 * i).Append(" 0 R ");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            foreach (List<string> page in pages)
            {
                StringBuilder content = new StringBuilder("BT /F1 " + N(FontSize) + " Tf " + N(Leading) + " TL "
                    + N(left) + " " + N(height - top - FontSize) + " Td\n");
                foreach (string line in page)
                    content.Append("(").Append(Escape(line)).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + N(width) + " " + N(height) + "] /Resources << /Font << /F1 3 0 R >> >> /Contents "
                    + (objects.Count + 2) + " 0 R >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }

            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.GetEncoding(28591).GetBytes(pdf.ToString());
        }

        private static IEnumerable<string> Wrap(string paragraph, int width)
        {
            if (paragraph.Length == 0)
                yield return "";
            while (paragraph.Length > 0)
            {
                int cut = paragraph.Length <= width ? paragraph.Length : paragraph.LastIndexOf(' ', width);
                if (cut <= 0)
                    cut = Math.Min(width, paragraph.Length);
                yield return paragraph.Substring(0, cut);
                paragraph = paragraph.Substring(cut).TrimStart(' ');
            }
        }

        /// <summary>Helvetica with WinAnsi: letters outside Latin-1 lose their accents.</summary>
        private static string Escape(string line)
        {
            StringBuilder s = new StringBuilder();
            foreach (char c in line.Replace('ł', 'l').Replace('Ł', 'L'))
            {
                char k = c < 256 ? c : c.ToString().Normalize(NormalizationForm.FormD)[0];
                if (k == '(' || k == ')' || k == '\\')
                    s.Append('\\');
                s.Append(k < 256 ? k : '?');
            }
            return s.ToString();
        }

        private static string N(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
