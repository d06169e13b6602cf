// Stand-in for TX Text Control in this project: printing. The text is laid out in pages of the
// control's page size and margins (in 1/100 inch): paragraphs wrapped with their fonts, tables as
// ruled rows, pictures, "\f" page breaks, and the header and footer with the page number on each page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TXTextControl
{
    public partial class TextControl
    {
        /// <summary>Number of pages the document prints on.</summary>
        public int Pages
        {
            get
            {
                return new PageLayout(this).Pages.Count;
            }
        }

        /// <summary>Prints the pages, or the range the printer settings ask for.</summary>
        public void Print(PrintDocument document)
        {
            PrintPageEventHandler handler = Printer(document, false);
            document.PrintPage += handler;
            try
            {
                document.Print();
            }
            finally
            {
                document.PrintPage -= handler;
            }
        }

        public void PrintPreview(string documentName)
        {
            using (PrintDocument document = new PrintDocument())
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                document.DocumentName = documentName;
                bool landscape = _pageSize.Width > _pageSize.Height;
                document.DefaultPageSettings.PaperSize = landscape
                    ? new PaperSize("TX", (int)_pageSize.Height, (int)_pageSize.Width)
                    : new PaperSize("TX", (int)_pageSize.Width, (int)_pageSize.Height);
                document.DefaultPageSettings.Landscape = landscape;
                document.PrintPage += Printer(document, true);
                dialog.Document = document;
                dialog.ShowDialog(FindForm());
            }
        }

        /// <summary>The caller tells a preview: Mono's preview dialog wraps its PreviewPrintController
        /// in a PrintControllerWithStatusDialog, so the document's controller cannot.</summary>
        private PrintPageEventHandler Printer(PrintDocument document, bool preview)
        {
            PageLayout layout = null;
            int page = 0, last = 0;
            return (sender, e) =>
            {
                if (layout == null)
                {
                    layout = new PageLayout(this);
                    if (Type.GetType("Mono.Runtime") != null && !preview)
                        layout.TextScale = 0.72f;
                    PrinterSettings settings = document.PrinterSettings;
                    bool some = settings.PrintRange == PrintRange.SomePages;
                    page = some ? Math.Max(settings.FromPage - 1, 0) : 0;
                    last = some ? Math.Min(settings.ToPage, layout.Pages.Count) : layout.Pages.Count;
                }
                layout.Draw(e.Graphics, page++);
                e.HasMorePages = page < last;
                if (!e.HasMorePages)
                    layout = null;
            };
        }
    }

    /// <summary>Text with a font for each character.</summary>
    internal class StyledText
    {
        public readonly string Text;
        public readonly Font[] Fonts;

        public StyledText(string text, Font[] fonts)
        {
            Text = text;
            Fonts = fonts;
        }

        public StyledText Part(int start, int length)
        {
            Font[] fonts = new Font[length];
            Array.Copy(Fonts, start, fonts, 0, length);
            return new StyledText(Text.Substring(start, length), fonts);
        }

        /// <summary>Each match replaced, in the font of its first character.</summary>
        public StyledText Replace(Regex regex, Func<Match, string> replacement)
        {
            List<Font> fonts = new List<Font>();
            string text = "";
            int from = 0;
            foreach (Match m in regex.Matches(Text))
            {
                text += Text.Substring(from, m.Index - from);
                for (int i = from; i < m.Index; i++)
                    fonts.Add(Fonts[i]);
                string value = replacement(m);
                text += value;
                for (int i = 0; i < value.Length; i++)
                    fonts.Add(Fonts[m.Index]);
                from = m.Index + m.Length;
            }
            text += Text.Substring(from);
            for (int i = from; i < Text.Length; i++)
                fonts.Add(Fonts[i]);
            return new StyledText(text, fonts.ToArray());
        }
    }

    /// <summary>The document cut into pages; all lengths in 1/100 inch.</summary>
    internal class PageLayout
    {
        /// <summary>One line, table row or picture: its height and how it is drawn at a top.</summary>
        internal class Block
        {
            public float Height;
            public bool PageBreak;
            public Action<Graphics, float> Draw;
        }

        private const float CellPadding = 5;
        private static readonly StringFormat Typographic = new StringFormat(StringFormat.GenericTypographic)
        {
            FormatFlags = StringFormat.GenericTypographic.FormatFlags | StringFormatFlags.MeasureTrailingSpaces
        };
        private readonly TextControl _owner;
        private readonly float _left, _top, _width, _pageHeight, _bottom;
        private readonly List<StyledText> _header = new List<StyledText>(), _footer = new List<StyledText>();
        private readonly List<HorizontalAlignment> _headerAlignment = new List<HorizontalAlignment>(), _footerAlignment = new List<HorizontalAlignment>();
        public readonly List<List<KeyValuePair<float, Block>>> Pages = new List<List<KeyValuePair<float, Block>>>();

        /// <summary>Measures text in pixels of a bitmap, turned into 1/100 inch.</summary>
        private static readonly Graphics Measuring = Graphics.FromImage(new Bitmap(1, 1));

        public PageLayout(TextControl owner)
        {
            _owner = owner;
            PageSize size = owner.PageSize;
            PageMargins margins = owner.PageMargins;
            _left = (float)margins.Left;
            _top = (float)margins.Top;
            _width = (float)(size.Width - margins.Left - margins.Right);
            _pageHeight = (float)size.Height;
            _bottom = (float)(size.Height - margins.Bottom);

            RtfReader reader = new RtfReader(RtfWriter.Write(owner, size, margins));
            reader.Read();
            string text = reader.Text.ToString();
            Font[] fonts = new Font[text.Length];
            foreach (RtfReader.Run run in reader.Runs)
                for (int i = run.Start; i < run.Start + run.Length && i < fonts.Length; i++)
                    fonts[i] = run.Font;
            for (int i = 0; i < fonts.Length; i++)
                fonts[i] = fonts[i] ?? owner.Font;
            StyledText all = new StyledText(text, fonts);

            List<Block> blocks = new List<Block>();
            List<StyledText> table = null;
            List<StyledText> region = null;
            List<HorizontalAlignment> regionAlignment = null;
            int start = 0;
            string[] paragraphs = text.Split('\n');
            for (int p = 0; p < paragraphs.Length; start += paragraphs[p].Length + 1, p++)
            {
                string line = paragraphs[p];
                StyledText paragraph = all.Part(start, line.Length);
                // Only each paragraph's alignment is taken from the reader here. Paragraph border
                // frames are read but never drawn, unlike TX Text Control, which prints paragraph
                // frames.
                HorizontalAlignment alignment = p < reader.Paragraphs.Count ? reader.Paragraphs[p].Alignment : HorizontalAlignment.Left;
                if (line == TextControl.StartMark(HeaderFooterType.Header) || line == TextControl.StartMark(HeaderFooterType.Footer))
                {
                    bool header = line == TextControl.StartMark(HeaderFooterType.Header);
                    region = header ? _header : _footer;
                    regionAlignment = header ? _headerAlignment : _footerAlignment;
                }
                else if (region != null && (line == TextControl.EndMark(HeaderFooterType.Header) || line == TextControl.EndMark(HeaderFooterType.Footer)))
                    region = null;
                else if (region != null)
                {
                    region.Add(paragraph);
                    regionAlignment.Add(alignment);
                }
                else if (TextControl.IsTableStart(line))
                    table = new List<StyledText>();
                else if (table != null && line == TextControl.TableEnd)
                {
                    AddTable(blocks, table);
                    table = null;
                }
                else if (table != null)
                    table.Add(paragraph);
                else
                {
                    int[] stops;
                    owner.TabStops.TryGetValue(p, out stops);
                    AddParagraph(blocks, paragraph, alignment, stops);
                }
            }

            List<KeyValuePair<float, Block>> page = new List<KeyValuePair<float, Block>>();
            Pages.Add(page);
            float y = _top;
            foreach (Block block in blocks)
            {
                if (block.PageBreak || (y + block.Height > _bottom && page.Count > 0))
                {
                    page = new List<KeyValuePair<float, Block>>();
                    Pages.Add(page);
                    y = _top;
                }
                page.Add(new KeyValuePair<float, Block>(y, block));
                y += block.Height;
            }
        }

        /// <summary>Scale of text against lines and pictures: Mono's printer graphics draw text
        /// 100/72 times too large and too far, so printing (not previewing) there shrinks the font
        /// and its place by 0.72.</summary>
        public float TextScale = 1;

        private readonly Dictionary<Font, Font> _scaledFonts = new Dictionary<Font, Font>();

        private Font Scaled(Font font)
        {
            if (TextScale == 1)
                return font;
            Font scaled;
            if (!_scaledFonts.TryGetValue(font, out scaled))
                _scaledFonts[font] = scaled = new Font(font.FontFamily, font.Size * TextScale, font.Style, font.Unit);
            return scaled;
        }

        /// <summary>Draws a page; page graphics draw in 1/100 inch.</summary>
        public void Draw(Graphics g, int page)
        {
            foreach (KeyValuePair<float, Block> item in Pages[page])
                item.Value.Draw(g, item.Key);
            DrawRegion(g, _header, _headerAlignment, page, _top * 0.4f, false);
            DrawRegion(g, _footer, _footerAlignment, page, _pageHeight - (_pageHeight - _bottom) * 0.4f, true);
        }

        /// <summary>Header from the top down, footer from the bottom up, with the page number.</summary>
        private void DrawRegion(Graphics g, List<StyledText> paragraphs, List<HorizontalAlignment> alignment, int page, float y, bool up)
        {
            List<Block> blocks = new List<Block>();
            for (int i = 0; i < paragraphs.Count; i++)
            {
                StyledText paragraph = paragraphs[i].Replace(TextControl.PageNumberMark, m =>
                {
                    NumberFormat format;
                    Enum.TryParse(m.Groups[2].Value, out format);
                    return TextControl.FormatPageNumber(int.Parse(m.Groups[1].Value) + page, format);
                });
                AddParagraph(blocks, paragraph, alignment[i], null);
            }
            if (up)
                foreach (Block block in blocks)
                    y -= block.Height;
            foreach (Block block in blocks)
            {
                block.Draw(g, y);
                y += block.Height;
            }
        }

        private void AddParagraph(List<Block> blocks, StyledText paragraph, HorizontalAlignment alignment, int[] stops)
        {
            string[] parts = paragraph.Text.Split('\f');
            int start = 0;
            for (int i = 0; i < parts.Length; start += parts[i].Length + 1, i++)
            {
                int count = blocks.Count;
                StyledText part = paragraph.Part(start, parts[i].Length);
                foreach (Match m in Regex.Matches(part.Text, @"\[obraz \d+\]"))
                    AddPicture(blocks, m.Value);
                part = part.Replace(new Regex(@"\[obraz \d+\]"), m => "");
                if (part.Text.Length > 0 || blocks.Count == count)
                    foreach (List<KeyValuePair<PointF, StyledText>> line in Wrap(part, _width, alignment, paragraph.Fonts.Length > 0 ? paragraph.Fonts[0] : _owner.Font, stops))
                        blocks.Add(LineBlock(line, _left));
                if (i > 0 && blocks.Count > count)
                    blocks[count].PageBreak = true;
            }
        }

        private void AddPicture(List<Block> blocks, string mark)
        {
            SizeF size;
            System.Drawing.Image image = _owner.PictureOf(mark, out size);
            if (image == null)
                return;
            float scale = Math.Min(1, Math.Min(_width / size.Width, (_bottom - _top) / size.Height));
            size = new SizeF(size.Width * scale, size.Height * scale);
            blocks.Add(new Block { Height = size.Height, Draw = (g, y) => g.DrawImage(image, _left, y, size.Width, size.Height) });
        }

        /// <summary>Rows of equal cells with their lines wrapped in the cell; a row is not split.</summary>
        private void AddTable(List<Block> blocks, List<StyledText> rows)
        {
            int columns = 1;
            foreach (StyledText row in rows)
                columns = Math.Max(columns, row.Text.Split('\t').Length);
            float cellWidth = _width / columns;
            foreach (StyledText row in rows)
            {
                List<List<List<KeyValuePair<PointF, StyledText>>>> cells = new List<List<List<KeyValuePair<PointF, StyledText>>>>();
                float height = 0;
                int start = 0;
                foreach (string cell in row.Text.Split('\t'))
                {
                    StyledText text = row.Part(start, cell.Length);
                    start += cell.Length + 1;
                    List<List<KeyValuePair<PointF, StyledText>>> lines = Wrap(text, cellWidth - 2 * CellPadding, HorizontalAlignment.Left, row.Fonts.Length > 0 ? row.Fonts[0] : _owner.Font, null);
                    cells.Add(lines);
                    float cellHeight = 0;
                    foreach (List<KeyValuePair<PointF, StyledText>> line in lines)
                        cellHeight += LineHeight(line);
                    height = Math.Max(height, cellHeight);
                }
                height += 2 * CellPadding;
                blocks.Add(new Block
                {
                    Height = height,
                    Draw = (gr, y) =>
                    {
                        for (int c = 0; c < columns; c++)
                        {
                            float x = _left + c * cellWidth;
                            gr.DrawRectangle(Pens.Black, x, y, cellWidth, height);
                            float lineY = y + CellPadding;
                            if (c < cells.Count)
                                foreach (List<KeyValuePair<PointF, StyledText>> line in cells[c])
                                {
                                    LineBlock(line, x + CellPadding).Draw(gr, lineY);
                                    lineY += LineHeight(line);
                                }
                        }
                    }
                });
            }
        }

        private static float LineHeight(List<KeyValuePair<PointF, StyledText>> line)
        {
            float height = 0;
            foreach (KeyValuePair<PointF, StyledText> piece in line)
                height = Math.Max(height, piece.Key.Y);
            return height;
        }

        /// <summary>A line of pieces; each piece's key holds its x offset and its height.</summary>
        private Block LineBlock(List<KeyValuePair<PointF, StyledText>> line, float left)
        {
            return new Block
            {
                Height = LineHeight(line),
                Draw = (g, y) =>
                {
                    // Every piece is drawn with a black brush and no highlight, so character
                    // colours and highlights do not reach the page in this stub. TX Text Control
                    // prints text in its character colours.
                    foreach (KeyValuePair<PointF, StyledText> piece in line)
                        if (piece.Value.Text.Trim().Length > 0)
                            g.DrawString(piece.Value.Text, Scaled(piece.Value.Fonts[0]), Brushes.Black, (left + piece.Key.X) * TextScale, y * TextScale, Typographic);
                }
            };
        }

        /// <summary>Cuts a paragraph into lines that fit the width, at spaces (a word longer than the
        /// width stands alone) and moves each line for its alignment; a tab goes to the next tab stop
        /// (in twips) or else the next half inch.</summary>
        private static List<List<KeyValuePair<PointF, StyledText>>> Wrap(StyledText text, float width, HorizontalAlignment alignment, Font empty, int[] stops)
        {
            List<StyledText> pieces = new List<StyledText>();
            int start = 0;
            for (int i = 1; i <= text.Text.Length; i++)
                if (i == text.Text.Length || text.Text[i - 1] == ' ' || text.Text[i - 1] == '\t' || text.Text[i] == '\t' || text.Fonts[i] != text.Fonts[i - 1])
                {
                    pieces.Add(text.Part(start, i - start));
                    start = i;
                }
            List<List<KeyValuePair<PointF, StyledText>>> lines = new List<List<KeyValuePair<PointF, StyledText>>>();
            List<KeyValuePair<PointF, StyledText>> line = new List<KeyValuePair<PointF, StyledText>>();
            List<float> lineWidths = new List<float>();
            float x = 0;
            foreach (StyledText piece in pieces)
            {
                Font font = piece.Fonts[0];
                float stop = Array.Find(stops ?? new int[0], t => t / 14.4f > x) / 14.4f;
                float pieceWidth = piece.Text == "\t" ? (stop > 0 ? stop - x : 50 - x % 50)
                    : Measuring.MeasureString(piece.Text, font, PointF.Empty, Typographic).Width * 100 / Measuring.DpiX;
                if (x + pieceWidth > width && line.Count > 0 && piece.Text.Trim().Length > 0)
                {
                    lines.Add(line);
                    lineWidths.Add(x);
                    line = new List<KeyValuePair<PointF, StyledText>>();
                    x = 0;
                }
                line.Add(new KeyValuePair<PointF, StyledText>(new PointF(x, font.GetHeight(100)), piece));
                x += pieceWidth;
            }
            if (line.Count == 0)
                line.Add(new KeyValuePair<PointF, StyledText>(new PointF(0, empty.GetHeight(100)), new StyledText("", new[] { empty })));
            lines.Add(line);
            lineWidths.Add(x);
            for (int l = 0; l < lines.Count; l++)
            {
                // Justified paragraphs get no shift and no extra spacing, so they print like
                // left-aligned ones. TX Text Control spreads justified lines across the full
                // width.
                float shift = alignment == HorizontalAlignment.Right ? width - lineWidths[l]
                    : alignment == HorizontalAlignment.Center ? (width - lineWidths[l]) / 2 : 0;
                if (shift > 0)
                    lines[l] = lines[l].ConvertAll(p => new KeyValuePair<PointF, StyledText>(new PointF(p.Key.X + shift, p.Key.Y), p.Value));
            }
            return lines;
        }
    }
}
