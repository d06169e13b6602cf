// Stand-in for TX Text Control in this project: the text control, a RichTextBox with the TX
// members the editor calls (selection object, caret events, page settings, save and load, undo
// and redo).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TXTextControl
{
    public partial class TextControl : RichTextBox
    {
        private PageSize _pageSize = new PageSize();
        private PageMargins _pageMargins = new PageMargins();
        private InsertionMode _insertionMode = InsertionMode.Insert;
        private EditMode _editMode = EditMode.Edit;
        private ViewMode _viewMode = ViewMode.PageView;
        private RulerBar _rulerBar;
        private StatusBar _statusBar;
        internal int Quiet;
        private bool _positionPending;
        private readonly Stack<Snapshot> _undo = new Stack<Snapshot>(), _redo = new Stack<Snapshot>();
        private bool _typing, _stepTaken, _restoring;

        /// <summary>Borders of paragraphs, by paragraph number.</summary>
        internal Dictionary<int, ParagraphFrame> Frames = new Dictionary<int, ParagraphFrame>();

        /// <summary>Justified paragraphs, by paragraph number: RichTextBox knows no justified text
        /// and shows them left aligned.</summary>
        internal HashSet<int> Justified = new HashSet<int>();

        public TextControl()
        {
            AcceptsTab = true;
            DetectUrls = false;
            WordWrap = true;
        }

        /// <summary>Called on the RTF Save produces, before it is returned or written.</summary>
        partial void OnSavingRtf(ref string rtf);

        /// <summary>Called on incoming RTF before it goes into the control.</summary>
        partial void OnLoadingRtf(ref string rtf);

        public event EventHandler InputPositionChanged;

        protected virtual void OnInputPositionChanged(EventArgs e)
        {
            if (_statusBar != null)
            {
                int line = GetLineFromCharIndex(SelectionStart);
                int column = SelectionStart - GetFirstCharIndexFromLine(line);
                int page = Text.Substring(0, SelectionStart).Split('\f').Length;
                _statusBar.ShowPosition(line + 1, column + 1, page);
            }
            if (InputPositionChanged != null)
                InputPositionChanged(this, e);
        }

        /// <summary>InputPositionChanged is raised once the RichTextBox has finished the edit that moved
        /// the caret (Mono's RichTextBox cannot tell the selection's font halfway through Enter).</summary>
        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (Quiet == 0 && !_positionPending && IsHandleCreated)
            {
                _positionPending = true;
                BeginInvoke((MethodInvoker)delegate
                {
                    _positionPending = false;
                    if (!IsDisposed)
                        OnInputPositionChanged(EventArgs.Empty);
                });
            }
        }

        public Selection Selection
        {
            get { return new Selection(this); }
            set { value.ApplyTo(this); }
        }

        public InputPosition InputPosition
        {
            get { return new InputPosition(GetPositionFromCharIndex(SelectionStart), SelectionStart); }
            set { Select(GetCharIndexFromPosition(value.Location), 0); }
        }

        /// <summary>In 1/100 inch.</summary>
        public PageSize PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; ApplyViewMode(); }
        }

        /// <summary>In 1/100 inch.</summary>
        public PageMargins PageMargins
        {
            get { return _pageMargins; }
            set { _pageMargins = value; ApplyViewMode(); }
        }

        public void ResetContents()
        {
            ClearContents();
            ClearUndo();
        }

        /// <summary>Empties the text and the paragraph data kept beside it.</summary>
        private void ClearContents()
        {
            // Mono's RichTextBox fails to paint when it is cleared with a selection.
            Select(0, 0);
            Clear();
            Frames.Clear();
            Justified.Clear();
        }

        /// <summary>A new or loaded document has nothing to undo.</summary>
        private new void ClearUndo()
        {
            base.ClearUndo();
            _undo.Clear();
            _redo.Clear();
        }

        public void ResetPageSize()
        {
            PageSize = new PageSize();
        }

        public void ResetPageMargins()
        {
            PageMargins = new PageMargins();
        }

        /// <summary>Overtype replaces the character after the caret while typing.</summary>
        public InsertionMode InsertionMode
        {
            get { return _insertionMode; }
            set { _insertionMode = value; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (_insertionMode == InsertionMode.OverType && !char.IsControl(e.KeyChar)
                && SelectionLength == 0 && SelectionStart < TextLength && Text[SelectionStart] != '\n')
                SelectionLength = 1;
            if (!char.IsControl(e.KeyChar) || "\r\b\t".IndexOf(e.KeyChar) >= 0)
                Typed(e.KeyChar == '\r');
            base.OnKeyPress(e);
        }

        /// <summary>Delete goes on a run of typing; moving the caret ends it.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode >= Keys.PageUp && e.KeyCode <= Keys.Down)
                _typing = false;
            else if (e.KeyCode == Keys.Delete)
                Typed(false);
            base.OnKeyDown(e);
        }

        /// <summary>A key that changes the text: the first of a run of typing takes a step, and Enter
        /// starts a new run.</summary>
        private void Typed(bool newRun)
        {
            if (ReadOnly)
                return;
            if (!_typing || newRun)
                Step();
            _typing = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _typing = false;
            base.OnMouseDown(e);
        }

        /// <summary>In characters of Text: Mono's own count takes each line end in the selection twice.</summary>
        public new int SelectionLength
        {
            get { return base.SelectedText.Length; }
            set { base.SelectionLength = value; }
        }

        /// <summary>Mono's own SelectAll leaves a selection whose font reads as the control's.</summary>
        public new void SelectAll()
        {
            Select(0, TextLength);
        }

        public override string SelectedText
        {
            get { return base.SelectedText; }
            set { Step(); base.SelectedText = value; }
        }

        #region undo and redo

        /// <summary>Keeps the document as it is before a change, for Undo. The changes made in one go
        /// (one command, key or dialog) make one step; typing makes one step until Enter is pressed,
        /// the caret is moved or another step is taken.</summary>
        internal void Step()
        {
            if (_restoring || _stepTaken)
                return;
            _undo.Push(new Snapshot(this));
            _redo.Clear();
            _typing = false;
            if (IsHandleCreated)
            {
                _stepTaken = true;
                BeginInvoke((MethodInvoker)delegate { _stepTaken = false; });
            }
        }

        /// <summary>Takes back the last step.</summary>
        public new void Undo()
        {
            Restore(_undo, _redo);
        }

        /// <summary>Brings back the last step taken back.</summary>
        public new void Redo()
        {
            Restore(_redo, _undo);
        }

        private void Restore(Stack<Snapshot> from, Stack<Snapshot> to)
        {
            if (from.Count == 0)
                return;
            to.Push(new Snapshot(this));
            _restoring = true;
            try
            {
                from.Pop().Restore(this);
            }
            finally
            {
                _restoring = false;
                _typing = false;
            }
        }

        /// <summary>The document at one time: its RTF (which holds the tables, headers and footers as
        /// marker text, the borders, alignments and colours), the tab stops and the selection.</summary>
        private class Snapshot
        {
            private readonly string _rtf;
            private readonly Dictionary<int, int[]> _tabStops;
            private readonly int _start, _length;

            public Snapshot(TextControl control)
            {
                _rtf = RtfWriter.Write(control, control._pageSize, control._pageMargins);
                _tabStops = new Dictionary<int, int[]>(control.TabStops);
                _start = control.SelectionStart;
                _length = control.SelectionLength;
            }

            public void Restore(TextControl control)
            {
                RtfReader reader = new RtfReader(_rtf);
                reader.Read();
                control.ClearContents();
                control.Insert(reader);
                control.TabStops.Clear();
                foreach (KeyValuePair<int, int[]> stops in _tabStops)
                    control.TabStops.Add(stops.Key, stops.Value);
                control.Select(_start, _length);
            }
        }

        #endregion

        public EditMode EditMode
        {
            get { return _editMode; }
            set { _editMode = value; ReadOnly = value == EditMode.ReadOnly; }
        }

        /// <summary>Draft wraps the text at the window; the page views wrap it at the page width.</summary>
        public ViewMode ViewMode
        {
            get { return _viewMode; }
            set { _viewMode = value; ApplyViewMode(); }
        }

        private const int ScreenDpi = 96;

        private void ApplyViewMode()
        {
            int width = (int)((_pageSize.Width - _pageMargins.Left - _pageMargins.Right) * ScreenDpi / 100);
            RightMargin = _viewMode == ViewMode.Draft ? 0 : Math.Max(width, 1);
            if (_rulerBar != null)
            {
                _rulerBar.Origin = Left;
                _rulerBar.Invalidate();
            }
        }

        /// <summary>In percent.</summary>
        public new int ZoomFactor
        {
            get { return (int)Math.Round(base.ZoomFactor * 100); }
            set { base.ZoomFactor = value / 100f; ApplyViewMode(); }
        }

        /// <summary>Kept; RichTextBox draws no paragraph or tab marks.</summary>
        public bool ControlChars { get; set; }

        public RulerBar RulerBar
        {
            get { return _rulerBar; }
            set { _rulerBar = value; ApplyViewMode(); }
        }

        public StatusBar StatusBar
        {
            get { return _statusBar; }
            set { _statusBar = value; OnInputPositionChanged(EventArgs.Empty); }
        }

        #region selection helpers used by Selection, ParagraphFormat and ListFormat

        internal Font SelectionFontOrDefault
        {
            get { return SelectionFont ?? Font; }
        }

        internal bool SelectionStyle(FontStyle style)
        {
            return (SelectionFontOrDefault.Style & style) != 0;
        }

        internal void SetSelectionStyle(FontStyle style, bool on)
        {
            EachRun(f => new Font(f, on ? f.Style | style : f.Style & ~style));
        }

        /// <summary>A null name or a size of 0 keeps what each run has.</summary>
        internal void SetSelectionFont(string name, float size)
        {
            EachRun(f => new Font(name ?? f.FontFamily.Name, size > 0 ? size : f.SizeInPoints, f.Style));
        }

        /// <summary>Changes the font of each run of equal fonts in the selection, so that mixed text
        /// keeps what is not changed.</summary>
        private void EachRun(Func<Font, Font> change)
        {
            int start = SelectionStart, length = SelectionLength;
            Step();
            if (length == 0)
            {
                SelectionFont = change(SelectionFontOrDefault);
                return;
            }
            string text = Text;
            List<KeyValuePair<int, Font>> runs = new List<KeyValuePair<int, Font>>();
            Quiet++;
            try
            {
                Font last = null;
                for (int i = start; i < start + length; i++)
                {
                    Select(i, 1);
                    Font f = SelectionFontOrDefault;
                    if (!f.Equals(last))
                        runs.Add(new KeyValuePair<int, Font>(i, f));
                    last = f;
                }
                for (int r = 0; r < runs.Count; r++)
                {
                    int runEnd = r + 1 < runs.Count ? runs[r + 1].Key : start + length;
                    Font font = change(runs[r].Value);
                    FormatLines(text, runs[r].Key, runEnd - runs[r].Key, () => SelectionFont = font);
                }
                Select(start, length);
            }
            finally
            {
                Quiet--;
            }
        }

        internal void SetSelectionColor(Color color, bool back)
        {
            int start = SelectionStart, length = SelectionLength;
            Step();
            Quiet++;
            try
            {
                FormatLines(Text, start, length, () =>
                {
                    if (back) SelectionBackColor = color; else SelectionColor = color;
                });
                Select(start, length);
            }
            finally
            {
                Quiet--;
            }
        }

        private const BindingFlags Inner = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        private static object Member(object o, string name)
        {
            return o.GetType().GetField(name, Inner).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Inner).Invoke(o, args);
        }

        /// <summary>Mono's RichTextBox only keeps the SelectionBackColor set: it neither colours the
        /// text nor tells the text's colour. Its document keeps (and draws) a background for each run
        /// of text, so the selection's is set and read there: none for a mixed selection, the
        /// control's for text without one. The control's colour is set as none: Mono draws selected
        /// text with a background in the selection's text colour on that background.</summary>
        internal new Color SelectionBackColor
        {
            get
            {
                object document = typeof(TextBoxBase).GetField("document", Inner).GetValue(this);
                object start = Member(document, "selection_start"), end = Member(document, "selection_end");
                bool range = SelectionLength > 0;
                object tag = Call(Member(start, "line"), "FindTag", (int)Member(start, "pos") + (range ? 1 : 0));
                object last = range ? Call(Member(end, "line"), "FindTag", (int)Member(end, "pos")) : tag;
                Color color = (Color)Member(tag, "back_color");
                while (tag != last)
                    if ((Color)Member(tag = Call(document, "NextTag", tag), "back_color") != color)
                        return Color.Empty;
                return color.IsEmpty ? BackColor : color;
            }
            set
            {
                object document = typeof(TextBoxBase).GetField("document", Inner).GetValue(this);
                object start = Member(document, "selection_start"), end = Member(document, "selection_end");
                MethodInfo format = document.GetType().GetMethod("FormatText", Inner);
                format.Invoke(document, new object[] { Member(start, "line"), (int)Member(start, "pos") + 1, Member(end, "line"), (int)Member(end, "pos") + 1,
                    null, Color.Empty, value.ToArgb() == BackColor.ToArgb() ? Color.Empty : value, Enum.Parse(format.GetParameters()[7].ParameterType, "BackColor") });
                Select(SelectionStart, SelectionLength);
            }
        }

        /// <summary>Selects each line's part of the range in turn and formats it: Mono's RichTextBox
        /// fails on a formatted range that holds a line end.</summary>
        internal void FormatLines(string text, int start, int length, Action format)
        {
            int end = start + length;
            if (length == 0)
            {
                Select(start, 0);
                format();
            }
            while (start < end)
            {
                int lineEnd = text.IndexOf('\n', start, end - start);
                int stop = lineEnd < 0 ? end : lineEnd;
                if (stop > start)
                {
                    Select(start, stop - start);
                    format();
                }
                start = stop + 1;
            }
        }

        /// <summary>Number of the paragraph that holds the character at index.</summary>
        internal int ParagraphAt(int index)
        {
            string text = Text;
            int n = 0;
            for (int i = 0; i < index && i < text.Length; i++)
                if (text[i] == '\n')
                    n++;
            return n;
        }

        internal ParagraphFrame CurrentFrame
        {
            get
            {
                int paragraph = ParagraphAt(SelectionStart);
                ParagraphFrame frame;
                if (!Frames.TryGetValue(paragraph, out frame))
                    Frames[paragraph] = frame = new ParagraphFrame();
                return frame;
            }
        }

        internal HorizontalAlignment ParagraphAlignment
        {
            get
            {
                if (Justified.Contains(ParagraphAt(SelectionStart)))
                    return HorizontalAlignment.Justify;
                switch (SelectionAlignment)
                {
                    case System.Windows.Forms.HorizontalAlignment.Center: return HorizontalAlignment.Center;
                    case System.Windows.Forms.HorizontalAlignment.Right: return HorizontalAlignment.Right;
                    default: return HorizontalAlignment.Left;
                }
            }
            set
            {
                Step();
                for (int p = ParagraphAt(SelectionStart), last = ParagraphAt(SelectionStart + SelectionLength); p <= last; p++)
                    if (value == HorizontalAlignment.Justify) Justified.Add(p); else Justified.Remove(p);
                switch (value)
                {
                    case HorizontalAlignment.Center: SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Center; break;
                    case HorizontalAlignment.Right: SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Right; break;
                    default: SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left; break;
                }
            }
        }

        private static readonly System.Text.RegularExpressions.Regex ListMark =
            new System.Text.RegularExpressions.Regex(@"^(\u2022|\d+\.)\t");

        internal ListType ParagraphListType
        {
            get
            {
                string text = Text;
                int start = SelectionStart == 0 ? 0 : text.LastIndexOf('\n', SelectionStart - 1) + 1;
                System.Text.RegularExpressions.Match m = ListMark.Match(text.Substring(start));
                if (!m.Success)
                    return ListType.None;
                return m.Groups[1].Value == "\u2022" ? ListType.Bulleted : ListType.Numbered;
            }
            set
            {
                int start = SelectionStart, end = SelectionStart + SelectionLength;
                string text = Text;
                int first = start == 0 ? 0 : text.LastIndexOf('\n', start - 1) + 1;
                Quiet++;
                try
                {
                    int number = 1;
                    for (int p = first; p <= end && p <= TextLength; )
                    {
                        text = Text;
                        System.Text.RegularExpressions.Match m = ListMark.Match(text.Substring(p));
                        string mark = value == ListType.Bulleted ? "\u2022\t" : value == ListType.Numbered ? number++ + ".\t" : "";
                        Select(p, m.Success ? m.Length : 0);
                        SelectedText = mark;
                        end += mark.Length - (m.Success ? m.Length : 0);
                        int next = Text.IndexOf('\n', p);
                        if (next < 0)
                            break;
                        p = next + 1;
                    }
                    Select(first, Math.Max(end - first, 0));
                }
                finally
                {
                    Quiet--;
                }
                OnInputPositionChanged(EventArgs.Empty);
            }
        }

        #endregion
    }

    /// <summary>The border of one paragraph; distances and widths in twips.</summary>
    internal class ParagraphFrame
    {
        public Frame Frame;
        public FrameStyle Style;
        public int Distance;
        public int LineWidth = 20;
    }
}
