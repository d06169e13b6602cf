// Stand-in for the Janus WinForms suite (Janus.Windows.UI.CommandBars) in this project:
// commands shown as WinForms MenuStrip/ToolStrip/ContextMenuStrip items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.EditControls;

namespace Janus.Windows.UI.CommandBars
{
    public enum CommandType { Command, Check, ColorPopup, ComboBox, DropDownList, Separator }
    public enum CommandStyle { Default, Image, Text, ImageAndText }
    public enum CommandBarType { ToolBar, MenuBar }
    public enum DialogType { Toolbar, CreateNewToolbar, RenameToolbar, Keyboard }

    public class CommandEventArgs : EventArgs { }
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class CancelDialogEventArgs : CancelEventArgs
    {
        public DialogType DialogType { get; set; }
        public Form Dialog { get; set; }
    }
    public delegate void CancelDialogEventHandler(object sender, CancelDialogEventArgs e);

    /// <summary>
    /// Each of these customize forms is an empty WinForms Form in this stub, with none of the lists
    /// and buttons that the Janus customize dialogs hold.
    /// </summary>
    public class CustomizeForm : Form { }
    public class CustomizeKeyboardForm : Form { }
    public class NameToolBarForm : Form { }

    // A list of commands; keys may repeat, lookups take the first match.
    public class UICommandCollection : IEnumerable<UICommand>
    {
        private readonly List<UICommand> _list = new List<UICommand>();
        private readonly UICommandManager _manager;
        private readonly UICommand _owner;

        // manager: the commands become its masters; owner: the command whose children these are.
        internal UICommandCollection(UICommandManager manager, UICommand owner)
        {
            _manager = manager;
            _owner = owner;
        }

        internal int Count { get { return _list.Count; } }
        public UICommand this[string key] { get { return _list.FirstOrDefault(c => c.Key == key); } }

        public void AddRange(UICommand[] commands) { foreach (UICommand c in commands) Add(c); }

        public void Add(UICommand command)
        {
            _list.Add(command);
            if (_manager != null) command.Manager = _manager;
            if (_owner != null) _owner.Changed();
        }

        public UICommand AddSeparator()
        {
            UICommand separator = new UICommand("Separator");
            separator.CommandType = CommandType.Separator;
            Add(separator);
            return separator;
        }

        public bool Contains(string key) { return this[key] != null; }
        public void Remove(UICommand command)
        {
            _list.Remove(command);
            if (_owner != null) _owner.Changed();
        }

