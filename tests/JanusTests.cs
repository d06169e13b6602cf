// Tests of the editor's menus, toolbars, view modes and dialogs as the Janus stand-in shows them.
using System;
using System.Linq;
using System.Windows.Forms;
using PritaTec;
using PritaTec.Dialogs;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tests work on the WinForms controls behind the Janus command bars: menus, drop-downs and
    /// buttons are found by text or by control name. Dialogs are shown modally, and handlers type
    /// into their fields and click OK.
    /// </summary>
    public class JanusTests
    {
        /// <summary>
        /// The form is returned so that the caller disposes it with using, which also disposes the
        /// docked editor. No data source or database commands are set here.
        /// </summary>
        static Form Host(out SputnikTemplateEditor editor)
        {
            Form form = new Form { Width = 1000, Height = 700 };
            editor = new SputnikTemplateEditor { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            Ui.Pump(200);
            return form;
        }

        static ToolStrip Strip(SputnikTemplateEditor editor, string bar)
        {
            // Each command bar is expected to hold exactly one ToolStrip; Single throws otherwise.
            return editor.CommandManager.CommandBars[bar].Controls.OfType<ToolStrip>().Single();
        }

        // The main menu item at this path of (unmnemonic) texts.
        static ToolStripMenuItem Menu(SputnikTemplateEditor editor, params string[] path)
        {
            // The path is walked one level at a time. Each text is matched, without ampersands,
            // against the current level's menu items, and the search then moves into that item's
            // drop-down. For example, ("Widok", "Linijka") finds Widok on the main bar, then
            // Linijka in its drop-down. An empty path returns null, and a missing or repeated text
            // throws.
            ToolStripItemCollection items = Strip(editor, "_uiMainCommandBar").Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                item = items.OfType<ToolStripMenuItem>().Single(i => i.Text.Replace("&", "") == text);
                items = item.DropDownItems;
            }
            return item;
        }

        static T Find<T>(Control parent, string name = null) where T : Control
        {
            // Depth first: each control is tested before its children, so the first match in
            // Controls order wins. A null name matches any control of type T.
            foreach (Control c in parent.Controls)
            {
                if (c is T && (name == null || c.Name == name)) return (T)c;
                T found = Find<T>(c, name);
                if (found != null) return found;
            }
            return null;
        }

        // Types into a combo or box and moves the focus on, as a user leaving the field does.
        static void Enter(Form dialog, string field, string text)
        {
            // The field is focused before its text is set, so that moving the focus to OK makes
            // the field lose focus. Any check the dialog makes at that point runs before OK is
            // clicked.
            Control control = Find<Control>(dialog, field);
            control.Focus();
            control.Text = text;
            Find<Button>(dialog, "_uiOkButton").Focus();
        }

        /// <summary>
        /// Clicks whatever button is named _uiOkButton, wherever it sits among the dialog's nested
        /// controls.
        /// </summary>
        static void Ok(Form dialog) { Find<Button>(dialog, "_uiOkButton").PerformClick(); }

        // A step run from the dialog's own message loop, so that message boxes it opens get answered.
        static Action<Form> Later(Action<Form> step) { return f => f.BeginInvoke((Action)(() => step(f))); }

        [Fact]
        public void ViewerModeHidesAndDisablesTheEditingCommands()
        {
            Ui.Run(() =>
            {
                SputnikTemplateEditor editor;
                using (Host(out editor))
                {
                    int changed = 0;
                    editor.ViewingModeChanged += delegate { changed++; };
                    editor.ViewingMode = SputnikTemplateEditor.ViewModes.Viewer;
                    // A single assignment must raise the event exactly once.
                    Assert.Equal(1, changed);
                    // The menu name is passed as the assertion message, so a failure says which
                    // menu was still available.
                    foreach (string menu in new[] { "Edycja", "Wstaw", "Format", "Tabela" })
                        Assert.False(Menu(editor, menu).Available, menu);
                    Assert.True(Menu(editor, "Plik").Available);
                    // Plik stays available, but its New item is disabled rather than hidden.
                    Assert.False(Menu(editor, "Plik", "Nowy").Enabled);
                    Assert.False(Menu(editor, "Widok", "Pola tekstowe").Available);
                    Assert.False(editor.CommandManager.CommandBars["_uiTextButtonsCommandBar"].Visible);
                    // The Cut button is matched by its text with or without the mnemonic.
                    Assert.False(Strip(editor, "_uiBasicCommandBar").Items.Cast<ToolStripItem>().Single(i => i.Text == "Wytnij" || i.Text == "Wyt&nij").Available);

                    editor.ViewingMode = SputnikTemplateEditor.ViewModes.Designer;
                    Assert.True(Menu(editor, "Edycja").Available);
                    Assert.True(Menu(editor, "Plik", "Nowy").Enabled);
                    Assert.True(editor.CommandManager.CommandBars["_uiTextButtonsCommandBar"].Visible);
                }
            });
        }

        [Fact]
        public void ViewMenuHidesAndShowsTheRulerAndTheToolbars()
        {
            Ui.Run(() =>
            {
                SputnikTemplateEditor editor;
                using (Host(out editor))
                {
                    Control ruler = Find<TXTextControl.RulerBar>(editor);
                    // The rebar is the main bar's parent. Its height is kept to check that hiding
                    // a bar shrinks it and showing the bar again restores the same height.
                    Control rebar = editor.CommandManager.CommandBars["_uiMainCommandBar"].Parent;
                    int height = rebar.Height;
                    Assert.True(ruler.Visible);
                    Assert.True(Menu(editor, "Widok", "Linijka").Checked);

                    Menu(editor, "Widok", "Linijka").PerformClick();
                    Assert.False(ruler.Visible);
                    Assert.False(Menu(editor, "Widok", "Linijka").Checked);
                    Menu(editor, "Widok", "Pasek narzędzi").PerformClick();
                    Assert.False(editor.CommandManager.CommandBars["_uiBasicCommandBar"].Visible);
                    Assert.True(rebar.Height < height);

                    // Clicking both items again toggles them back on.
                    Menu(editor, "Widok", "Linijka").PerformClick();
                    Menu(editor, "Widok", "Pasek narzędzi").PerformClick();
                    Assert.True(ruler.Visible);
                    Assert.Equal(height, rebar.Height);
                }
            });
        }

        [Fact]
        public void AddRemoveButtonShowsTheHiddenInsertTableButton()
        {
            Ui.Run(() =>
            {
                SputnikTemplateEditor editor;
                using (Form form = Host(out editor))
                {
                    form.Width = 1200; // the bar keeps one row, so only the shown button calls for a new layout
                    editor.ShowAddRemoveButtons = true;
                    ToolStrip bar = Strip(editor, "_uiBasicCommandBar");
                    ToolStripItem insertTable = bar.Items.Cast<ToolStripItem>().Single(i => i.Text == "Wstaw tabelę");
                    // The insert-table button starts out hidden on the basic bar.
                    Assert.False(insertTable.Available);

                    // The last drop-down button on the bar is the one that lists the bar's buttons
                    // to show or hide.
                    ToolStripDropDownButton addRemove = bar.Items.OfType<ToolStripDropDownButton>().Last();
                    addRemove.ShowDropDown();
                    ToolStripMenuItem entry = addRemove.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Wstaw tabelę");
                    Assert.False(entry.Checked);
                    entry.PerformClick();
                    // The drop-down is closed before the button is checked. X > 0 means the shown
                    // button was laid out past the start of the bar.
                    addRemove.HideDropDown();
                    Assert.True(insertTable.Available);
                    Assert.True(insertTable.Bounds.X > 0);
                    Assert.DoesNotContain(Strip(editor, "_uiTextButtonsCommandBar").Items.OfType<ToolStripControlHost>(), h => h.Control.Text.Contains("Wybierz"));

                    Ui.OnModal(Ui.Close(DialogResult.Cancel));
                    insertTable.PerformClick();
                    // The shown button must open the table dialog, whose text starts with its
                    // title.
                    Assert.StartsWith("Tabela|", Ui.Seen.Single());
                }
            });
        }

        [Fact]
        public void TableDialogFromTheMenuRejectsAWrongNumber()
        {
            Ui.Run(() =>
            {
                SputnikTemplateEditor editor;
                using (Host(out editor))
                {
                    bool stayed = false;
                    // The handler is posted through Later, so the error window raised by "abc" can
                    // open while the dialog is still up. Setting DialogResult on a modal form
                    // closes it, here with Cancel.
                    Ui.OnModal(Later(dialog =>
                    {
                        Enter(dialog, "_uiRowsCountComboBox", "abc");
                        Ui.Pump(300);
                        // Read while the dialog is still open. It must be visible, because the
                        // wrong number did not close it.
                        stayed = dialog.Visible;
                        dialog.DialogResult = DialogResult.Cancel;
                    }), Ui.Close());
                    // The table dialog is reached through three menu levels.
                    Menu(editor, "Tabela", "Wstaw", "Tabelę...").PerformClick();
                    Assert.True(stayed);
                    Assert.Contains("Musisz podac liczbę.", Ui.Seen[1]);
                }
            });
        }

        [Fact]
        public void RowDialogRejectsZeroAndReturnsTheRowsEntered()
        {
            Ui.Run(() =>
            {
                using (RowDialog rows = new RowDialog())
                {
                    Ui.OnModal(Later(dialog =>
                    {
                        // 0 is refused first. Then 4 is entered and accepted, and Rows returns it
                        // once ShowDialog gives OK.
                        Enter(dialog, "_uiRowsCountComboBox", "0");
                        Ui.Pump(300);
                        Enter(dialog, "_uiRowsCountComboBox", "4");
                        Ok(dialog);
                    }), Ui.Close());
                    Assert.Equal(DialogResult.OK, rows.ShowDialog());
                    Assert.Equal(4, rows.Rows);
                    Assert.Contains("Liczba wierszy nie może byc mniejsza niż 1.", Ui.Seen[1]);
                }
            });
        }

        [Fact]
        public void PageNumberDialogReturnsStartNumberPlaceAndStyle()
        {
            Ui.Run(() =>
            {
                using (PageNumberDialog pages = new PageNumberDialog())
                {
                    Ui.OnModal(Later(dialog =>
                    {
                        // "x" is refused. The header and Roman radio buttons are then checked, and
                        // they must come back as Header and CapitalRomanNumbers.
                        Enter(dialog, "_uiStartNumberComboBox", "x");
                        Ui.Pump(300);
                        Find<RadioButton>(dialog, "_uiHeaderRadioButton").Checked = true;
                        Find<RadioButton>(dialog, "_uiRomanRadioButton").Checked = true;
                        Enter(dialog, "_uiStartNumberComboBox", "7");
                        Ok(dialog);
                    }), Ui.Close());
                    Assert.Equal(DialogResult.OK, pages.ShowDialog());
                    Assert.Equal(7, pages.StartNumber);
                    Assert.Equal(TXTextControl.HeaderFooterType.Header, pages.Place);
                    Assert.Equal(TXTextControl.NumberFormat.CapitalRomanNumbers, pages.Style);
                    Assert.Contains("Musis podac liczbę", Ui.Seen[1]);
                }
                using (PageNumberDialog pages = new PageNumberDialog())
                {
                    // Enter with the focus still in the combo takes the number typed there.
                    Ui.OnModal(Later(dialog =>
                    {
                        Control start = Find<Control>(dialog, "_uiStartNumberComboBox");
                        start.Focus();
                        // The AcceptButton is clicked while the focus is still in the combo, so
                        // the field never loses focus before OK.
                        start.Text = "9";
                        ((Button)dialog.AcceptButton).PerformClick();
                    }));
                    Assert.Equal(DialogResult.OK, pages.ShowDialog());
                    Assert.Equal(9, pages.StartNumber);
                }
            });
        }

        [Fact]
        public void GetStringDialogReturnsTheTextEntered()
        {
            Ui.Run(() =>
            {
                using (GetStringDialog input = new GetStringDialog())
                {
                    input.Name = "Stara";
                    // This handler is not wrapped in Later: it sets the text and clicks OK
                    // straight away.
                    Ui.OnModal(dialog =>
                    {
                        Find<TextBox>(dialog, "_uiNameEditBox").Text = "Nowa nazwa";
                        Ok(dialog);
                    });
                    Assert.Equal(DialogResult.OK, input.ShowDialog());
                    // After OK, Name must hold the edit box's text in place of "Stara", which was
                    // set before showing.
                    Assert.Equal("Nowa nazwa", input.Name);
                }
            });
        }
    }
}
