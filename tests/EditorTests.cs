/*
 * Builds the editor on a form with a one-column data source and checks its visible parts, the
 * effects of each view mode, the exit command, color settings, plug-in commands and the About box.
 * Every test gets its editor from Open inside a using block that disposes the form afterwards.
 * Each test then sets properties or runs commands directly and reads the results from the command
 * manager, the text engine and the field tree.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using PritaTec;
using Xunit;

namespace Tests
{
    // The editor opens, its view modes and host properties, plug-ins and About.
    public class EditorTests
    {
        static SputnikTemplateEditor Open(Form form)
        {
            var editor = new SputnikTemplateEditor { Dock = DockStyle.Fill };
            form.Size = new Size(1000, 700);
            form.Controls.Add(editor);
            // A table named Klienci with one column, Nazwa, and one row. The tree test below
            // expects this column to appear as a field.
            var data = new System.Data.DataSet();
            var t = data.Tables.Add("Klienci");
            t.Columns.Add("Nazwa");
            t.Rows.Add("Jan");
            editor.SetDataSource(data, "Klienci");
            form.Show();
            Ui.Pump();
            return editor;
        }

        static bool Shown(SputnikTemplateEditor editor, string key)
        {
            // Visible is an InheritableBoolean, so every value other than False counts as shown
            // here, including an inherited one.
            return editor.CommandManager.Commands[key].Visible != InheritableBoolean.False;
        }

        [Fact]
        public void EditorOpensWithEveryPart()
        {
            Ui.Run(() =>
            {
                using (var form = new Form())
                {
                    var editor = Open(form);
                    // Only visible items are kept, and ampersands are removed, so texts compare
                    // without their mnemonic markers.
                    var texts = Ui.Items(editor).Where(i => i.Visible).Select(i => i.Text.Replace("&", "")).ToList();
                    Assert.Contains("Plik", texts);
                    Assert.Contains("Tabela", texts);
                    Assert.Contains("Pogrubienie", texts);
                    Assert.True(editor.SptTxtControlEngine.Visible);
                    Assert.True(editor.SptTxtControlEngine.RulerBar.Visible);
                    Assert.True(editor.SptTxtControlEngine.StatusBar.Visible);
                    // The tree's first node is the Nazwa column of the bound table, shown as a
                    // [#...] placeholder.
                    Assert.Equal("[#Nazwa]", editor.UiTree.Nodes[0].Text);
                    Assert.True(editor.UiTree.Visible);
                }
            });
        }

        [Fact]
        public void ViewingModesHideDisableAndRaiseTheirEvent()
        {
            Ui.Run(() =>
            {
                using (var form = new Form())
                {
                    var editor = Open(form);
                    editor.UsingDataBaseCommands = true;
                    int raised = 0;
                    // The handler ignores its arguments and only counts how often the event is
                    // raised.
                    editor.ViewingModeChanged += delegate { raised++; };

                    editor.ViewingMode = SputnikTemplateEditor.ViewModes.Viewer;
                    Assert.Equal(TXTextControl.EditMode.ReadOnly, editor.SptTxtControlEngine.EditMode);
                    Assert.False(editor.CommandManager.CommandBars["_uiTextButtonsCommandBar"].Visible);
                    Assert.False(Shown(editor, "_cmdNew"));
                    Assert.False(editor.UiTree.Visible);
                    // In Viewer mode the template manager stays shown while UsingDataBaseCommands
                    // is true. Turning the flag off below hides it.
                    Assert.True(Shown(editor, "_cmdManageTemplates"));

                    editor.ViewingMode = SputnikTemplateEditor.ViewModes.ReadOnly;
                    // ReadOnly leaves formatting commands such as bold in place but disables them.
                    Assert.Equal(InheritableBoolean.False, editor.CommandManager.Commands["_cmdBold"].Enabled);

                    editor.ViewingMode = SputnikTemplateEditor.ViewModes.Designer;
                    Assert.Equal(TXTextControl.EditMode.Edit, editor.SptTxtControlEngine.EditMode);
                    Assert.True(editor.CommandManager.CommandBars["_uiTextButtonsCommandBar"].Visible);
                    Assert.True(Shown(editor, "_cmdNew"));
                    Assert.True(editor.UiTree.Visible);
                    // Three assignments to three different modes give three raises.
                    Assert.Equal(3, raised);

                    editor.UsingDataBaseCommands = false;
                    Assert.False(Shown(editor, "_cmdSaveToDB"));
                    Assert.False(Shown(editor, "_cmdManageTemplates"));

                    // A merge and its undoing give the viewer back its own mode.
                    editor.SptTxtControlEngine.Text = "[#Nazwa]";
                    editor.ViewingMode = SputnikTemplateEditor.ViewModes.Viewer;
                    // MergeAll and UnMerge both run while the editor is in Viewer mode.
                    editor.SptTxtControlEngine.MergeAll();
                    editor.SptTxtControlEngine.UnMerge();
                    Assert.Equal(SputnikTemplateEditor.ViewModes.Viewer, editor.ViewingMode);
                    Assert.Equal(TXTextControl.EditMode.ReadOnly, editor.SptTxtControlEngine.EditMode);
                }
            });
        }

        [Fact]
        public void ExitCommandShowsAndRaisesTheExitEvent()
        {
            Ui.Run(() =>
            {
                using (var form = new Form())
                {
                    var editor = Open(form);
                    // The exit command starts hidden and is shown only after ShowingExitCommand is
                    // set.
                    Assert.False(Shown(editor, "_cmdExit"));
                    editor.ShowingExitCommand = true;
                    Assert.True(Shown(editor, "_cmdExit"));
                    bool exited = false;
                    editor.ExitSputnikTemplateEditor += delegate { exited = true; };
                    Ui.Click(editor, "Za&mknij edytor");
                    Assert.True(exited);
                }
            });
        }

        [Fact]
        public void ColorsReachTheRulerAndStatusBar()
        {
            Ui.Run(() =>
            {
                using (var form = new Form())
                {
                    var editor = Open(form);
                    var colors = new SputnikTemplateEditorColors();
                    colors.RullerBackColor = Color.Red;
                    colors.StatusBarColor = Color.Blue;
                    // The colors are gathered on a separate object, and assigning that object to
                    // AllColors applies them to the ruler and the status bar.
                    editor.AllColors = colors;
                    Assert.Equal(Color.Red, editor.SptTxtControlEngine.RulerBar.BackColor);
                    Assert.Equal(Color.Blue, editor.SptTxtControlEngine.StatusBar.BackColor);
                }
            });
        }

        [Fact]
        public void PluginAddsItsCommandUnderAMenuAndRejectsDuplicatesAndUnknownMenus()
        {
            Ui.Run(() =>
            {
                using (var form = new Form())
                {
                    var editor = Open(form);
                    var command = new UICommand("_cmdPluginHello") { Text = "Wtyczka" };
                    command.Name = "_cmdPluginHello";
                    bool clicked = false;
                    command.Click += delegate { clicked = true; };
                    // CommandName names the existing menu that the plug-in's command goes under,
                    // here _cmdFile.
                    var plugin = new TxPlugin { CommandName = "_cmdFile", Command = command };
                    editor.AddTxPlugin(plugin);
                    // Adding the plug-in gives it a reference back to the editor.
                    Assert.Same(editor, plugin.SputnikTxEditor);
                    Ui.Click(editor, "Wtyczka");
                    Assert.True(clicked);

                    // Assert.Throws matches the exact type, so both failures must throw Exception
                    // itself, not a subclass.
                    var again = Assert.Throws<Exception>(() => editor.AddTxPlugin(plugin));
                    Assert.Contains("Istnieje już", again.Message);
                    // A menu name the editor does not have is refused with its own message.
                    var unknown = Assert.Throws<Exception>(() => editor.AddTxPlugin(new TxPlugin { CommandName = "_cmdNoSuchMenu", Command = command }));
                    Assert.Contains("Nie można znaleźć", unknown.Message);
                }
            });
        }

        [Fact]
        public void AboutShowsTheLibraryName()
        {
            Ui.Run(() =>
            {
                using (var form = new Form())
                {
                    var editor = Open(form);
                    // The help command is made visible so that its About item can be clicked.
                    editor.CommandManager.Commands["_cmdHelp"].Visible = InheritableBoolean.True;
                    Ui.OnModal(Ui.Close());
                    Ui.Click(editor, "&Sputnik template editro - informacje");
                    // Exactly one window is expected, and it must show the library name with its
                    // version.
                    Assert.Contains("SputnikTemplateEditor 2.0", Ui.Seen.Single());
                }
            });
        }
    }
}