        public IEnumerator<UICommand> GetEnumerator() { return _list.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // A command. Entries on bars and menus are their own UICommand objects and take text, type, state,
    // children and shortcut from the manager's command with the same Key (the master).
    public class UICommand
    {
        private string _text;
        private InheritableBoolean _checked, _enabled, _visible;
        private object _controlValue;
        private UIComboBox _comboBox;
        private UIFontPicker _fontPicker;
        private UIColorPicker _colorPicker;

        public UICommand(string key)
        {
            Key = key;
            Commands = new UICommandCollection(null, this);
        }

        internal UICommandManager Manager { get; set; }

        public string Key { get; set; }
        public string Name { get; set; }
        public string Text { get { return _text; } set { _text = value; Changed(); } }
        public string ToolTipText { get; set; }
        public string CategoryName { get; set; }
        public CommandType CommandType { get; set; }
        public CommandStyle CommandStyle { get; set; }
        public Icon Icon { get; set; }
        public Image Image { get; set; }
        public Color ImageReplaceableColor { get; set; }
        public Shortcut Shortcut { get; set; }
        public int ControlWidth { get; set; }
        public InheritableBoolean IsEditableControl { get; set; }
        public UICommandCollection Commands { get; private set; }
        public event CommandEventHandler Click;

        public InheritableBoolean Checked { get { return _checked; } set { _checked = value; Changed(); } }
        public bool IsChecked
        {
            get { return _checked == InheritableBoolean.True; }
            set { Checked = value ? InheritableBoolean.True : InheritableBoolean.False; }
        }
        public InheritableBoolean Enabled { get { return _enabled; } set { _enabled = value; Changed(); } }
        public InheritableBoolean Visible { get { return _visible; } set { _visible = value; Changed(); } }

        public object ControlValue
        {
            get
            {
                if (_comboBox != null) return _comboBox.SelectedValue;
                if (_fontPicker != null) return _fontPicker.SelectedValue;
                if (_colorPicker != null) return _colorPicker.SelectedColor;
                return _controlValue;
            }
            set
            {
                _controlValue = value;
                if (_comboBox != null) _comboBox.SelectedValue = value;
                else if (_fontPicker != null) _fontPicker.SelectedValue = value;
                else if (_colorPicker != null) _colorPicker.SelectedColor = (Color)value;
                Changed();
            }
        }

        public UIComboBox GetUIComboBox()
        {
            if (_comboBox == null) _comboBox = new UIComboBox { Width = ControlWidth > 0 ? ControlWidth : 60 };
            return _comboBox;
        }

        public UIFontPicker GetUIFontPicker()
        {
            if (_fontPicker == null) _fontPicker = new UIFontPicker { Width = ControlWidth > 0 ? ControlWidth : 130 };
            return _fontPicker;
        }

        public UIColorPicker GetUIColorPicker()
        {
            if (_colorPicker == null) _colorPicker = new UIColorPicker(this);
            return _colorPicker;
        }

        internal UICommand Master
        {
            get
            {
                UICommand master = Manager == null ? null : Manager.Commands[Key];
                return master ?? this;
            }
        }

        internal string DisplayText { get { return _text ?? Master._text ?? Key; } }
        internal bool IsShown { get { return _visible != InheritableBoolean.False && Master._visible != InheritableBoolean.False; } }
        internal bool IsEnabled { get { return _enabled != InheritableBoolean.False && Master._enabled != InheritableBoolean.False; } }

        internal Image DisplayImage
        {
            get
            {
                UICommand m = Master;
                if (Icon != null) return Icon.ToBitmap();
                if (Image != null) return Image;
                if (m.Icon != null) return m.Icon.ToBitmap();
                return m.Image;
            }
        }

        // What a user click on this entry does: toggle a check command, then Click on the master and on the entry.
        internal void Execute()
        {
            UICommand master = Master;
            if (!IsShown || !IsEnabled) return;
            if (master.CommandType == CommandType.Check)
                master.Checked = master._checked == InheritableBoolean.True ? InheritableBoolean.False : InheritableBoolean.True;
            if (master.Click != null) master.Click(master, new CommandEventArgs());
            if (master != this && Click != null) Click(this, new CommandEventArgs());
        }

        internal void Changed()
        {
            if (Manager != null) Manager.RefreshItems();
        }
    }

    public class UICommandBarCollection : IEnumerable<UICommandBar>
    {
        private readonly List<UICommandBar> _list = new List<UICommandBar>();
        public UICommandBar this[string key] { get { return _list.FirstOrDefault(b => b.Key == key); } }
        public void AddRange(UICommandBar[] bars) { _list.AddRange(bars); }
        public IEnumerator<UICommandBar> GetEnumerator() { return _list.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UIContextMenuCollection : IEnumerable<UIContextMenu>
    {
        private readonly List<UIContextMenu> _list = new List<UIContextMenu>();
        public void AddRange(UIContextMenu[] menus) { _list.AddRange(menus); }
        public IEnumerator<UIContextMenu> GetEnumerator() { return _list.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UICommandManager : Component, ISupportInitialize, IMessageFilter
    {
        private Control _containerControl;
        private bool _filtering;

        public UICommandManager(IContainer container)
        {
            if (container != null) container.Add(this);
            Commands = new UICommandCollection(this, null);
            CommandBars = new UICommandBarCollection();
            ContextMenus = new UIContextMenuCollection();
            CommandBarsFormatStyle = new UIFormatStyle();
        }

        /// <summary>
        /// AllowCustomize is only stored. This stub offers no customizing and never raises
        /// ShowingCustomizeDialog, whereas Janus raises that event before it shows its customize
        /// dialog.
        /// </summary>
        public InheritableBoolean AllowCustomize { get; set; }
        public UIRebar BottomRebar { get; set; }
        public UIRebar LeftRebar { get; set; }
        public UIRebar RightRebar { get; set; }
        public UIRebar TopRebar { get; set; }
        /// <summary>
        /// This data is stored and never read in this stub, while Janus takes its built-in texts
        /// from it.
        /// </summary>
        public string BuiltInTextsData { get; set; }
        public UICommandBarCollection CommandBars { get; private set; }
        public UIFormatStyle CommandBarsFormatStyle { get; private set; }
        public UICommandCollection Commands { get; private set; }
        public UIContextMenuCollection ContextMenus { get; private set; }
        public Guid Id { get; set; }
        public event CancelDialogEventHandler ShowingCustomizeDialog;

        // The control whose keystrokes trigger the commands' shortcuts.
        public Control ContainerControl
        {
            get { return _containerControl; }
            set
            {
                _containerControl = value;
                if (!_filtering) { Application.AddMessageFilter(this); _filtering = true; }
            }
        }

        public void SetContextMenu(Control control, UIContextMenu menu)
        {
            if (menu.CommandManager == null) menu.CommandManager = this;
            control.ContextMenuStrip = menu.Strip;
        }

        public void BeginInit() { }
        public void EndInit() { }

        // Repaints every built entry after a command's state changed.
        internal void RefreshItems()
        {
            foreach (UICommandBar bar in CommandBars) bar.RefreshItems();
            foreach (UIContextMenu menu in ContextMenus) menu.RefreshItems();
        }

        public bool PreFilterMessage(ref Message m)
        {
            const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
            if ((m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) || _containerControl == null) return false;
            Control target = Control.FromHandle(m.HWnd);
            if (target == null || (target != _containerControl && !_containerControl.Contains(target))) return false;
            Keys keys = ((Keys)(int)(long)m.WParam & Keys.KeyCode) | Control.ModifierKeys;
            UICommand command = Commands.FirstOrDefault(c => c.Shortcut != Shortcut.None && (Keys)c.Shortcut == keys);
            if (command == null || !command.IsShown || !command.IsEnabled) return false;
            command.Execute();
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (_filtering) { Application.RemoveMessageFilter(this); _filtering = false; }
            base.Dispose(disposing);
        }
    }

    // A menu bar or toolbar: a control holding a real MenuStrip or ToolStrip built from Commands.
    public class UICommandBar : Control, ISupportInitialize
    {
        private ToolStrip _strip;
        private InheritableBoolean _showAddRemoveButton;
        private bool _shown = true;

        public UICommandBar()
        {
            Commands = new UICommandCollection(null, null);
            FormatStyle = new UIFormatStyle();
        }

        public InheritableBoolean AllowCustomize { get; set; }
        public InheritableBoolean AllowMerge { get; set; }
        public CommandBarType CommandBarType { get; set; }
        public UICommandManager CommandManager { get; set; }
        public UICommandCollection Commands { get; private set; }
        public bool FullRow { get; set; }
        public string Key { get; set; }
        public int RowIndex { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public InheritableBoolean Wrappable { get; set; }
        /// <summary>
        /// ShowCustomizeButton, AllowMerge and VisualStyle are only stored here, so no customize
        /// button is drawn at the end of the bar, unlike Janus, which adds one when
        /// ShowCustomizeButton is True.
        /// </summary>
        public InheritableBoolean ShowCustomizeButton { get; set; }
        public UIFormatStyle FormatStyle { get; private set; }

        // True adds a drop-down listing the bar's buttons, to show or hide each one.
        public InheritableBoolean ShowAddRemoveButton
        {
            get { return _showAddRemoveButton; }
            set { _showAddRemoveButton = value; if (_strip != null) Build(); }
        }

        internal bool Shown { get { return _shown; } }
        internal ToolStrip Strip { get { return _strip; } }

        protected override void SetVisibleCore(bool value)
        {
            _shown = value;
            base.SetVisibleCore(value);
            if (Parent != null) Parent.PerformLayout();
        }

        public void BeginInit() { }
        public void EndInit() { Build(); }

        internal int PreferredHeight(int width)
        {
            return _strip == null ? Height : _strip.GetPreferredSize(new Size(width, 0)).Height;
        }

        private void Build()
        {
            if (_strip == null)
            {
                _strip = CommandBarType == CommandBarType.MenuBar ? new MenuStrip() : new ToolStrip();
                _strip.Dock = DockStyle.Fill;
                _strip.GripStyle = ToolStripGripStyle.Hidden;
                if (Wrappable == InheritableBoolean.True) _strip.LayoutStyle = ToolStripLayoutStyle.Flow;
                Controls.Add(_strip);
            }
            _strip.Items.Clear();
            bool menu = CommandBarType == CommandBarType.MenuBar;
            foreach (UICommand entry in Commands)
                _strip.Items.Add(CommandItems.Create(entry, CommandManager, menu));
            if (_showAddRemoveButton == InheritableBoolean.True && !menu)
                _strip.Items.Add(AddRemoveButton());
            if (Parent != null) Parent.PerformLayout();
        }

        private ToolStripDropDownButton AddRemoveButton()
        {
            ToolStripDropDownButton button = new ToolStripDropDownButton("Dodaj lub usuń przyciski");
            button.DisplayStyle = ToolStripItemDisplayStyle.None;
            button.AutoSize = false;
            button.Width = 14;
            button.DropDownItems.Add("-");
            button.DropDownOpening += delegate
            {
                button.DropDownItems.Clear();
                foreach (UICommand entry in Commands)
                {
                    if (entry.CommandType == CommandType.Separator) continue;
                    UICommand e = entry;
                    ToolStripMenuItem item = new ToolStripMenuItem(e.DisplayText);
                    item.Checked = e.Visible != InheritableBoolean.False;
                    item.Click += delegate
                    {
                        e.Visible = e.Visible == InheritableBoolean.False ? InheritableBoolean.True : InheritableBoolean.False;
                    };
                    button.DropDownItems.Add(item);
                }
            };
            return button;
        }

        internal void RefreshItems()
        {
            if (_strip != null) CommandItems.Refresh(_strip.Items);
            if (Parent != null) Parent.PerformLayout();
        }
    }

    // A rebar stacks its visible bars by RowIndex and takes their height.
    public class UIRebar : Panel, ISupportInitialize
    {
        public UIRebar() { CommandBars = new UICommandBarCollection(); }

        public UICommandManager CommandManager { get; set; }
        public UICommandBarCollection CommandBars { get; private set; }

        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }

        /// <summary>
        /// Every shown bar gets its own row at the rebar's full width, and side rebars are stacked
        /// the same way. Janus places bars with the same RowIndex side by side and lays out Left
        /// and Right rebars as columns.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            int y = 0;
            foreach (UICommandBar bar in Controls.OfType<UICommandBar>().OrderBy(b => b.RowIndex))
            {
                if (!bar.Shown) continue;
                int height = bar.PreferredHeight(Width);
                bar.SetBounds(0, y, Width, height);
                y += height;
            }
            if (Controls.Count > 0 && Height != y) Height = y;
        }
    }

    // A context menu: its items are built from Commands each time it opens (after the control's MouseDown).
    public class UIContextMenu : Component, ISupportInitialize
    {
        private readonly ContextMenuStrip _strip = new ContextMenuStrip();

        public UIContextMenu()
        {
            Commands = new UICommandCollection(null, null);
            _strip.Opening += delegate (object sender, CancelEventArgs e)
            {
                _strip.Items.Clear();
                foreach (UICommand entry in Commands)
                    _strip.Items.Add(CommandItems.Create(entry, CommandManager, true));
                _strip.PerformLayout();
                e.Cancel = _strip.Items.Count == 0;
            };
        }

        public UICommandManager CommandManager { get; set; }
        public UICommandCollection Commands { get; private set; }
        public string Key { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        internal ContextMenuStrip Strip { get { return _strip; } }

        internal void RefreshItems() { CommandItems.Refresh(_strip.Items); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _strip.Dispose();
            base.Dispose(disposing);
        }
    }

    // Builds and repaints the WinForms items that show command entries (item.Tag is the entry).
    internal static class CommandItems
    {
        internal static ToolStripItem Create(UICommand entry, UICommandManager manager, bool menu)
        {
            if (entry.Manager == null) entry.Manager = manager;
            if (entry.CommandType == CommandType.Separator)
                return new ToolStripSeparator { Tag = entry };
            UICommand master = entry.Master;
            ToolStripItem item;
            switch (master.CommandType)
            {
                case CommandType.ComboBox:
                    item = Host(master.GetUIComboBox());
                    break;
                case CommandType.DropDownList:
                    item = Host(master.GetUIFontPicker());
                    break;
                case CommandType.ColorPopup:
                    item = ColorButton(entry, master);
                    break;
                default:
                    if (master.Commands.Count > 0)
                        item = menu ? (ToolStripItem)SubMenu(entry, master) : SplitButton(entry, master);
                    else
                    {
                        item = menu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
                        item.Click += delegate { entry.Execute(); };
                    }
                    break;
            }
            item.Tag = entry;
            item.ToolTipText = entry.ToolTipText ?? master.ToolTipText ?? entry.DisplayText.Replace("&", "");
            Image image = entry.DisplayImage;
            if (image != null && !(item is ToolStripControlHost))
            {
                item.Image = image;
                if (!menu && (entry.CommandStyle == CommandStyle.Image || master.CommandStyle == CommandStyle.Image))
                    item.DisplayStyle = ToolStripItemDisplayStyle.Image;
            }
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null && master.Shortcut != Shortcut.None)
            {
                menuItem.ShortcutKeys = (Keys)master.Shortcut;
            }
            Update(item);
            return item;
        }

        private static ToolStripMenuItem SubMenu(UICommand entry, UICommand master)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            Fill(item, master);
            item.DropDownOpening += delegate { Fill(item, master); };
            return item;
        }

        private static ToolStripSplitButton SplitButton(UICommand entry, UICommand master)
        {
            ToolStripSplitButton item = NewSplitButton();
            Fill(item, master);
            item.DropDownOpening += delegate { Fill(item, master); };
            item.ButtonClick += delegate { entry.Execute(); };
            return item;
        }

        private static void Fill(ToolStripDropDownItem item, UICommand master)
        {
            item.DropDownItems.Clear();
            foreach (UICommand child in master.Commands)
                item.DropDownItems.Add(Create(child, master.Manager, true));
            item.DropDown.PerformLayout();
        }

        private static ToolStripSplitButton ColorButton(UICommand entry, UICommand master)
        {
            ToolStripSplitButton item = NewSplitButton();
            item.DropDown = new ToolStripDropDown();
            item.DropDown.Items.Add(Host(master.GetUIColorPicker()));
            item.ButtonClick += delegate { entry.Execute(); };
            return item;
        }

        // Mono finds a split button's arrow only in the first row of a wrapped bar (it takes the arrow's top as 0),
        // so a click that ends on the arrow in a lower row opens the drop-down too.
        private static ToolStripSplitButton NewSplitButton()
        {
            ToolStripSplitButton item = new ToolStripSplitButton();
            item.MouseUp += delegate (object sender, MouseEventArgs e)
            {
                Rectangle arrow = item.DropDownButtonBounds;
                if (e.X >= arrow.Left && e.X < arrow.Right && !arrow.Contains(e.Location) && !item.DropDown.Visible) item.ShowDropDown();
            };
            return item;
        }

        // A host for a command's box or picker. Mono's host disposes its control even from its finalizer, and
        // hosts are dropped undisposed (a rebuild hosts the same control anew), so no host is ever finalized.
        private static ToolStripControlHost Host(Control control)
        {
            ToolStripControlHost host = new ToolStripControlHost(control);
            GC.SuppressFinalize(host);
            return host;
        }

        internal static void Refresh(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                UICommand entry = item.Tag as UICommand;
                if (entry == null) continue;
                Update(item);
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                UICommand master = entry.Master;
                if (dropDown == null || master.CommandType == CommandType.ColorPopup) continue;
                // Children added or removed at run time (plug-ins) rebuild the drop-down.
                if (dropDown.DropDownItems.Cast<ToolStripItem>().Select(i => i.Tag as UICommand).SequenceEqual(master.Commands))
                    Refresh(dropDown.DropDownItems);
                else
                    Fill(dropDown, master);
            }
        }

        private static void Update(ToolStripItem item)
        {
            UICommand entry = (UICommand)item.Tag;
            UICommand master = entry.Master;
            // Visible, not Available: Mono's Available lays the strip out again only for an item it has placed.
            item.Visible = entry.IsShown;
            if (entry.CommandType == CommandType.Separator) return;
            item.Enabled = entry.IsEnabled;
            if (!(item is ToolStripControlHost)) item.Text = entry.DisplayText;
            bool isChecked = master.CommandType == CommandType.Check && master.Checked == InheritableBoolean.True;
            if (item is ToolStripMenuItem) ((ToolStripMenuItem)item).Checked = isChecked;
            if (item is ToolStripButton) ((ToolStripButton)item).Checked = isChecked;
            if (master.CommandType == CommandType.ColorPopup && master.ControlValue is Color && entry.DisplayImage == null)
            {
                Bitmap swatch = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(swatch))
                using (SolidBrush brush = new SolidBrush((Color)master.ControlValue))
                    g.FillRectangle(brush, 0, 10, 16, 6);
                Image old = item.Image;
                item.Image = swatch;
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                if (old != null) old.Dispose();
            }
        }
    }
}
