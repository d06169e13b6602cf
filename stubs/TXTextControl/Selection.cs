// Stand-in for TX Text Control in this project: the selection, paragraph and list formats. Made by
// the designer they only hold values; read from TextControl.Selection they act on the live
// selection of the RichTextBox underneath.
using System;
using System.Drawing;
using System.IO;

namespace TXTextControl
{
    public class Selection
    {
        private readonly TextControl _owner;
        private string _fontName, _text;
        private int _fontSize;
        private Color _foreColor = Color.Empty, _textBackColor = Color.Empty;
        private bool _bold, _italic, _strikeout;
        private FontUnderlineStyle _underline;
        private ListFormat _listFormat;
        private ParagraphFormat _paragraphFormat;

        public Selection() { }

        internal Selection(TextControl owner)
        {
            _owner = owner;
        }

        public string Text
        {
            get { return _owner == null ? _text : _owner.SelectedText; }
            set { if (_owner == null) _text = value; else _owner.SelectedText = value ?? ""; }
        }

        public int Length
        {
            get { return _owner == null ? 0 : _owner.SelectionLength; }
        }

        public bool Bold
        {
            get { return _owner == null ? _bold : _owner.SelectionStyle(FontStyle.Bold); }
            set { if (_owner == null) _bold = value; else _owner.SetSelectionStyle(FontStyle.Bold, value); }
        }

        public bool Italic
        {
            get { return _owner == null ? _italic : _owner.SelectionStyle(FontStyle.Italic); }
            set { if (_owner == null) _italic = value; else _owner.SetSelectionStyle(FontStyle.Italic, value); }
        }

        public bool Strikeout
        {
            get { return _owner == null ? _strikeout : _owner.SelectionStyle(FontStyle.Strikeout); }
            set { if (_owner == null) _strikeout = value; else _owner.SetSelectionStyle(FontStyle.Strikeout, value); }
        }

        /// <summary>
        /// On a live selection only Single and None are told apart: reading gives Single for any
        /// underline, and setting any style other than Single removes the underline. TX Text
        /// Control keeps its other underline styles.
        /// </summary>
        public FontUnderlineStyle Underline
        {
            get
            {
                if (_owner == null)
                    return _underline;
                return _owner.SelectionStyle(FontStyle.Underline) ? FontUnderlineStyle.Single : FontUnderlineStyle.None;
            }
            set
            {
                if (_owner == null) _underline = value;
                else _owner.SetSelectionStyle(FontStyle.Underline, value == FontUnderlineStyle.Single);
            }
        }

        public string FontName
        {
            get { return _owner == null ? _fontName : _owner.SelectionFontOrDefault.Name; }
            set { if (_owner == null) _fontName = value; else _owner.SetSelectionFont(value, 0); }
        }

        /// <summary>In twips (points x 20).</summary>
        public int FontSize
        {
            get { return _owner == null ? _fontSize : (int)Math.Round(_owner.SelectionFontOrDefault.SizeInPoints * 20); }
            set { if (_owner == null) _fontSize = value; else _owner.SetSelectionFont(null, value / 20f); }
        }

        public Color ForeColor
        {
            get { return _owner == null ? _foreColor : _owner.SelectionColor; }
            set { if (_owner == null) _foreColor = value; else _owner.SetSelectionColor(value, false); }
        }

        public Color TextBackColor
        {
            get { return _owner == null ? _textBackColor : _owner.SelectionBackColor; }
            set { if (_owner == null) _textBackColor = value; else _owner.SetSelectionColor(value, true); }
        }

        /// <summary>Only the designer sets it; the stand-in has no style sheets.</summary>
        public string FormattingStyle { get; set; }

        public ListFormat ListFormat
        {
            get { return _owner == null ? _listFormat : new ListFormat(_owner); }
            // Assigning a format to a live selection only stores the object, which the getter then
            // ignores, so nothing in the text changes. In TX Text Control the assigned format is
            // applied to the selection.
            set { _listFormat = value; }
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return _owner == null ? _paragraphFormat : new ParagraphFormat(_owner); }
            // As with ListFormat, assigning here on a live selection changes nothing in the text,
            // unlike TX Text Control.
            set { _paragraphFormat = value; }
        }

        /// <summary>Inserts the content of a file at the selection.</summary>
        public void Load(string fileName, StreamType type)
        {
            _owner.InsertDocument(File.ReadAllBytes(fileName), type);
        }

        /// <summary>Gives the values the designer stored to the live selection of a control.</summary>
        internal void ApplyTo(TextControl control)
        {
            Selection live = control.Selection;
            if (_fontName != null || _fontSize > 0)
                control.SetSelectionFont(_fontName, _fontSize / 20f);
            if (!_foreColor.IsEmpty)
                live.ForeColor = _foreColor;
            if (!_textBackColor.IsEmpty)
                live.TextBackColor = _textBackColor;
            if (!string.IsNullOrEmpty(_text))
                live.Text = _text;
        }
    }

    public class ParagraphFormat
    {
        private readonly TextControl _owner;

        public ParagraphFormat() { }

        internal ParagraphFormat(TextControl owner)
        {
            _owner = owner;
        }

        /// <summary>In twips; only the designer sets it.</summary>
        public int AbsoluteLineSpacing { get; set; }

        /// <summary>RichTextBox knows no justified text: Justify is kept by paragraph and shown left
        /// aligned.</summary>
        public HorizontalAlignment Alignment
        {
            get { return _owner.ParagraphAlignment; }
            set { _owner.ParagraphAlignment = value; }
        }

        public Frame Frame
        {
            get { return _owner.CurrentFrame.Frame; }
            set { _owner.Step(); _owner.CurrentFrame.Frame = value; }
        }

        public FrameStyle FrameStyle
        {
            get { return _owner.CurrentFrame.Style; }
            set { _owner.Step(); _owner.CurrentFrame.Style = value; }
        }

        /// <summary>In twips.</summary>
        public int FrameDistance
        {
            get { return _owner.CurrentFrame.Distance; }
            set { _owner.Step(); _owner.CurrentFrame.Distance = value; }
        }

        /// <summary>In twips.</summary>
        public int FrameLineWidth
        {
            get { return _owner.CurrentFrame.LineWidth; }
            set { _owner.Step(); _owner.CurrentFrame.LineWidth = value; }
        }
    }

    /// <summary>Lists are written into the text: a bullet or "N." and a tab start each listed
    /// paragraph.</summary>
    public class ListFormat
    {
        private readonly TextControl _owner;

        public ListFormat() { }

        internal ListFormat(TextControl owner)
        {
            _owner = owner;
        }

        /// <summary>Only the designer sets it.</summary>
        public char CharAfterNumber { get; set; }

        /// <summary>Only the designer sets it.</summary>
        public int HangingIndent { get; set; }

        public ListType Type
        {
            get { return _owner.ParagraphListType; }
            set { _owner.ParagraphListType = value; }
        }
    }
}
