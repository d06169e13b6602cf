// Stand-in for TX Text Control in this project: the RTF writer and reader of the text control.
// The writer gives the shape the editor's merge code reads: header groups, then a
// {\*\generator ...;} group, then the body, each paragraph "\pard\itap0... \par", the last one
// ending "\par }".
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace TXTextControl
{
    internal static class RtfWriter
    {
        public static string Write(TextControl control, PageSize size, PageMargins margins)
        {
            return Write(control, size, margins, 0, control.TextLength);
        }

        /// <summary>Writes the characters from..from+length of the control.</summary>
        public static string Write(TextControl control, PageSize size, PageMargins margins, int from, int length)
        {
            List<string> fonts = new List<string>();
            List<int> colors = new List<int>();
            StringBuilder body = new StringBuilder();
            string text = control.Text;
            int selectionStart = control.SelectionStart, selectionLength = control.SelectionLength;
            int firstParagraph = control.ParagraphAt(from);
            Color defaultFore = control.ForeColor, defaultBack = control.BackColor;
            control.Quiet++;
            try
            {
                string[] paragraphs = text.Substring(from, length).Split('\n');
                int start = from;
                for (int p = 0; p < paragraphs.Length; p++)
                {
                    control.Select(start, 0);
                    // A paragraph is written with its alignment and frame only. Indents, spacing
                    // and tab positions are left out of the RTF in this stub, unlike the RTF that
                    // TX Text Control saves.
                    body.Append(@"\pard\itap0");
                    switch (control.ParagraphAlignment)
                    {
                        case HorizontalAlignment.Center: body.Append(@"\qc"); break;
                        case HorizontalAlignment.Right: body.Append(@"\qr"); break;
                        case HorizontalAlignment.Justify: body.Append(@"\qj"); break;
                    }
                    ParagraphFrame frame;
                    if (control.Frames.TryGetValue(firstParagraph + p, out frame) && frame.Frame != Frame.None)
                        WriteFrame(body, frame);
                    string format = null;
                    int end = start + paragraphs[p].Length;
                    for (int i = start; i < end; )
                    {
                        control.Select(i, 1);
                        Font font = control.SelectionFontOrDefault;
                        Color fore = control.SelectionColor, back = control.SelectionBackColor;
                        int run = RunLength(control, i, end, font, fore, back);
                        string next = @"\plain\f" + Index(fonts, font.Name) + @"\fs" + (int)Math.Round(font.SizeInPoints * 2)
                            + (font.Bold ? @"\b" : "") + (font.Italic ? @"\i" : "") + (font.Underline ? @"\ul" : "")
                            + (font.Strikeout ? @"\strike" : "");
                        if (!fore.IsEmpty && !fore.IsSystemColor && fore.ToArgb() != defaultFore.ToArgb())
                            next += @"\cf" + (Index(colors, fore.ToArgb() & 0xFFFFFF) + 1);
                        if (back.ToArgb() != defaultBack.ToArgb())
                            next += @"\highlight" + (Index(colors, back.ToArgb() & 0xFFFFFF) + 1);
                        if (next != format)
                            body.Append(next).Append(' ');
                        format = next;
                        for (int k = i; k < i + run; k++)
                            AppendText(body, text[k]);
                        i += run;
                    }
                    if (format == null)
                    {
                        Font font = control.SelectionFontOrDefault;
                        body.Append(@"\plain\f" + Index(fonts, font.Name) + @"\fs" + (int)Math.Round(font.SizeInPoints * 2));
                    }
                    body.Append(p < paragraphs.Length - 1 ? "\\par\r\n" : "\\par }");
                    start += paragraphs[p].Length + 1;
                }
            }
            finally
            {
                control.Select(selectionStart, selectionLength);
                control.Quiet--;
            }

            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\ansicpg1252\deff0\uc1{\fonttbl");
            for (int f = 0; f < fonts.Count; f++)
                rtf.Append(@"{\f" + f + @"\fnil\fcharset0 " + fonts[f] + ";}");
            rtf.Append("}\r\n{\\colortbl;");
            foreach (int c in colors)
                rtf.Append(@"\red" + ((c >> 16) & 255) + @"\green" + ((c >> 8) & 255) + @"\blue" + (c & 255) + ";");
            rtf.Append("}\r\n{\\*\\generator TXTextControl stand-in;}\r\n");
            rtf.Append(@"\deftab1134\paperw" + Twips(size.Width) + @"\paperh" + Twips(size.Height)
                + @"\margl" + Twips(margins.Left) + @"\margt" + Twips(margins.Top)
                + @"\margr" + Twips(margins.Right) + @"\margb" + Twips(margins.Bottom));
            return rtf.Append(body).ToString();
        }

        /// <summary>How many characters from start on share the font and colours of the first one:
        /// the selection of a mixed range has no font or colours.</summary>
        private static int RunLength(TextControl control, int start, int end, Font font, Color fore, Color back)
        {
            int good = 1, bad = end - start + 1;
            for (int n = 2; n < bad; n = Math.Min(n * 2, bad))
            {
                if (Same(control, start, n, font, fore, back)) good = n; else { bad = n; break; }
                if (n == end - start) return n;
            }
            while (bad - good > 1)
            {
                int n = (good + bad) / 2;
                if (Same(control, start, n, font, fore, back)) good = n; else bad = n;
            }
            return good;
        }

        private static bool Same(TextControl control, int start, int length, Font font, Color fore, Color back)
        {
            control.Select(start, length);
            return font.Equals(control.SelectionFont) && control.SelectionColor == fore && control.SelectionBackColor == back;
        }

        private static void WriteFrame(StringBuilder body, ParagraphFrame frame)
        {
            string line = (frame.Style == FrameStyle.Double ? @"\brdrdb" : @"\brdrs") + @"\brdrw" + frame.LineWidth + @"\brsp" + frame.Distance;
            if ((frame.Frame & Frame.Top) != 0) body.Append(@"\brdrt" + line);
            if ((frame.Frame & Frame.Bottom) != 0) body.Append(@"\brdrb" + line);
            if ((frame.Frame & Frame.Left) != 0) body.Append(@"\brdrl" + line);
            if ((frame.Frame & Frame.Right) != 0) body.Append(@"\brdrr" + line);
            if ((frame.Frame & Frame.Merge) != 0) body.Append(@"\brdrbtw" + line);
        }

        /// <summary>1/100 inch to twips.</summary>
        private static int Twips(double value)
        {
            return (int)Math.Round(value * 14.4);
        }

        private static int Index<T>(List<T> list, T item)
        {
            int i = list.IndexOf(item);
            if (i >= 0)
                return i;
            list.Add(item);
            return list.Count - 1;
        }

        private static void AppendText(StringBuilder body, char c)
        {
            switch (c)
            {
                case '\\': body.Append(@"\\"); break;
                case '{': body.Append(@"\{"); break;
                case '}': body.Append(@"\}"); break;
                case '\t': body.Append(@"\tab "); break;
                case '\f': body.Append(@"\page "); break;
                case '\r': break;
                default:
                    if (c < 128)
                        body.Append(c);
                    else
                        body.Append(@"\u" + (short)c + "?");
                    break;
            }
        }
    }

    /// <summary>Reads the text, character formats, paragraph alignment and borders, and the page
    /// settings of an RTF document; other groups are skipped.</summary>
    internal class RtfReader
    {
        public class Run
        {
            public int Start, Length;
            public Font Font;
            public Color Color, BackColor;
        }

        public class Paragraph
        {
            public HorizontalAlignment Alignment;
            public ParagraphFrame Frame;
        }

        private class State
        {
            public int Font, Size = 24, Fore, Back, SkipAfterUnicode = 1;
            public bool Bold, Italic, Underline, Strikeout, Skip;
            public string Destination;

            public State Copy() { return (State)MemberwiseClone(); }
        }

        private readonly string _rtf;
        private int _pos;
        private readonly Dictionary<int, string> _fontNames = new Dictionary<int, string>();
        private readonly Dictionary<int, int> _fontCodePages = new Dictionary<int, int>();
        private readonly List<Color> _colors = new List<Color>();
        private int _codePage = 1252;
        private Paragraph _paragraph = new Paragraph();
        private int _frameSide;
        private double _paperW, _paperH, _margL = -1, _margT = -1, _margR = -1, _margB = -1;
        private readonly List<byte> _bytes = new List<byte>();
        private State _bytesState;

        public readonly StringBuilder Text = new StringBuilder();
        public readonly List<Run> Runs = new List<Run>();
        public readonly List<Paragraph> Paragraphs = new List<Paragraph>();
        public PageSize PageSize;
        public PageMargins PageMargins;

        public RtfReader(string rtf)
        {
            _rtf = rtf;
        }

        public void Read()
        {
            Stack<State> stack = new Stack<State>();
            State state = new State();
            StringBuilder destinationText = new StringBuilder();
            while (_pos < _rtf.Length)
            {
                char c = _rtf[_pos++];
                if (c == '{')
                {
                    Flush(state);
                    stack.Push(state);
                    state = state.Copy();
                }
                else if (c == '}')
                {
                    Flush(state);
                    if (!state.Skip && (state.Destination == "fonttbl-font" || state.Destination == "colortbl"))
                        EndTable(state, destinationText);
                    destinationText.Length = 0;
                    // Documents written one after another (the older merge) are read in turn.
                    state = stack.Count == 0 ? new State() : stack.Pop();
                }
                else if (c == '\\')
                {
                    ControlWord(ref state, destinationText);
                }
                else if (c == '\r' || c == '\n')
                {
                }
                else if (state.Skip)
                {
                }
                else if (state.Destination != null)
                {
                    destinationText.Append(c);
                    if (c == ';' && state.Destination == "colortbl")
                        EndTable(state, destinationText);
                }
                else
                {
                    Flush(state);
                    Append(state, c.ToString());
                }
            }
            Flush(state);
            // The writer ends every paragraph with \par, the last one too.
            if (Text.Length > 0 && Text[Text.Length - 1] == '\n')
            {
                Text.Length--;
                if (--Runs[Runs.Count - 1].Length == 0)
                    Runs.RemoveAt(Runs.Count - 1);
            }
            else
                Paragraphs.Add(_paragraph);
            if (_paperW > 0 && _paperH > 0)
                PageSize = new PageSize(_paperW / 14.4, _paperH / 14.4);
            if (_margL >= 0 && _margT >= 0 && _margR >= 0 && _margB >= 0)
                PageMargins = new PageMargins(_margL / 14.4, _margT / 14.4, _margR / 14.4, _margB / 14.4);
        }

        private void ControlWord(ref State state, StringBuilder destinationText)
        {
            char c = _pos < _rtf.Length ? _rtf[_pos] : ' ';
            if (!char.IsLetter(c))
            {
                _pos++;
                if (c == '\'')
                {
                    int b;
                    if (int.TryParse(_rtf.Substring(_pos, 2), NumberStyles.HexNumber, null, out b) && !state.Skip && state.Destination == null)
                    {
                        if (_bytes.Count == 0)
                            _bytesState = state;
                        _bytes.Add((byte)b);
                    }
                    _pos += 2;
                }
                else if (c == '*')
                    state.Skip = true;
                else if (c == '~')
                    Text1(state, "\u00a0");
                else if (c == '_')
                    Text1(state, "-");
                else if (c == '\\' || c == '{' || c == '}')
                {
                    if (state.Destination != null) destinationText.Append(c);
                    else Text1(state, c.ToString());
                }
                else if (c == '\r' || c == '\n')
                    Text1(state, "\n");
                return;
            }
            int start = _pos;
            while (_pos < _rtf.Length && char.IsLetter(_rtf[_pos]))
                _pos++;
            string word = _rtf.Substring(start, _pos - start);
            int numberStart = _pos;
            if (_pos < _rtf.Length && _rtf[_pos] == '-')
                _pos++;
            while (_pos < _rtf.Length && char.IsDigit(_rtf[_pos]))
                _pos++;
            bool hasNumber = _pos > numberStart;
            int n = hasNumber ? int.Parse(_rtf.Substring(numberStart, _pos - numberStart)) : 1;
            if (_pos < _rtf.Length && _rtf[_pos] == ' ')
                _pos++;
            Flush(state);

            switch (word)
            {
                case "fonttbl": state.Destination = "fonttbl"; break;
                case "colortbl": state.Destination = "colortbl"; break;
                case "stylesheet": case "info": case "pict": case "header": case "footer": case "headerl":
                case "headerr": case "footerl": case "footerr": case "fldinst": case "listtext": case "pntext":
                case "object": case "generator":
                    state.Skip = true; break;
                case "f":
                    if (state.Destination == "fonttbl" || state.Destination == "fonttbl-font")
                    {
                        state.Destination = "fonttbl-font";
                        state.Font = n;
                    }
                    else
                        state.Font = n;
                    break;
                case "fcharset":
                    _fontCodePages[state.Font] = CodePage(n); break;
                case "ansicpg": _codePage = n; break;
                case "red": case "green": case "blue":
                    if (state.Destination == "colortbl")
                        destinationText.Append(word[0]).Append(n).Append(',');
                    break;
                case "fs": state.Size = n; break;
                case "b": state.Bold = !hasNumber || n != 0; break;
                case "i": state.Italic = !hasNumber || n != 0; break;
                case "ul": state.Underline = !hasNumber || n != 0; break;
                case "ulnone": state.Underline = false; break;
                case "strike": state.Strikeout = !hasNumber || n != 0; break;
                case "cf": state.Fore = n; break;
                case "cb": case "highlight": case "chcbpat": state.Back = n; break;
                case "plain":
                    state.Bold = state.Italic = state.Underline = state.Strikeout = false;
                    state.Size = 24; state.Fore = state.Back = 0; state.Font = 0;
                    break;
                case "uc": state.SkipAfterUnicode = n; break;
                case "u":
                    Text1(state, ((char)(n < 0 ? n + 65536 : n)).ToString());
                    for (int k = 0; k < state.SkipAfterUnicode && _pos < _rtf.Length; k++)
                        _pos += _rtf[_pos] == '\\' && _rtf[_pos + 1] == '\'' ? 4 : 1;
                    break;
                case "par": case "line": case "row": case "sect":
                    Text1(state, "\n"); break;
                case "tab": case "cell": Text1(state, "\t"); break;
                case "page": Text1(state, "\f"); break;
                case "bullet": Text1(state, "\u2022"); break;
                case "endash": Text1(state, "\u2013"); break;
                case "emdash": Text1(state, "\u2014"); break;
                case "lquote": Text1(state, "\u2018"); break;
                case "rquote": Text1(state, "\u2019"); break;
                case "ldblquote": Text1(state, "\u201c"); break;
                case "rdblquote": Text1(state, "\u201d"); break;
                // Of the paragraph formatting, only alignment and borders are read. Indents,
                // spacing and tab positions are dropped here, unlike TX Text Control, which keeps
                // them when it loads RTF.
                case "pard": _paragraph.Alignment = HorizontalAlignment.Left; _paragraph.Frame = null; break;
                case "ql": _paragraph.Alignment = HorizontalAlignment.Left; break;
                case "qc": _paragraph.Alignment = HorizontalAlignment.Center; break;
                case "qr": _paragraph.Alignment = HorizontalAlignment.Right; break;
                case "qj": _paragraph.Alignment = HorizontalAlignment.Justify; break;
                case "brdrt": Border(Frame.Top); break;
                case "brdrb": Border(Frame.Bottom); break;
                case "brdrl": Border(Frame.Left); break;
                case "brdrr": Border(Frame.Right); break;
                case "brdrbtw": Border(Frame.Merge); break;
                case "box": Border(Frame.Top | Frame.Bottom | Frame.Left | Frame.Right); break;
                case "brdrdb": if (_frameSide != 0) _paragraph.Frame.Style = FrameStyle.Double; break;
                case "brdrw": if (_frameSide != 0) _paragraph.Frame.LineWidth = n; break;
                case "brsp": if (_frameSide != 0) _paragraph.Frame.Distance = n; break;
                case "paperw": _paperW = n; break;
                case "paperh": _paperH = n; break;
                case "margl": _margL = n; break;
                case "margt": _margT = n; break;
                case "margr": _margR = n; break;
                case "margb": _margB = n; break;
            }
        }

        private void Border(Frame side)
        {
            if (_paragraph.Frame == null)
                _paragraph.Frame = new ParagraphFrame();
            _paragraph.Frame.Frame |= side;
            _frameSide = (int)side;
        }

        private static int CodePage(int charset)
        {
            switch (charset)
            {
                case 238: return 1250;
                case 204: return 1251;
                case 161: return 1253;
                case 162: return 1254;
                case 186: return 1257;
                default: return 1252;
            }
        }

        private void EndTable(State state, StringBuilder destinationText)
        {
            string value = destinationText.ToString();
            if (state.Destination == "fonttbl-font")
                _fontNames[state.Font] = value.Trim().TrimEnd(';').Trim();
            else
            {
                int r = 0, g = 0, b = 0;
                foreach (string part in value.Split(','))
                {
                    if (part.Length < 2) continue;
                    int v = int.Parse(part.Substring(1));
                    if (part[0] == 'r') r = v; else if (part[0] == 'g') g = v; else if (part[0] == 'b') b = v;
                }
                _colors.Add(value.IndexOf('r') < 0 && value.IndexOf('g') < 0 && value.IndexOf('b') < 0 ? Color.Empty : Color.FromArgb(r, g, b));
            }
            destinationText.Length = 0;
        }

        /// <summary>Text from a control word: not inside skipped groups or tables.</summary>
        private void Text1(State state, string s)
        {
            if (!state.Skip && state.Destination == null)
                Append(state, s);
        }

        /// <summary>Decodes the \'xx bytes collected so far with the code page of their font.</summary>
        private void Flush(State state)
        {
            if (_bytes.Count == 0)
                return;
            int codePage;
            if (!_fontCodePages.TryGetValue(_bytesState.Font, out codePage))
                codePage = _codePage;
            string s = Encoding.GetEncoding(codePage).GetString(_bytes.ToArray());
            _bytes.Clear();
            Append(_bytesState, s);
        }

        private void Append(State state, string s)
        {
            if (s == "\n")
            {
                Paragraphs.Add(_paragraph);
                _paragraph = new Paragraph { Alignment = _paragraph.Alignment, Frame = _paragraph.Frame };
                _frameSide = 0;
            }
            Run last = Runs.Count > 0 ? Runs[Runs.Count - 1] : null;
            Font font = MakeFont(state);
            Color fore = ColorAt(state.Fore), back = ColorAt(state.Back);
            if (last != null && last.Start + last.Length == Text.Length && last.Font.Equals(font) && last.Color == fore && last.BackColor == back)
                last.Length += s.Length;
            else
                Runs.Add(new Run { Start = Text.Length, Length = s.Length, Font = font, Color = fore, BackColor = back });
            Text.Append(s);
        }

        private readonly Dictionary<string, Font> _fonts = new Dictionary<string, Font>();

        private Font MakeFont(State state)
        {
            string name;
            if (!_fontNames.TryGetValue(state.Font, out name))
                name = "Times New Roman";
            FontStyle style = (state.Bold ? FontStyle.Bold : 0) | (state.Italic ? FontStyle.Italic : 0)
                | (state.Underline ? FontStyle.Underline : 0) | (state.Strikeout ? FontStyle.Strikeout : 0);
            string key = name + "|" + state.Size + "|" + style;
            Font font;
            if (!_fonts.TryGetValue(key, out font))
                _fonts[key] = font = new Font(name, state.Size / 2f, style);
            return font;
        }

        private Color ColorAt(int index)
        {
            return index > 0 && index < _colors.Count ? _colors[index] : Color.Empty;
        }
    }
}
