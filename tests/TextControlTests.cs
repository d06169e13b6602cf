// Tests of the jobs that rest on the TX Text Control stand-in's text control (fields, merge,
// files, formatting, editing, page), run through the editor as the program joins them.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PritaTec;
using TXTextControl;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test runs inside Ui.Run on an editor from Editor(), and answers to modal forms are
    /// queued with Ui.OnModal before the command that opens them. Editor, Get and the other helpers
    /// marked internal are shared with TextControlTablesHeadersAndPrintingTests.
    /// </summary>
    public class TextControlTests
    {
        /// <summary>
        /// Hosts the editor filling a shown 1000 x 700 form and runs Ui.Pump before returning it;
        /// tests close that form through FindForm().Close().
        /// </summary>
        internal static SputnikTemplateEditor Editor()
        {
            var form = new Form { Width = 1000, Height = 700 };
            var editor = new SputnikTemplateEditor { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            Ui.Pump();
            return editor;
        }

        static void Close(SputnikTemplateEditor editor)
        {
            editor.FindForm().Close();
        }

        /// <summary>
        /// Reads a private instance field declared on the object's own type. If no such field
        /// exists GetField returns null and GetValue throws, so a misspelled name fails the test.
        /// </summary>
        internal static object Get(object o, string field)
        {
            return o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Clicks a toggle command's entry when its state is not the one wanted.</summary>
        static void Toggle(SputnikTemplateEditor editor, string command, bool on)
        {
            // IsChecked is read first, so the command runs only when the state differs; calling
            // Toggle with true twice runs the command at most once.
            if (editor.CommandManager.Commands[command].IsChecked != on)
                Ui.Command(editor, command);
        }

        /// <summary>
        /// Ids follow argument order starting at 1, e.g. Data("Carol", "Dan") gives (1, Carol) and
        /// (2, Dan); no names gives an empty table.
        /// </summary>
        static DataSet Data(params string[] names)
        {
            var ds = new DataSet();
            var main = ds.Tables.Add("Main");
            main.Columns.Add("Id", typeof(int));
            main.Columns.Add("Name");
            for (int i = 0; i < names.Length; i++)
                main.Rows.Add(i + 1, names[i]);
            return ds;
        }

        /// <summary>Answers a file dialog: types the path into the file name box and opens it.</summary>
        static Action<Form> ChooseFile(string path)
        {
            return f =>
            {
                // Declaring the lambda as null first lets it call itself; it walks controls the
                // same way as the other class's All.
                Func<Control, IEnumerable<Control>> all = null;
                all = c => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(all(k)));
                // Types the path into the first DropDown-style combo box and then clicks the first
                // button whose text, without '&', is "Open".
                all(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                all(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
            };
        }

        [Fact]
        public void Fields_from_the_data_source_go_in_at_the_caret()
        {
            Ui.Run(() =>
            {
                var editor = Editor();
                var text = editor.SptTxtControlEngine;
                editor.SetDataSource(Data("Alice"), "Main");
                var tree = (TreeView)Get(editor, "_uiTree");
                // With no relations, the top-level nodes are the columns written as [#Column]
                // fields, in column order.
                Assert.Equal(new[] { "[#Id]", "[#Name]" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

                text.Selection.Text = "Dear , bye";
                // "Dear , bye" has its comma at index 5, so the Insert button puts [#Name] right
                // after "Dear "; the double-click then puts [#Id] at the end.
                text.Select(5, 0);
                tree.SelectedNode = tree.Nodes[1];
                ((Button)Get(editor, "_uiInsertButton")).PerformClick();
                text.Select(text.TextLength, 0);
                tree.SelectedNode = tree.Nodes[0];
                Ui.Raise(tree, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal("Dear [#Name], bye[#Id]", text.Text);

                // A self-referencing relation lists its table once under the relation column.
                var tree2 = Data("Alice");
                tree2.Tables[0].Columns.Add("ParentId", typeof(int));
                // Id is the parent and ParentId the child of the same table; Alice's ParentId
                // stays DBNull, which the constraint accepts.
                tree2.Relations.Add(tree2.Tables[0].Columns["Id"], tree2.Tables[0].Columns["ParentId"]);
                editor.SetDataSource(tree2, "Main");
                // The relation gets a node written with 0 and the child column, and [#Id] is no
                // longer a top-level node.
                Assert.Equal(new[] { "[#0# ParentId]", "[#Name]", "[#ParentId]" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                Close(editor);
            });
        }

        [Fact]
        public void Merge_repeats_the_body_per_row_and_unmerge_restores_it()
        {
            Ui.Run(() =>
            {
                var editor = Editor();
                var text = editor.SptTxtControlEngine;
                editor.SetDataSource(Data("Alice", "Bob"), "Main");
                text.Selection.Text = "Dear [#Name] [#Other]\nbye";
                text.Select(0, 4);
                text.Selection.Bold = true;
                // With ReplaceUnused on, the unknown [#Other] merges to nothing, which leaves the
                // space before it at the end of "Dear Alice ".
                text.ReplaceUnused = true;
                int progress = 0;
                // One MergeProgress event per data row is expected, so two rows give 2.
                text.MergeProgress += (s, e) => progress++;

                // Checking this box merges the document and makes it read-only; unchecking it
                // brings back the template and editing.
                var toggle = (CheckBox)Get(editor, "podstawbutton");
                toggle.Checked = true;
                Assert.Equal("Dear Alice \nbye\nDear Bob \nbye", text.Text);
                Assert.Equal(2, progress);
                Assert.True(text.ReadOnly);
                toggle.Checked = false;
                Assert.Equal("Dear [#Name] [#Other]\nbye", text.Text);
                Assert.False(text.ReadOnly);

                // Remembered templates take a later data set of the same shape.
                text.CreateAndRememberTemplate();
                // Braces and the backslash have special meaning in RTF; they must come through the
                // merge as literal text.
                editor.SetDataSource(Data("Carol", @"{Dan}\"), "Main");
                text.MergeAll();
                Assert.Equal("Dear Carol \nbye\nDear {Dan}\\ \nbye", text.Text);
                text.UnMerge();
                // Unmerge and ResetTemplates clear the remembered template so the next merge
                // starts from the current text.
                text.ResetTemplates();

                // The older merge writes one whole document per row, each table with its own rows.
                var ds = TextControlTablesHeadersAndPrintingTests.MasterDetail();
                ds.Tables["Main"].Rows.Add(3, @"{Carol}\");
                editor.SetDataSource(ds, "Main");
                var tree = (TreeView)Get(editor, "_uiTree");
                text.Select(text.TextLength, 0);
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Nodes.Count > 0);
                Ui.Raise(tree, "OnDoubleClick", EventArgs.Empty);
                tree.SelectedNode = tree.SelectedNode.Nodes.Cast<TreeNode>().Single(n => n.Text == "[#1# Item]");
                Ui.Raise(tree, "OnDoubleClick", EventArgs.Empty);
#pragma warning disable 618
                // The method is marked obsolete, hence the 618 warning being turned off around it.
                text.MergeAllDataFieldsShit();
                Assert.Equal("Dear Alice |bye|[tabela]|Apple|Pear|[/tabela]||Dear Bob |bye|[tabela]|Nut|[/tabela]||Dear {Carol}\\ |bye|", text.Text.Replace("\n", "|"));
                text.UnMerge();
                ds.Tables["Items"].Clear();
                text.MergeAllDataFieldsShit();
#pragma warning restore 618
                // With Items empty, no copy gets a table.
                Assert.Equal("Dear Alice |bye||Dear Bob |bye||Dear {Carol}\\ |bye|", text.Text.Replace("\n", "|"));
                // "Nope" is not a table in the data set; MergeAll only has to return without
                // throwing.
                editor.SetDataSource(ds, "Nope");
                text.MergeAll();
                var xml = new RtfToXmlBuilder(new System.Text.StringBuilder(@"{\rtf1\pard Hi [#Name]\par }"));
                // GetRows returns the RTF body for the given field list wrapped in <row>, without
                // the outer braces or the space before the closing brace.
                Assert.Equal(@"<row>\rtf1\pard Hi [#Name]\par</row>", xml.GetRows(new System.Collections.ArrayList { "[#Name]" }, xml.BuildXml())[0]);
                Close(editor);
            });
        }

        [Fact]
        public void Files_save_in_every_format_load_by_extension_and_insert()
        {
            Ui.Run(() =>
            {
                string dir = Path.Combine(Path.GetTempPath(), "txfiles" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                var editor = Editor();
                var text = editor.SptTxtControlEngine;
                text.Selection.Text = "Zażółć [#Name]\tok";
                var formats = new Dictionary<string, StreamType> {
                    { ".rtf", StreamType.RichTextFormat }, { ".doc", StreamType.MSWord },
                    { ".htm", StreamType.HTMLFormat }, { ".txt", StreamType.PlainText }, { ".pdf", StreamType.AdobePDF } };
                // Writes one file a.<extension> per format into the fresh directory.
                foreach (var f in formats)
                    text.SaveTemplateToFile(Path.Combine(dir, "a" + f.Key), f.Value);
                // The PDF must begin with the "%PDF-1.4" header.
                Assert.StartsWith("%PDF-1.4", File.ReadAllText(Path.Combine(dir, "a.pdf")));
                // Plain text holds exactly the editor text, and the Polish letters survive being
                // read back with File.ReadAllText.
                Assert.Equal("Zażółć [#Name]\tok", File.ReadAllText(Path.Combine(dir, "a.txt")));
                foreach (var ext in new[] { ".rtf", ".doc", ".htm" })
                {
                    text.LoadFile(Path.Combine(dir, "a" + ext));
                    Assert.Equal("Zażółć [#Name]\tok", text.Text);
                    // stramType records the format chosen from the file's extension.
                    Assert.Equal(formats[ext], text.stramType);
                }

                // New on a changed document asks first; Yes saves it into its file.
                text.Select(0, 0);
                text.Selection.Text = "Yes ";
                Ui.OnModal(Ui.Close(DialogResult.Yes));
                // Yes saves into the file loaded last, a.htm, which is why reloading a.htm shows
                // the "Yes " prefix.
                Ui.Command(editor, "_cmdNew");
                // The first entry recorded by Ui.Seen is the unsaved-changes question.
                Assert.Contains("Wpisane dane nie zostały zapisane", Ui.Seen[0]);
                Assert.Equal("", text.Text);
                text.LoadFile(Path.Combine(dir, "a.htm"));
                Assert.Equal("Yes Zażółć [#Name]\tok", text.Text);

                text.Select(4, 0);
                Ui.OnModal(ChooseFile(Path.Combine(dir, "a.txt")));
                Ui.Command(editor, "_cmdInsertFile");
                // The copy goes in at index 4, right after "Yes "; newlines are removed before
                // comparing, since the inserted text may end in a paragraph break.
                Assert.Equal("Yes Zażółć [#Name]\tokZażółć [#Name]\tok", text.Text.Replace("\n", ""));
                File.Copy(Path.Combine(dir, "a.rtf"), Path.Combine(dir, "b.RTF"));
                Ui.OnModal(ChooseFile(Path.Combine(dir, "b.RTF")));
                Ui.Command(editor, "_cmdInsertFile");
                // An upper-case .RTF extension must still be read as RTF, so no raw control words
                // show up in the text.
                Assert.DoesNotContain("rtf1", text.Text);

                // A save cancelled from the question, or the question cancelled, keeps the document.
                Ui.OnModal(Ui.Close(DialogResult.No));
                Ui.Command(editor, "_cmdNew");
                text.Selection.Text = "Keep";
                // Yes starts a save and Cancel then drops it, so _cmdNew leaves the document as it
                // is.
                Ui.OnModal(Ui.Close(DialogResult.Yes), Ui.Close(DialogResult.Cancel));
                Ui.Command(editor, "_cmdNew");
                // Answers are taken in the order queued: the file chooser first, then Cancel on
                // the next form, and _cmdOpen leaves the text unchanged.
                Ui.OnModal(ChooseFile(Path.Combine(dir, "a.txt")), Ui.Close(DialogResult.Cancel));
                Ui.Command(editor, "_cmdOpen");
                Assert.Equal("Keep", text.Text);
                Close(editor);
                Directory.Delete(dir, true);
            });
        }

        [Fact]
        public void A_file_loaded_before_the_form_is_shown_keeps_its_formatting_and_is_not_changed()
        {
            Ui.Run(() =>
            {
                string file = Path.Combine(Path.GetTempPath(), "txearly" + Guid.NewGuid().ToString("N") + ".rtf");
                // The field is in a bold group: "Miasto: " is eight characters, so Select(9, 3)
                // covers "#Mi" inside it.
                File.WriteAllText(file, @"{\rtf1\ansi\pard Miasto: {\b [#Miasto]}\par}");
                var form = new Form();
                var editor = new SputnikTemplateEditor { Dock = DockStyle.Fill };
                form.Controls.Add(editor);
                editor.LoadFile(file);
                form.Show();
                Ui.Pump();
                editor.SptTxtControlEngine.Select(9, 3);
                Assert.True(editor.SptTxtControlEngine.Selection.Bold);
                // Loading before the form is shown must not mark the document as changed.
                Assert.False(editor.IsDirty);
                Close(editor);
                File.Delete(file);
            });
        }

        [Fact]
        public void Formatting_commands_change_the_selection_and_survive_saving()
        {
            Ui.Run(() =>
            {
                var editor = Editor();
                var text = editor.SptTxtControlEngine;
                editor.SetDataSource(Data("Alice"), "Main");
                text.Selection.Text = "first [#name] line\nsecond";
                text.Select(0, 5);
                Toggle(editor, "_cmdBold", true);
                Toggle(editor, "_cmdItalic", true);
                Toggle(editor, "_cmdUnderline", true);
                text.Selection.FontSize = 360;
                var colors = (ColorDialog)Get(editor, "_uiColorDialog");
                // The same ColorDialog serves both commands; each answer sets its color before
                // closing, Green for the text and Gold for the background.
                Ui.OnModal(f => { colors.Color = System.Drawing.Color.Green; Ui.Close()(f); }, f => { colors.Color = System.Drawing.Color.Gold; Ui.Close()(f); });
                Ui.Command(editor, "_cmdTextColor");
                Ui.Pump(); // the dialog's one form is shown again: let the helper see it closed first
                Ui.Command(editor, "_cmdBacgroundColorFromMenu");
                Assert.Equal(System.Drawing.Color.Gold.ToArgb(), text.Selection.TextBackColor.ToArgb());
                Ui.Command(editor, "_cmdAlignCenter");
                // "first [#name] line" is 18 characters, so index 20 lies in "second", and the
                // list and justify apply to that second paragraph.
                text.Select(20, 0);
                Toggle(editor, "_cmdNumList", true);
                Ui.Command(editor, "_cmdAlignJustify");

                string rtf = text.GetPages();
                // The formatting is checked only after a round trip through GetPages and SetPages.
                text.SetPages(ref rtf);
                text.Select(1, 2);
                Assert.True(text.Selection.Bold && text.Selection.Italic);
                Assert.Equal(FontUnderlineStyle.Single, text.Selection.Underline);
                Assert.Equal(360, text.Selection.FontSize);
                Assert.Equal(System.Drawing.Color.Green.ToArgb(), text.Selection.ForeColor.ToArgb());
                Assert.Equal(System.Drawing.Color.Gold.ToArgb(), text.Selection.TextBackColor.ToArgb());
                Assert.Equal(TXTextControl.HorizontalAlignment.Center, text.Selection.ParagraphFormat.Alignment);
                text.Select(text.TextLength, 0);
                Assert.Equal(ListType.Numbered, text.Selection.ListFormat.Type);
                Assert.Equal(TXTextControl.HorizontalAlignment.Justify, text.Selection.ParagraphFormat.Alignment);
                Toggle(editor, "_cmdNumList", false);
                // Removing the list brings back the original text with no number prefix.
                Assert.Equal("first [#name] line\nsecond", text.Text);

                text.Select(0, 18);
                Ui.Command(editor, "_cmdTextFormatUpper");
                Assert.Equal("FIRST [#NAME] LINE\nsecond", text.Text);
                text.Select(0, 18);
                Ui.Command(editor, "_cmdTextFormatAsInSentence");
                // Starting from all capitals, only the field name changes, to [#Name].
                Assert.Equal("FIRST [#Name] LINE\nsecond", text.Text);
                text.Select(0, 18);
                Ui.Command(editor, "_cmdTextFormatLower");
                Assert.Equal("first [#name] line\nsecond", text.Text);
                Ui.Command(editor, "_cmdSelectAll");
                Ui.Command(editor, "_cmdBold");
                // "second" starts at 19 and is 6 long; after select all and Bold it is bold.
                text.Select(19, 6);
                Assert.True(text.Selection.Bold);
                Ui.Command(editor, "_cmdSelectAll");
                Ui.Pump(); // the bar shows the selection's state, as it does for a user
                Ui.Command(editor, "_cmdBold");
                text.Select(0, 5);
                // The second Bold, after the bar has caught up, removes bold from the whole text.
                Assert.False(text.Selection.Bold);
                Ui.Pump();
                Ui.OnModal(f => { colors.Color = System.Drawing.Color.Blue; Ui.Close()(f); });
                // Clicking the picker's last button opens the color dialog, which the queued
                // answer sets to Blue.
                editor.CommandManager.Commands["_cmdFontColor"].GetUIColorPicker().Controls.OfType<Button>().Last().PerformClick();
                Assert.Equal(System.Drawing.Color.Blue.ToArgb(), text.Selection.ForeColor.ToArgb());
                Close(editor);
            });
        }

        [Fact]
        public void Editing_commands_undo_clipboard_page_break_and_date()
        {
            Ui.Run(() =>
            {
                var editor = Editor();
                var text = editor.SptTxtControlEngine;
                // Each user action is a step of its own (Pump lets one end before the next).
                text.Selection.Text = "one two\nthree";
                Ui.Pump();
                text.Select(0, 4);
                Ui.Command(editor, "_cmdCut");
                Ui.Pump();
                text.Select(0, 3);
                Toggle(editor, "_cmdBold", true);
                Ui.Pump();
                text.Select(text.TextLength, 0);
                text.Tables.Add(2, 2);
                Ui.Pump();
                string withTable = text.Text;
                Ui.Command(editor, "_cmdUndo");
                // The first undo takes out the table and leaves the text as it was after the cut.
                Assert.Equal("two\nthree", text.Text);
                Ui.Command(editor, "_cmdUndo");
                // The second undo takes out the bold and restores the selection (0, 3) it was
                // applied to.
                Assert.Equal(new[] { 0, 3 }, new[] { text.SelectionStart, text.SelectionLength });
                Assert.False(text.Selection.Bold);
                Ui.Command(editor, "_cmdUndo");
                Assert.Equal("one two\nthree", text.Text);
                // Three redos replay the cut, the bold and the table, in that order.
                Ui.Command(editor, "_cmdRedo");
                Ui.Command(editor, "_cmdRedo");
                Ui.Command(editor, "_cmdRedo");
                Assert.Equal(withTable, text.Text);
                Assert.NotNull(text.Tables.GetItem());
                text.Select(0, 3);
                Assert.True(text.Selection.Bold);
                text.Select(0, text.TextLength);
                text.Selection.Text = "two";
                text.Select(text.TextLength, 0);
                Ui.Command(editor, "_cmdPaste");
                Ui.Command(editor, "_cmdInsertPageEnd");
                Ui.Command(editor, "_cmdInsertTodayDate");
                // The pasted "one " is the text cut earlier; the page break shows in Text as '\f'
                // and the date in the current culture's short format.
                Assert.Equal("twoone \f" + DateTime.Now.ToShortDateString(), text.Text);
                Ui.Command(editor, "_cmdSelectAll");
                Ui.Command(editor, "_cmdCopy");
                Assert.Equal(text.Text, Clipboard.GetText());
                Assert.Contains(@"\page", text.GetPages());
                text.Selection.Text = "kota\nma Ale";
                text.Select(2, 4);
                Ui.Command(editor, "_cmdCut");
                // Index 2 with length 4 covers "ta\nm" in "kota\nma Ale", so the cut also joins
                // the two paragraphs into "koa Ale".
                Assert.Equal("koa Ale", text.Text);
                Close(editor);
            });
        }

        [Fact]
        public void Page_size_and_margins_are_kept_in_a_saved_file_and_views_change()
        {
            Ui.Run(() =>
            {
                string file = Path.Combine(Path.GetTempPath(), "txpage" + Guid.NewGuid().ToString("N") + ".rtf");
                var editor = Editor();
                var text = editor.SptTxtControlEngine;
                text.Selection.Text = "page";
                // The dialog takes millimetres: 150 x 200 mm, margins 10, 15, 20, 25 mm.
                Ui.OnModal(f =>
                {
                    // The values are millimetres, as the existing comment says, typed straight
                    // into the dialog's NumericUpDown fields.
                    foreach (var v in new Dictionary<string, int> { { "_uiWidth", 150 }, { "_uiHeight", 200 },
                        { "_uiLeft", 10 }, { "_uiTop", 15 }, { "_uiRight", 20 }, { "_uiBottom", 25 } })
                        ((NumericUpDown)Get(f, v.Key)).Value = v.Value;
                    ((Button)Get(f, "_uiOkButton")).PerformClick();
                });
                Ui.Command(editor, "_cmdPageCustomSize");
                text.SaveTemplateToFile(file, StreamType.RichTextFormat);
                Ui.Command(editor, "_cmdNew");
                // After _cmdNew the width is back to 826.8, the size of 210 mm in the units the
                // next check uses.
                Assert.Equal(826.8, text.PageSize.Width, 1);
                text.LoadFile(file);
                // The values match millimetres turned into hundredths of an inch and rounded to
                // whole numbers: 150 mm ≈ 590.6 → 591, 200 mm → 787, 10 mm ≈ 39.4 → 39, 25 mm ≈
                // 98.4 → 98.
                Assert.Equal(new[] { 591.0, 787, 39, 59, 79, 98 }, new[] { text.PageSize.Width, text.PageSize.Height,
                    text.PageMargins.Left, text.PageMargins.Top, text.PageMargins.Right, text.PageMargins.Bottom }.Select(v => Math.Round(v, 1)));

                Ui.Command(editor, "_cmdNormalView");
                // Normal view sets RightMargin to 0, and page arrangement then puts it between 450
                // and 458.
                Assert.Equal(0, text.RightMargin);
                Ui.Command(editor, "_cmdPageArrangement");
                Assert.InRange(text.RightMargin, 450, 458);
                Close(editor);
                File.Delete(file);
            });
        }
    }
}
