// Stand-in for the Janus WinForms suite (Janus.Windows.EditControls) in this project:
// buttons, check boxes, combo boxes and pickers on the plain WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;

namespace Janus.Windows.EditControls
{
    public enum ComboStyle { Combo, DropDownList }
    public enum TextAlignment { Near, Center, Far }

    public class UIButton : Button, IButtonControl
    {
        public UIButton() { StateStyles = new UIStateStyles(); }

        // The form takes this result when the button is clicked; a Click handler may keep the form open
        // by setting the form's DialogResult back to None.
        public new DialogResult DialogResult { get; set; }

        // Mono closes a modal form as soon as its DialogResult is set, so Click runs while the form
        // is closing and a handler's DialogResult = None cancels the close.
        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            if (form == null || DialogResult == DialogResult.None)
            {
                base.OnClick(e);
                return;
            }
            bool clicked = false;
            FormClosingEventHandler closing = null;
            closing = delegate (object sender, FormClosingEventArgs args)
            {
                form.FormClosing -= closing;
                clicked = true;
                base.OnClick(e);
                args.Cancel = form.DialogResult == DialogResult.None;
            };
            form.FormClosing += closing;
            form.DialogResult = DialogResult;
            form.FormClosing -= closing;
            if (!clicked) base.OnClick(e);
        }
        /// <summary>
        /// Appearance, UseThemes, FlatBorderColor and StateStyles are stored but never used in
        /// painting, so the button looks like a plain WinForms Button rather than a Janus-styled
        /// one.
        /// </summary>
        public Janus.Windows.UI.Appearance Appearance { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public bool UseThemes { get; set; }
        public Color FlatBorderColor { get; set; }
        public UIStateStyles StateStyles { get; private set; }

        // Janus buttons show their text even when they are as low as the line (Mono's Button then draws none).
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ClientSize.Height < Font.Height + 8)
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.HidePrefix);
        }
    }

    public class UICheckBox : CheckBox
    {
        public UICheckBox() { FormatStyle = new UIFormatStyle(); }
        public bool ShowFocusRectangle { get; set; }
        /// <summary>
        /// TextAlignment and FormatStyle are only stored, so the check box keeps the plain WinForms
        /// layout, unlike Janus, which aligns and styles its text by them.
        /// </summary>
        public TextAlignment TextAlignment { get; set; }
        public bool UseThemes { get; set; }
        public UIFormatStyle FormatStyle { get; private set; }
    }

    public class UIRadioButton : RadioButton { }

    public class UIGroupBox : GroupBox, ISupportInitialize
    {
        /// <summary>
        /// VisualStyle is only stored, so the box is drawn as a plain GroupBox rather than in the
        /// Janus style.
        /// </summary>
        public Janus.Windows.UI.Dock.PanelVisualStyle VisualStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UIComboBoxItem
    {
        public UIComboBoxItem(string text, object value) { Text = text; Value = value; }
        public string Text { get; private set; }
        public object Value { get; private set; }
        public override string ToString() { return Text; }
    }

    public class UIComboBoxItemCollection
    {
        private readonly ComboBox.ObjectCollection _items;
        internal UIComboBoxItemCollection(ComboBox.ObjectCollection items) { _items = items; }

        public void Add(object value) { _items.Add(value as UIComboBoxItem ?? new UIComboBoxItem(value.ToString(), value)); }
        public void Add(string text, object value) { _items.Add(new UIComboBoxItem(text, value)); }

        // The item with this text; throws when there is none.
        public UIComboBoxItem this[string text]
        {
            get
            {
                UIComboBoxItem item = _items.OfType<UIComboBoxItem>().FirstOrDefault(i => i.Text == text);
                if (item == null) throw new ArgumentException("No item with the text " + text);
                return item;
            }
        }
    }

    // A combo box whose items carry a text and a value (or rows of a DataSource with ValueMember).
    public class UIComboBox : ComboBox
    {
        private object _assignedValue;
        private bool _assigning;

        public UIComboBox()
        {
            Items = new UIComboBoxItemCollection(base.Items);
            DropDownStyle = ComboBoxStyle.DropDown;
        }

        public new UIComboBoxItemCollection Items { get; private set; }
        /// <summary>
        /// VisualStyle is only stored, so this combo box is drawn as a plain ComboBox rather than
        /// in the Janus visual style.
        /// </summary>
        public VisualStyle VisualStyle { get; set; }
        public event EventHandler SelectedItemChanged;

        public ComboStyle ComboStyle
        {
            get { return DropDownStyle == ComboBoxStyle.DropDownList ? ComboStyle.DropDownList : ComboStyle.Combo; }
            set { DropDownStyle = value == ComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        // Selects the item with this value; with no such item the selection is cleared and the value is kept.
        public new object SelectedValue
        {
            get { return SelectedIndex >= 0 ? ValueOf(SelectedItem) : _assignedValue; }
            set
            {
                int index = -1;
                for (int i = 0; i < base.Items.Count && value != null; i++)
                    if (Equals(ValueOf(base.Items[i]), value)) { index = i; break; }
                _assigning = true;
                SelectedIndex = index;
                if (index < 0 && DropDownStyle != ComboBoxStyle.DropDownList) Text = "";
                _assigning = false;
                _assignedValue = value;
            }
        }

        private object ValueOf(object item)
        {
            UIComboBoxItem comboItem = item as UIComboBoxItem;
            if (comboItem != null) return comboItem.Value;
            return string.IsNullOrEmpty(ValueMember) ? item : FilterItemOnProperty(item, ValueMember);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!_assigning) _assignedValue = null;
            base.OnSelectedIndexChanged(e);
            if (SelectedItemChanged != null) SelectedItemChanged(this, e);
        }
    }

    // The installed font families; SelectedValue is the selected FontFamily.
    public class UIFontPicker : ComboBox
    {
        private readonly FontFamily[] _families = FontFamily.Families;

        public UIFontPicker()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            foreach (FontFamily family in _families) base.Items.Add(family.Name);
        }

        public new event EventHandler SelectedValueChanged;

        public new object SelectedValue
        {
            get { return SelectedIndex >= 0 ? _families[SelectedIndex] : null; }
            set
            {
                FontFamily family = value as FontFamily;
                int index = family == null ? -1 : Array.FindIndex(_families, f => f.Name == family.Name);
                SelectedIndex = index;
                if (index < 0 && family != null) Text = family.Name;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedValueChanged != null) SelectedValueChanged(this, e);
        }
    }

    // A colour palette with an "automatic" and a "more colours" button; a pick sets the owning command's value,
    // which sets the picker's colour.
    public class UIColorPicker : Control
    {
        private static readonly Color[] Palette =
        {
            Color.Black, Color.Brown, Color.Olive, Color.DarkGreen, Color.Teal, Color.Navy, Color.Indigo, Color.DimGray,
            Color.DarkRed, Color.OrangeRed, Color.Goldenrod, Color.Green, Color.DarkCyan, Color.Blue, Color.SlateBlue, Color.Gray,
            Color.Red, Color.Orange, Color.YellowGreen, Color.SeaGreen, Color.MediumTurquoise, Color.RoyalBlue, Color.Purple, Color.DarkGray,
            Color.Magenta, Color.Gold, Color.Yellow, Color.Lime, Color.Cyan, Color.DeepSkyBlue, Color.Plum, Color.Silver,
            Color.Pink, Color.Tan, Color.LightYellow, Color.LightGreen, Color.LightCyan, Color.LightSkyBlue, Color.Lavender, Color.White
        };
        private readonly UICommand _command;
        private readonly Button _automaticButton, _moreColorsButton;
        private Color _selectedColor;

        internal UIColorPicker(UICommand command)
        {
            _command = command;
            if (command.ControlValue is Color) _selectedColor = (Color)command.ControlValue;
            Size = new Size(8 * 20 + 4, 5 * 20 + 56);
            _automaticButton = new Button { Bounds = new Rectangle(2, 2, Width - 4, 24) };
            _automaticButton.Click += delegate { Pick(Color.Empty); };
            Controls.Add(_automaticButton);
            for (int i = 0; i < Palette.Length; i++)
            {
                Color color = Palette[i];
                Button swatch = new Button { Bounds = new Rectangle(2 + i % 8 * 20, 28 + i / 8 * 20, 18, 18), BackColor = color, FlatStyle = FlatStyle.Flat };
                swatch.Click += delegate { Pick(color); };
                Controls.Add(swatch);
            }
            _moreColorsButton = new Button { Bounds = new Rectangle(2, Height - 26, Width - 4, 24) };
            _moreColorsButton.Click += delegate
            {
                CloseDropDown();
                if (MoreColorsButtonClick != null) MoreColorsButtonClick(this, EventArgs.Empty);
            };
            Controls.Add(_moreColorsButton);
        }

        public event EventHandler SelectedColorChanged;
        public event EventHandler MoreColorsButtonClick;
        public string AutomaticButtonText { get { return _automaticButton.Text; } set { _automaticButton.Text = value; } }
        public string MoreColorsButtonText { get { return _moreColorsButton.Text; } set { _moreColorsButton.Text = value; } }

        // Setting the colour raises SelectedColorChanged.
        internal Color SelectedColor
        {
            get { return _selectedColor; }
            set
            {
                _selectedColor = value;
                if (SelectedColorChanged != null) SelectedColorChanged(this, EventArgs.Empty);
            }
        }

        private void Pick(Color color)
        {
            CloseDropDown();
            _command.ControlValue = color;
        }

        private void CloseDropDown()
        {
            ToolStripDropDown dropDown = Parent as ToolStripDropDown;
            if (dropDown != null) dropDown.Close();
        }
    }
}
