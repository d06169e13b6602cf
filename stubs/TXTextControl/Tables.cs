// Stand-in for TX Text Control in this project: tables. A RichTextBox cannot hold a table, so a
// table is kept as text: a "[tabela]" paragraph, one paragraph per row with the cells parted by
// tabs, and a "[/tabela]" paragraph. Saving turns it into RTF table rows, loading turns them back.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace TXTextControl
{
    public enum TableAddPosition { Before, After }

    public partial class TextControl
    {
        internal const string TableEnd = "[/tabela]";
        private static readonly Regex TableStart = new Regex(@"^\[tabela( \d+)?\]$");
        private TableCollection _tables;

        public TableCollection Tables
        {
            get { return _tables ?? (_tables = new TableCollection(this)); }
        }

        partial void OnSavingRtf(ref string rtf)
        {
            rtf = TabStopsToRtf(rtf);
            rtf = HeadersAndFootersToRtf(rtf);
            rtf = TablesToRtf(rtf);
            rtf = ImagesToRtf(rtf);
            rtf = rtf.TrimEnd();
            rtf = rtf.Substring(0, rtf.Length - 1).TrimEnd();
            if (!rtf.EndsWith("\\par"))
                rtf += "\\par";
            rtf += " }";
        }

        partial void OnLoadingRtf(ref string rtf)
        {
            rtf = ImagesFromRtf(rtf);
            rtf = HeadersAndFootersFromRtf(rtf);
            rtf = TablesFromRtf(rtf);
            TabStopsFromRtf(rtf);
        }

        internal static bool IsTableStart(string paragraph)
        {
            return TableStart.IsMatch(paragraph);
        }

        /// <summary>Replaces the selection by text without raising caret events on the way.</summary>
        internal void ReplaceText(int start, int length, string text)
        {
            Quiet++;
            try
            {
                Select(start, length);
                SelectedText = text;
            }
            finally
            {
                Quiet--;
            }
        }

        /// <summary>The start of each paragraph (line) of the text, and one past the end.</summary>
        internal static List<int> LineStarts(string text)
        {
            List<int> starts = new List<int> { 0 };
            for (int i = 0; i < text.Length; i++)
                if (text[i] == '\n')
                    starts.Add(i + 1);
            starts.Add(text.Length + 1);
            return starts;
        }

        internal static string Line(string text, List<int> starts, int line)
        {
            return text.Substring(starts[line], starts[line + 1] - 1 - starts[line]);
        }

        /// <summary>Paragraph number of the caret.</summary>
        internal int CaretLine(List<int> starts, int position)
        {
            int line = 0;
            while (line + 2 < starts.Count && starts[line + 1] <= position)
                line++;
            return line;
        }

        /// <summary>The table holding the paragraph at position, or null.</summary>
        internal Table TableAt(int position)
        {
            string text = Text;
            List<int> starts = LineStarts(text);
            int caret = CaretLine(starts, position);
            for (int start = caret; start >= 0; start--)
            {
                string line = Line(text, starts, start);
                if (line == TableEnd && start != caret)
                    return null;
                if (!IsTableStart(line))
                    continue;
                for (int end = start + 1; end < starts.Count - 1; end++)
                {
                    string endLine = Line(text, starts, end);
                    if (endLine == TableEnd)
                        return end >= caret ? new Table(this, start, end, caret) : null;
                    if (IsTableStart(endLine))
                        return null;
                }
                return null;
            }
            return null;
        }

        #region RTF

        /// <summary>Turns each text table into RTF table rows in the shape TX writes:
        /// "\trowd\irowN ... \pard\intbl cell\cell ... \row", the last row followed by "\pard\itap0".</summary>
        private static string TablesToRtf(string rtf)
        {
            List<RtfParagraph> paragraphs = RtfParagraph.Scan(rtf);
            int width = TextWidthTwips(rtf);
            StringBuilder result = new StringBuilder(rtf);
            for (int i = paragraphs.Count - 1; i >= 0; i--)
            {
                if (paragraphs[i].Text != TableEnd)
                    continue;
                int start = i - 1;
                while (start >= 0 && !IsTableStart(paragraphs[start].Text) && paragraphs[start].Text != TableEnd)
                    start--;
                if (start < 0 || paragraphs[start].Text == TableEnd)
                    continue;
                List<List<string>> rows = new List<List<string>>();
                int columns = 1;
                for (int r = start + 1; r < i; r++)
                {
                    rows.Add(paragraphs[r].Cells(rtf));
                    columns = Math.Max(columns, rows[rows.Count - 1].Count);
                }
                // Every column gets the same width, the text width split evenly, and every cell
                // gets single 10-twip borders, because the text form keeps no widths or borders.
                // In TX Text Control each table keeps its own column widths and borders.
                StringBuilder table = new StringBuilder();
                for (int r = 0; r < rows.Count; r++)
                {
                    table.Append(@"\trowd\irow" + r + @"\irowband" + r + (r == rows.Count - 1 ? @"\lastrow" : "") + @"\trgaph108\trleft0");
                    for (int c = 0; c < columns; c++)
                        table.Append(@"\clbrdrt\brdrs\brdrw10\clbrdrl\brdrs\brdrw10\clbrdrb\brdrs\brdrw10\clbrdrr\brdrs\brdrw10\cellx" + (c + 1) * width / columns);
                    for (int c = 0; c < columns; c++)
                    {
                        string cell = c < rows[r].Count ? rows[r][c] : "";
                        table.Append(@"\pard\intbl");
                        if (cell.Length > 0 && cell[0] != '\\')
                            table.Append(' ');
                        table.Append(cell).Append(@"\cell");
                    }
                    table.Append(@"\row");
                }
                table.Append(@"\pard\itap0");
                int from = start == 0 ? paragraphs[start].TextStart : paragraphs[start].Start;
                result.Remove(from, paragraphs[i].End - from);
                result.Insert(from, table.ToString());
                i = start;
            }
            return result.ToString();
        }

        /// <summary>Width between the page margins the RTF gives, in twips.</summary>
        private static int TextWidthTwips(string rtf)
        {
            Func<string, int, int> value = (word, fallback) =>
            {
                Match m = Regex.Match(rtf, @"\\" + word + @"(\d+)");
                return m.Success ? int.Parse(m.Groups[1].Value) : fallback;
            };
            return Math.Max(value("paperw", 11906) - value("margl", 1417) - value("margr", 1417), 1440);
        }

        /// <summary>
        /// Row and cell formatting words, such as widths, borders, shading and merges, are dropped
        /// on load, so a table keeps only its cell text and character formatting. TX Text Control
        /// keeps that table formatting.
        /// </summary>
        private static readonly Regex DroppedInTable = new Regex(
            @"^(trowd|irow|irowband|lastrow|intbl|itap|pard|cellx|ltrrow|rtlrow|ltrpar|rtlpar|nonesttables|tr[a-z]+|cl[a-z]+|brdr[a-z]*|brsp|tbl[a-z]+)$");

        /// <summary>Turns RTF table rows (TX's or another program's) into the text form; rows that
        /// follow each other with only paragraph resets between them make one table.</summary>
        private static string TablesFromRtf(string rtf)
        {
            StringBuilder result = new StringBuilder();
            RtfToken token = new RtfToken(rtf, 0);
            int copied = 0, depth = 0;
            while (token.Next())
            {
                if (token.Kind == '{') depth++;
                else if (token.Kind == '}') depth--;
                else if (token.Kind == RtfToken.Skipped) token.SkipGroup();
                if (depth != 1 || token.Kind != '\\' || (token.Word != "trowd" && token.Word != "intbl"))
                    continue;
                result.Append(rtf, copied, token.Start - copied);
                result.Append("\\pard [tabela]\\par\r\n");
                StringBuilder cell = new StringBuilder();
                List<string> cells = new List<string>();
                int level = 0;
                while (token.Next())
                {
                    if (token.Kind == RtfToken.Skipped)
                    {
                        token.SkipGroup();
                        continue;
                    }
                    if (token.Kind == '{') level++;
                    if (token.Kind == '}' && --level < 0)
                    {
                        token.End = token.Start;
                        break;
                    }
                    if (token.Kind != '\\')
                    {
                        cell.Append(token.Value);
                        continue;
                    }
                    switch (token.Word)
                    {
                        case "cell":
                            cells.Add(cell.ToString().Trim());
                            cell.Length = 0;
                            break;
                        // A paragraph or line break inside a cell, and a nested cell or row end,
                        // becomes a space, so each cell loads as one line of text. In TX Text
                        // Control a cell can hold several paragraphs.
                        case "nestcell": case "nestrow": case "par": case "line":
                            cell.Append(' ');
                            break;
                        case "row":
                            result.Append("\\pard ").Append(string.Join("\\tab ", cells.ToArray())).Append("\\par\r\n");
                            cells.Clear();
                            cell.Length = 0;
                            break;
                        default:
                            if (token.Word == null || !DroppedInTable.IsMatch(token.Word))
                                cell.Append(token.Value);
                            break;
                    }
                    if (token.Word == "row" && !RowFollows(rtf, token.End))
                        break;
                }
                result.Append("\\pard " + TableEnd + "\\par\r\n");
                copied = token.End;
            }
            result.Append(rtf, copied, rtf.Length - copied);
            return result.ToString();
        }

        /// <summary>Whether another row starts after a \row, before any text or paragraph end.</summary>
        private static bool RowFollows(string rtf, int position)
        {
            RtfToken token = new RtfToken(rtf, position);
            while (token.Next())
            {
                if (token.Kind != '\\' || token.Word == null)
                    return false;
                if (token.Word == "trowd" || token.Word == "intbl")
                    return true;
                if (token.Word == "par" || token.Word == "cell" || token.Word == "tab")
                    return false;
            }
            return false;
        }

        #endregion
    }

    /// <summary>One token of RTF: a control word or symbol ('\\'), a group start ('{'), a skipped
    /// destination group start (RtfToken.Skipped), a group end ('}') or a run of text (' ').</summary>
    internal class RtfToken
    {
        private static readonly Regex Destinations = new Regex(
            @"^\{\\(\*|fonttbl|colortbl|stylesheet|info|pict|header|footer|headerl|headerr|headerf|footerl|footerr|footerf|listtext|pntext|object|nonshppict)(?![a-z])");
        /// <summary>Kind of a destination group start, whose text is not document text.</summary>
        public const char Skipped = 'd';
        private readonly string _rtf;
        public int Start, End;
        public char Kind;
        public string Word;

        public RtfToken(string rtf, int position)
        {
            _rtf = rtf;
            End = position;
        }

        public string Value
        {
            get { return _rtf.Substring(Start, End - Start); }
        }

        public bool Next()
        {
            Start = End;
            Word = null;
            if (Start >= _rtf.Length)
                return false;
            char c = _rtf[Start];
            if (c == '{')
            {
                Kind = Destinations.IsMatch(_rtf.Substring(Start, Math.Min(20, _rtf.Length - Start))) ? RtfToken.Skipped : '{';
                End = Start + 1;
            }
            else if (c == '}')
            {
                Kind = '}';
                End = Start + 1;
            }
            else if (c == '\\')
            {
                Kind = '\\';
                int i = Start + 1;
                if (i < _rtf.Length && char.IsLetter(_rtf[i]))
                {
                    while (i < _rtf.Length && char.IsLetter(_rtf[i]))
                        i++;
                    Word = _rtf.Substring(Start + 1, i - Start - 1);
                    if (i < _rtf.Length && _rtf[i] == '-')
                        i++;
                    while (i < _rtf.Length && char.IsDigit(_rtf[i]))
                        i++;
                    if (i < _rtf.Length && _rtf[i] == ' ')
                        i++;
                }
                else if (i < _rtf.Length && _rtf[i] == '\'')
                    i = Math.Min(i + 3, _rtf.Length);
                else
                    i = Math.Min(i + 1, _rtf.Length);
                End = i;
                if (Word == "u" && End < _rtf.Length && _rtf[End] != '\\' && _rtf[End] != '{' && _rtf[End] != '}')
                    End++;
            }
            else
            {
                Kind = ' ';
                End = Start + 1;
                while (End < _rtf.Length && "{}\\".IndexOf(_rtf[End]) < 0)
                    End++;
            }
            return true;
        }

        /// <summary>After a group start: moves past the end of that group.</summary>
        public void SkipGroup()
        {
            int depth = 1;
            while (depth > 0 && Next())
            {
                if (Kind == '{' || Kind == RtfToken.Skipped) depth++;
                else if (Kind == '}') depth--;
            }
        }
    }

    /// <summary>A paragraph of the RTF body (ended by \par outside groups): where it starts, where
    /// its text starts, where it ends after its \par, its plain text and its tabs.</summary>
    internal class RtfParagraph
    {
        public int Start, TextStart = -1, ParIndex, End;
        public string Text;
        public readonly List<int[]> Tabs = new List<int[]>();

        public static List<RtfParagraph> Scan(string rtf)
        {
            List<RtfParagraph> paragraphs = new List<RtfParagraph>();
            RtfToken token = new RtfToken(rtf, 0);
            int depth = 0;
            RtfParagraph current = null;
            StringBuilder text = new StringBuilder();
            while (token.Next())
            {
                if (token.Kind == RtfToken.Skipped)
                {
                    token.SkipGroup();
                    continue;
                }
                if (token.Kind == '{')
                {
                    if (depth++ == 0)
                        current = new RtfParagraph { Start = token.End };
                    continue;
                }
                if (token.Kind == '}')
                {
                    depth--;
                    continue;
                }
                if (depth == 0 || current == null)
                    continue;
                string piece = null;
                if (token.Kind == ' ')
                    piece = token.Value.Replace("\r", "").Replace("\n", "");
                else if (token.Word == null && token.End - token.Start == 2 && "\\{}".IndexOf(rtf[token.Start + 1]) >= 0)
                    piece = rtf[token.Start + 1].ToString();
                else if (token.Word == "u" || (token.Word == null && rtf[token.Start + 1] == '\''))
                    piece = "?";
                else if (token.Word == "tab")
                {
                    current.Tabs.Add(new[] { token.Start, token.End });
                    piece = "\t";
                }
                else if (token.Word == "par" && depth == 1)
                {
                    current.ParIndex = token.Start;
                    current.End = token.End;
                    current.Text = text.ToString();
                    if (current.TextStart < 0)
                        current.TextStart = token.Start;
                    paragraphs.Add(current);
                    current = new RtfParagraph { Start = token.End };
                    text.Length = 0;
                }
                if (!string.IsNullOrEmpty(piece))
                {
                    if (current.TextStart < 0)
                        current.TextStart = token.Start;
                    text.Append(piece);
                }
            }
            return paragraphs;
        }

        /// <summary>The RTF of each cell of a row paragraph, without paragraph and table words.</summary>
        public List<string> Cells(string rtf)
        {
            List<string> cells = new List<string>();
            int from = Start;
            foreach (int[] tab in Tabs)
            {
                cells.Add(Clean(rtf.Substring(from, tab[0] - from)));
                from = tab[1];
            }
            cells.Add(Clean(rtf.Substring(from, ParIndex - from)));
            return cells;
        }

        private static string Clean(string cell)
        {
            return Regex.Replace(cell, @"\\(pard|intbl|itap-?\d+|q[lcrj])(?![a-z]) ?|[\r\n]", "");
        }
    }

    public class TableCollection
    {
        private readonly TextControl _owner;

        internal TableCollection(TextControl owner)
        {
            _owner = owner;
        }

        public bool Add(int rows, int columns)
        {
            return Add(rows, columns, 0);
        }

        /// <summary>Inserts a table at the caret; false inside a table, header or footer.</summary>
        public bool Add(int rows, int columns, int id)
        {
            int position = _owner.SelectionStart;
            if (rows < 1 || columns < 1 || _owner.TableAt(position) != null || _owner.HeaderFooterAt(position) != null)
                return false;
            string text = _owner.Text;
            StringBuilder table = new StringBuilder();
            if (position > 0 && text[position - 1] != '\n')
                table.Append('\n');
            table.Append(id == 0 ? "[tabela]" : "[tabela " + id + "]").Append('\n');
            int firstRow = position + table.Length;
            for (int r = 0; r < rows; r++)
                table.Append(new string('\t', columns - 1)).Append('\n');
            table.Append(TextControl.TableEnd).Append('\n');
            _owner.ReplaceText(position, _owner.SelectionLength, table.ToString());
            _owner.Select(firstRow, 0);
            return true;
        }

        /// <summary>The table at the caret, or null.</summary>
        public Table GetItem()
        {
            return _owner.TableAt(_owner.SelectionStart);
        }

        public bool Remove()
        {
            Table table = GetItem();
            if (table == null)
                return false;
            table.Delete();
            return true;
        }
    }

    /// <summary>A table found in the text: its marker paragraphs and the paragraph of the caret.</summary>
    public class Table
    {
        internal readonly TextControl Owner;
        internal readonly int StartLine, EndLine, CaretLine;

        internal Table(TextControl owner, int startLine, int endLine, int caretLine)
        {
            Owner = owner;
            StartLine = startLine;
            EndLine = endLine;
            CaretLine = caretLine;
        }

        /// <summary>The number in the table's first paragraph; 0 when it has none.</summary>
        public int ID
        {
            get
            {
                string marker = TextControl.Line(Owner.Text, TextControl.LineStarts(Owner.Text), StartLine);
                return marker.Length > 8 ? int.Parse(marker.Substring(8, marker.Length - 9)) : 0;
            }
        }

        public TableColumnCollection Columns
        {
            get { return new TableColumnCollection(this); }
        }

        public TableRowCollection Rows
        {
            get { return new TableRowCollection(this); }
        }

        public TableCellCollection Cells
        {
            get { return new TableCellCollection(this); }
        }

        /// <summary>Row number (from 0) of the caret; -1 on a marker paragraph.</summary>
        internal int CurrentRow
        {
            get { return CaretLine > StartLine && CaretLine < EndLine ? CaretLine - StartLine - 1 : -1; }
        }

        internal int RowCount
        {
            get { return EndLine - StartLine - 1; }
        }

        /// <summary>Column number (from 0) of the caret in its row.</summary>
        internal int CurrentColumn
        {
            get
            {
                string text = Owner.Text;
                int lineStart = TextControl.LineStarts(text)[CaretLine];
                return CurrentRow < 0 ? 0 : text.Substring(lineStart, Owner.SelectionStart - lineStart).Split('\t').Length - 1;
            }
        }

        internal string[] RowCells(int row)
        {
            string text = Owner.Text;
            return TextControl.Line(text, TextControl.LineStarts(text), StartLine + 1 + row).Split('\t');
        }

        internal int ColumnCount
        {
            get
            {
                int count = 1;
                for (int r = 0; r < RowCount; r++)
                    count = Math.Max(count, RowCells(r).Length);
                return count;
            }
        }

        /// <summary>Where row starts in the text.</summary>
        internal int RowStart(int row)
        {
            return TextControl.LineStarts(Owner.Text)[StartLine + 1 + row];
        }

        /// <summary>Rewrites one row with the given cells.</summary>
        internal void SetRow(int row, string[] cells)
        {
            int start = RowStart(row);
            Owner.ReplaceText(start, string.Join("\t", RowCells(row)).Length, string.Join("\t", cells));
        }

        internal void Delete()
        {
            string text = Owner.Text;
            List<int> starts = TextControl.LineStarts(text);
            int from = starts[StartLine], to = Math.Min(starts[EndLine + 1], text.Length);
            if (to == text.Length && from > 0 && text[to - 1] != '\n')
                from--;
            Owner.ReplaceText(from, to - from, "");
        }

        /// <summary>Selects the whole table, its marker paragraphs included.</summary>
        public void Select()
        {
            string text = Owner.Text;
            List<int> starts = TextControl.LineStarts(text);
            Owner.Select(starts[StartLine], starts[EndLine + 1] - 1 - starts[StartLine]);
        }
    }

    public class TableColumnCollection
    {
        private readonly Table _table;

        internal TableColumnCollection(Table table)
        {
            _table = table;
        }

        public int Count
        {
            get { return _table.ColumnCount; }
        }

        /// <summary>Adds an empty column before or after the caret's column in every row.</summary>
        public bool Add(TableAddPosition position)
        {
            int column = _table.CurrentColumn + (position == TableAddPosition.After ? 1 : 0);
            int count = _table.ColumnCount;
            int caret = _table.Owner.SelectionStart;
            for (int r = 0; r < _table.RowCount; r++)
            {
                List<string> cells = new List<string>(_table.RowCells(r));
                while (cells.Count < count)
                    cells.Add("");
                cells.Insert(column, "");
                _table.SetRow(r, cells.ToArray());
            }
            _table.Owner.Select(caret, 0);
            return true;
        }

        /// <summary>Removes the caret's column; false for the only column or outside the rows.</summary>
        public bool Remove()
        {
            int column = _table.CurrentColumn;
            if (_table.CurrentRow < 0 || _table.ColumnCount < 2)
                return false;
            for (int r = 0; r < _table.RowCount; r++)
            {
                List<string> cells = new List<string>(_table.RowCells(r));
                if (column < cells.Count)
                    cells.RemoveAt(column);
                _table.SetRow(r, cells.ToArray());
            }
            _table.Owner.Select(_table.RowStart(_table.CurrentRow), 0);
            return true;
        }
    }

    public class TableRowCollection
    {
        private readonly Table _table;

        internal TableRowCollection(Table table)
        {
            _table = table;
        }

        public int Count
        {
            get { return _table.RowCount; }
        }

        /// <summary>Adds count empty rows before or after the caret's row.</summary>
        public bool Add(TableAddPosition position, int count)
        {
            if (count < 1)
                return false;
            int row = Math.Max(_table.CurrentRow, 0) + (position == TableAddPosition.After ? 1 : 0);
            string empty = new string('\t', _table.ColumnCount - 1) + "\n";
            StringBuilder rows = new StringBuilder();
            for (int i = 0; i < count; i++)
                rows.Append(empty);
            int at = row < _table.RowCount ? _table.RowStart(row) : TextControl.LineStarts(_table.Owner.Text)[_table.EndLine];
            _table.Owner.ReplaceText(at, 0, rows.ToString());
            _table.Owner.Select(at, 0);
            return true;
        }

        /// <summary>Removes the rows the selection touches; false when none or all would go.</summary>
        public bool Remove()
        {
            int first = _table.CurrentRow;
            if (first < 0)
                return false;
            int end = _table.Owner.SelectionStart + _table.Owner.SelectionLength;
            int last = first;
            while (last + 1 < _table.RowCount && _table.RowStart(last + 1) < end)
                last++;
            if (last - first + 1 >= _table.RowCount)
                return false;
            int from = _table.RowStart(first);
            int to = last + 1 < _table.RowCount ? _table.RowStart(last + 1) : TextControl.LineStarts(_table.Owner.Text)[_table.EndLine];
            _table.Owner.ReplaceText(from, to - from, "");
            _table.Owner.Select(from, 0);
            return true;
        }

        /// <summary>The caret's row, or null on a marker paragraph.</summary>
        public TableRow GetItem()
        {
            return _table.CurrentRow < 0 ? null : new TableRow(_table, _table.CurrentRow);
        }
    }

    public class TableRow
    {
        private readonly Table _table;
        private readonly int _row;

        internal TableRow(Table table, int row)
        {
            _table = table;
            _row = row;
        }

        public void Select()
        {
            _table.Owner.Select(_table.RowStart(_row), string.Join("\t", _table.RowCells(_row)).Length);
        }
    }

    /// <summary>
    /// Here a cell is the text between tabs of its row paragraph, so a tab in a cell's text makes
    /// it count as two cells. TX Text Control keeps cells as table structure rather than as text.
    /// </summary>
    public class TableCellCollection
    {
        private readonly Table _table;

        internal TableCellCollection(Table table)
        {
            _table = table;
        }

        /// <summary>The caret's cell, or null on a marker paragraph.</summary>
        public TableCell GetItem()
        {
            return _table.CurrentRow < 0 ? null : new TableCell(_table, _table.CurrentRow, _table.CurrentColumn);
        }
    }

    public class TableCell
    {
        private readonly Table _table;
        private readonly int _row, _column;

        internal TableCell(Table table, int row, int column)
        {
            _table = table;
            _row = row;
            _column = column;
        }

        public void Select()
        {
            string[] cells = _table.RowCells(_row);
            int start = _table.RowStart(_row);
            for (int c = 0; c < _column; c++)
                start += cells[c].Length + 1;
            _table.Owner.Select(start, cells[_column].Length);
        }
    }
}
