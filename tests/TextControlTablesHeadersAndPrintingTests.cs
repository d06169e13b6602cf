// Tests of the jobs that rest on the TX Text Control stand-in's tables, headers, footers,
// pictures, own dialogs and printing, run through the editor as the program joins them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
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
    /// Each test builds an editor through TextControlTests.Editor inside Ui.Run, drives it with
    /// commands, tree double-clicks and answers queued for modal forms, checks Text or the RTF,
    /// then closes the editor's form and deletes any temporary file it wrote.
    /// </summary>
    public class TextControlTablesHeadersAndPrintingTests
    {
        /// <summary>
        /// Walks the control tree depth first, yielding each child before that child's own
        /// descendants; the starting control itself is not included.
        /// </summary>
        static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));
        }

        /// <summary>
        /// Strips '&amp;' mnemonic markers before comparing, so "&amp;OK" matches "OK"; First
        /// throws when no button matches, which makes a missing button fail the test.
        /// </summary>
        static Action<Form> Click(string button)
        {
            return f => All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
        }

        /// <summary>Answers a dialog of the stand-in: edits the object its grid shows, then OK.</summary>
        static Action<Form> Grid<T>(Action<T> edit)
        {
            // Single throws unless the form holds exactly one PropertyGrid, and the cast throws if
            // its object is not a T; the edit runs before OK so the change is in place when the
            // dialog closes.
            return f => { edit((T)All(f).OfType<PropertyGrid>().Single().SelectedObject); Click("OK")(f); };
        }

        /// <summary>
        /// Main has Alice (1) and Bob (2); Items gives Alice two rows (Apple, Pear) and Bob one
        /// (Nut). The relation is what makes the editor's tree show a node with children, and the
        /// merge tests count on these exact rows.
        /// </summary>
        internal static DataSet MasterDetail()
        {
            var ds = new DataSet();
            var main = ds.Tables.Add("Main");
            main.Columns.Add("Id", typeof(int));
            main.Columns.Add("Name");
            var items = ds.Tables.Add("Items");
            items.Columns.Add("MainId", typeof(int));
            items.Columns.Add("Item");
            main.Rows.Add(1, "Alice");
            main.Rows.Add(2, "Bob");
            items.Rows.Add(1, "Apple");
            items.Rows.Add(1, "Pear");
            items.Rows.Add(2, "Nut");
            // The relation is added after the rows, so every MainId must already match a Main Id,
            // which 1, 1 and 2 do.
            ds.Relations.Add(main.Columns["Id"], items.Columns["MainId"]);
            return ds;
        }

        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each call returns a new name in
        /// the temp directory; callers delete the file themselves.
        /// </summary>
        static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "txpart2" + Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>
        /// The table is built by double-clicking tree nodes, saved to RTF, cleared with _cmdNew and
        /// loaded again, so the merge runs on the reloaded table rather than on the one built in
        /// memory.
        /// </summary>
        [Fact]
        public void Detail_table_from_a_relation_node_survives_a_file_and_merges_one_row_per_detail_row()
        {
            Ui.Run(() =>
            {
                var editor = TextControlTests.Editor();
                var text = editor.SptTxtControlEngine;
                editor.SetDataSource(MasterDetail(), "Main");
                var tree = (TreeView)TextControlTests.Get(editor, "_uiTree");
                text.Selection.Text = "Dear [#Name]:\n";
                // Single throws unless exactly one top-level node has children; with MasterDetail
                // that is the node for the Main-to-Items relation.
                var relation = tree.Nodes.Cast<TreeNode>().Single(n => n.Nodes.Count > 0);
                tree.SelectedNode = relation;
                Ui.Raise(tree, "OnDoubleClick", EventArgs.Empty);
                tree.SelectedNode = relation.Nodes.Cast<TreeNode>().Single(n => n.Text == "[#1# Item]");
                Ui.Raise(tree, "OnDoubleClick", EventArgs.Empty);
                // A non-null GetItem() is the check that the two double-clicks inserted a table.
                Assert.NotNull(text.Tables.GetItem());

                string file = TempFile(".rtf");
                text.SaveTemplateToFile(file, StreamType.RichTextFormat);
                // \trowd\irow0 opens the first table row in RTF, so the table was written as a
                // real table and not as marker text.
                Assert.Contains(@"\trowd\irow0", File.ReadAllText(file));
                Ui.Command(editor, "_cmdNew");
                text.LoadFile(file);
                text.MergeAll();
                // Newlines become '|' for readability. The body repeats once per Main row, and in
                // each copy the table holds one row per related Items row (Alice: Apple, Pear;
                // Bob: Nut), with an empty line between copies.
                Assert.Equal("Dear Alice:|[tabela]|Apple|Pear|[/tabela]||Dear Bob:|[tabela]|Nut|[/tabela]|", text.Text.Replace("\n", "|"));
                editor.FindForm().Close();
                File.Delete(file);
            });
        }

        /// <summary>
        /// The RTF is written by hand in another writer's layout (generator group, \itap,
        /// \irowband, \lastrow, fixed \cellx positions), so this checks that loading accepts that
        /// form as a table.
        /// </summary>
        [Fact]
        public void A_table_written_by_TX_loads_as_a_table_and_merges()
        {
            Ui.Run(() =>
            {
                var editor = TextControlTests.Editor();
                var text = editor.SptTxtControlEngine;
                editor.SetDataSource(MasterDetail(), "Main");
                string file = TempFile(".rtf");
                File.WriteAllText(file, "{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl\r\n{\\f0\\fswiss\\fcharset0\\fprq2 Arial;}}\r\n"
                    + "{\\colortbl;\\red0\\green0\\blue0;}\r\n{\\*\\generator TX_RTF32 12.0.500.502;}\r\n"
                    + "\\deftab1134\\paperw11906\\paperh16838\\margl1134\\margt1134\\margr1134\\margb1134\\pard\\itap0\\plain\\f0\\fs24 Dear [#Name],\\par\r\n"
                    + "\\trowd\\irow0\\irowband0\\lastrow\\trgaph108\\trleft0\\clbrdrt\\brdrs\\brdrw10\\cellx2000\\cellx4819"
                    + "\\pard\\intbl\\plain\\f0\\fs24 [#1# Item]\\cell\\pard\\intbl\\plain\\f0\\fs24\\b x\\cell\\row\\pard\\itap0\\plain\\f0\\fs24\\par }");
                text.LoadFile(file);
                // Once loaded, the table shows as [tabela] and [/tabela] lines around its rows,
                // with its two cells separated by a tab.
                Assert.Equal("Dear [#Name],\n[tabela]\n[#1# Item]\tx\n[/tabela]\n", text.Text);
                text.MergeAll();
                // Only the first cell holds a field; the fixed second cell "x" is copied into
                // every generated row, giving "Apple\tx" and "Pear\tx" for Alice.
                Assert.Equal("Dear Alice,|[tabela]|Apple\tx|Pear\tx|[/tabela]||Dear Bob,|[tabela]|Nut\tx|[/tabela]|", text.Text.Replace("\n", "|"));
                editor.FindForm().Close();
                File.Delete(file);
            });
        }

        [Fact]
        public void Table_commands_edit_the_table_at_the_caret_and_tell_when_there_is_none()
        {
            Ui.Run(() =>
            {
                var editor = TextControlTests.Editor();
                var text = editor.SptTxtControlEngine;
                var menu = TextControlTests.Get(editor, "_uiSputnikTXContextMenu");
                var commands = menu.GetType().GetProperty("Commands").GetValue(menu, null);
                // Commands and its Contains(string) overload are reached by reflection because the
                // menu's type is not used directly; the test reads whether the table-delete
                // command is in the context menu.
                Func<bool> tableCommandsShown = () => (bool)commands.GetType().GetMethod("Contains", new[] { typeof(string) }).Invoke(commands, new object[] { "_cmdTableDelete" });
                // Builds a right-button press one pixel inside the top-left corner of character i,
                // so the press lands on that character rather than on its edge.
                Func<int, MouseEventArgs> rightClickAt = i => new MouseEventArgs(MouseButtons.Right, 1, text.GetPositionFromCharIndex(i).X + 1, text.GetPositionFromCharIndex(i).Y + 1, 0);
                text.Selection.Text = "before\n";

                // One close is queued for each of the three message boxes the next three commands
                // show when there is no table.
                Ui.OnModal(Ui.Close(), Ui.Close(), Ui.Close());
                Ui.Command(editor, "_cmdTableInsertColumnLeft");
                Ui.Command(editor, "_cmdTableDeleteRows");
                Ui.Command(editor, "_cmdProperties");
                // Each recorded entry is split at '|', and its second part is compared, in order,
                // with the three expected messages.
                Assert.Equal(new[] { "W tym miejscu nie można dodać kolumny", "Wiersz(e) do usunięcia nie został(y) wybrany(e)", "Nie wybrano żadnej tabeli." },
                    Ui.Seen.Select(s => s.Split('|')[1]));
                // Index 0 lies outside any table, so the table commands must stay out of the
                // context menu.
                Ui.Raise(text, "OnMouseDown", rightClickAt(0));
                Assert.False(tableCommandsShown());
                text.Select(text.TextLength, 0);

                Ui.OnModal(Ui.Close(DialogResult.OK));
                // OK on the table dialog keeps its defaults, which give two rows of two empty
                // cells after "before\n".
                Ui.Command(editor, "_cmdTableInsertTable");
                Assert.Equal("before\n[tabela]\n\t\n\t\n[/tabela]\n", text.Text);
                text.Selection.Text = "a";
                Ui.Command(editor, "_cmdTableInsertColumnRight");
                Ui.Command(editor, "_cmdTableSelectCell");
                Assert.Equal("a", text.SelectedText);
                Ui.Command(editor, "_cmdTableSelectRows");
                // After the column is inserted to the right the row has three cells, so selecting
                // the row yields "a" and two tabs.
                Assert.Equal("a\t\t", text.SelectedText);
                Ui.OnModal(Ui.Close(DialogResult.OK));
                Ui.Command(editor, "_cmdTableInsertRowBelowe");
                // Answered with OK, the command leaves four rows where there were two.
                Assert.Equal("before\n[tabela]\na\t\t\n\t\t\n\t\t\n\t\t\n[/tabela]\n", text.Text);
                // Both insert dialogs are cancelled, and the unchanged text that follows shows
                // that cancel inserts nothing.
                Ui.OnModal(Ui.Close(DialogResult.Cancel), Ui.Close(DialogResult.Cancel));
                Ui.Command(editor, "_cmdTableInsertRowAbowe");
                Ui.Command(editor, "_cmdTableInsertRowBelowe");
                Assert.Equal("before\n[tabela]\na\t\t\n\t\t\n\t\t\n\t\t\n[/tabela]\n", text.Text);
                Ui.Command(editor, "_cmdTableDeleteRows");
                // "a\t" is two characters long, so +2 puts the caret at the start of the first
                // row's second cell; the column delete acts there.
                text.Select(text.Text.IndexOf("a\t") + 2, 0);
                Ui.Command(editor, "_cmdTableDeleteColumn");
                // Together, the row delete and the column delete leave three rows of two cells.
                Assert.Equal("before\n[tabela]\na\t\n\t\n\t\n[/tabela]\n", text.Text);
                // The properties dialog must show the Table itself in its grid, now with three
                // rows.
                Ui.OnModal(f => { Assert.Equal(3, ((Table)All(f).OfType<PropertyGrid>().Single().SelectedObject).Rows.Count); Ui.Close()(f); });
                Ui.Command(editor, "_cmdProperties");
                Ui.Raise(text, "OnMouseDown", rightClickAt(text.Text.IndexOf("a\t")));
                Assert.True(tableCommandsShown());

                // A table cannot go inside a table: the first answer takes the table dialog and
                // the second takes the refusal message that follows.
                Ui.OnModal(Ui.Close(DialogResult.OK), Ui.Close());
                Ui.Command(editor, "_cmdTableInsertTable");
                Assert.EndsWith("W tym miejscu nie można wstawić tabeli", Ui.Seen.Last());
                Ui.Command(editor, "_cmdTableSelectTable");
                // Selecting the table covers its marker lines exactly, without the newline after
                // [/tabela].
                Assert.Equal("[tabela]\na\t\n\t\n\t\n[/tabela]", text.SelectedText);
                Ui.Command(editor, "_cmdTableDeleteTable");
                // Deleting the table removes its markers too.
                Assert.Equal("before\n", text.Text);
                Ui.OnModal(Ui.Close());
                Ui.Command(editor, "_cmdTableSelectTable");
                // With no table left, selecting the table shows a message instead.
                Assert.EndsWith("Kursor powninien znajdować się wewnątrz tabeli do zaznaczenie", Ui.Seen.Last());
                editor.FindForm().Close();
            });
        }

        [Fact]
        public void Header_footer_and_page_number_survive_a_file_and_page_setup_takes_the_paper()
        {
            Ui.Run(() =>
            {
                var editor = TextControlTests.Editor();
                var text = editor.SptTxtControlEngine;
                text.Selection.Text = "body";
                Ui.Command(editor, "_cmdHeader");
                text.Selection.Text = "Title";
                Ui.OnModal(f =>
                {
                    // The answer picks footer and Roman numbering, then clicks OK through
                    // reflection, because the OK control is found only as a Control.
                    All(f).OfType<RadioButton>().Single(r => r.Name == "_uiFooterRadioButton").Checked = true;
                    All(f).OfType<RadioButton>().Single(r => r.Name == "_uiRomanRadioButton").Checked = true;
                    All(f).Single(c => c.Name == "_uiOkButton").GetType().GetMethod("PerformClick").Invoke(All(f).Single(c => c.Name == "_uiOkButton"), null);
                });
                Ui.Command(editor, "_cmdInsertPageNumber");
                // The header text sits between [naglowek] lines before the body, and the page
                // number between [stopka] lines after it; CapitalRomanNumbers names the chosen
                // numbering.
                Assert.Equal("[naglowek]\nTitle\n[/naglowek]\nbody\n[stopka]\n[strona 1 CapitalRomanNumbers]\n[/stopka]", text.Text);

                string file = TempFile(".rtf");
                text.SaveTemplateToFile(file, StreamType.RichTextFormat);
                string rtf = File.ReadAllText(file);
                Assert.Contains(@"{\header \pard\itap0", rtf);
                // The page number is saved as an RTF PAGE field with the ROMAN switch, with "I" as
                // its result on page 1.
                Assert.Contains(@"{\field{\*\fldinst PAGE \\* ROMAN}{\fldrslt I}}", rtf);
                Ui.Command(editor, "_cmdNew");
                text.LoadFile(file);
                Assert.Equal("[naglowek]\nTitle\n[/naglowek]\nbody\n[stopka]\n[strona 1 CapitalRomanNumbers]\n[/stopka]", text.Text);
                // After the reload the footer exists as a real footer, not only as marker text.
                Assert.NotNull(text.HeadersAndFooters.GetItem(HeaderFooterType.Footer));
                File.Delete(file);

                Ui.Command(editor, "_cmdFooter");
                // _cmdFooter puts the caret at the end of the footer's content, just before
                // "\n[/stopka]".
                Assert.Equal(text.Text.IndexOf("\n[/stopka]"), text.SelectionStart);
                text.PageSize = new PageSize(100, 100);
                Ui.OnModal(Ui.Close(DialogResult.OK));
                Ui.Command(editor, "_cmdPageSetup");
                // OK in page setup replaces the 100 x 100 size with the dialog's paper, so the
                // height grows past 1000.
                Assert.True(text.PageSize.Height > 1000);
                text.PageSize = new PageSize(1169, 827);
                Ui.OnModal(Ui.Close(DialogResult.Cancel));
                Ui.Command(editor, "_cmdPageSetup");
                // Cancel leaves the size that was set before the dialog.
                Assert.Equal(1169, text.PageSize.Width);
                editor.FindForm().Close();
            });
        }

        [Fact]
        public void Paragraph_list_tab_and_border_dialogs_change_the_current_paragraph()
        {
            Ui.Run(() =>
            {
                var editor = TextControlTests.Editor();
                var text = editor.SptTxtControlEngine;
                text.Selection.Text = "line";
                Ui.OnModal(Grid<ParagraphFormat>(p => p.Alignment = TXTextControl.HorizontalAlignment.Center));
                Ui.Command(editor, "_cmdParagraph");
                // The alignment is set on the dialog's ParagraphFormat but read back as the
                // Windows Forms enum through SelectionAlignment.
                Assert.Equal(System.Windows.Forms.HorizontalAlignment.Center, text.SelectionAlignment);
                Ui.OnModal(Grid<ListFormat>(l => l.Type = ListType.Bulleted));
                Ui.Command(editor, "_cmdNumericsAndBullets");
                // A bulleted list puts a bullet and a tab before the line's text in Text.
                Assert.Equal("\u2022\tline", text.Text);
                Ui.OnModal(f =>
                {
                    // The first OK with "abc" is refused with a message, which the queued Ui.Close
                    // answers; the form stays open, so the second try with "10; 20" goes through.
                    var box = All(f).OfType<TextBox>().Single();
                    box.Text = "abc";
                    Click("OK")(f);
                    box.Text = "10; 20";
                    Click("OK")(f);
                }, Ui.Close());
                Ui.Command(editor, "_cmdTabs");
                Assert.Equal("Tabulatory|Musisz podać liczbę.", Ui.Seen.Last());
                // \tx567 and \tx1134 match 10 and 20 mm in twips (1440 per inch, 25.4 mm per
                // inch): 10 mm ≈ 566.9 → 567, 20 mm ≈ 1133.9 → 1134.
                Assert.Contains(@"\tx567\tx1134 ", text.GetPages());
                Ui.OnModal(f =>
                {
                    // The check box is set by reflection, and setting DialogResult closes the
                    // modal form as OK without clicking any button.
                    TextControlTests.Get(f, "_uiUpCheckBox").GetType().GetProperty("Checked").SetValue(TextControlTests.Get(f, "_uiUpCheckBox"), true, null);
                    f.DialogResult = DialogResult.OK;
                });
                Ui.Command(editor, "_cmdBorder");
                // Ticking only the top box gives a frame on the top side alone.
                Assert.Equal(Frame.Top, text.Selection.ParagraphFormat.Frame);
                using (var frame = new PritaTec.Dialogs.FrameDialog())
                    Assert.Equal(0, frame.LineDistance + frame.LineWidth);
                editor.FindForm().Close();
            });
        }

        [Fact]
        public void Find_replace_and_picture_work_on_the_text()
        {
            Ui.Run(() =>
            {
                var editor = TextControlTests.Editor();
                var text = editor.SptTxtControlEngine;
                text.Selection.Text = "one two One";
                text.Select(1, 0);
                // The search starts at the caret (index 1), past the "one" at 0, so the match
                // found is "One" at 8, which shows the search ignores case.
                Ui.OnModal(f => { All(f).OfType<TextBox>().First().Text = "one"; Click("Znajdź następny")(f); f.Close(); });
                Ui.Command(editor, "_cmdFind");
                Assert.Equal(8, text.SelectionStart);
                // The message box of "replace all" opens after the step, as a user's click would.
                Ui.OnModal(f => f.BeginInvoke((Action)(() =>
                {
                    // The first text box takes the search text and the second the replacement;
                    // both "one" and "One" become "1", and the dialog reports two replacements.
                    var boxes = All(f).OfType<TextBox>().ToList();
                    boxes[0].Text = "one";
                    boxes[1].Text = "1";
                    Click("Zamień wszystko")(f);
                    f.Close();
                })), Ui.Close());
                Ui.Command(editor, "_cmdReplace");
                Assert.Equal("1 two 1", text.Text);
                Assert.EndsWith("Zamieniono wystąpień: 2.", Ui.Seen.Last());

                string picture = TempFile(".png");
                // A blank 8 x 4 PNG gives the insert dialog a real image, and its size shows up as
                // \picw8\pich4.
                using (var bitmap = new System.Drawing.Bitmap(8, 4))
                    bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
                // Index 2 is just after "1 ", so the picture goes before "two".
                text.Select(2, 0);
                Ui.OnModal(f =>
                {
                    All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = picture;
                    Click("Open")(f);
                });
                Ui.Command(editor, "_cmdInsertPicture");
                Assert.Equal("1 [obraz 1]two 1", text.Text);
                string rtf = text.GetPages();
                Assert.Contains(@"1 {\pict\pngblip\picw8\pich4", rtf);
                // SetPages is fed GetPages' own output; Text and RTF must come back the same,
                // except that fcharset238 is turned into fcharset0 on both sides before they are
                // compared.
                text.SetPages(ref rtf);
                Assert.Equal("1 [obraz 1]two 1", text.Text);
                Assert.Equal(rtf.Replace("fcharset238", "fcharset0"), text.GetPages().Replace("fcharset238", "fcharset0"));
                editor.FindForm().Close();
                File.Delete(picture);
            });
        }

        static int PrintedJobs()
        {
            // Runs lpstat for completed jobs on the destination PDF and counts non-blank lines,
            // one per job. The output is read to the end before WaitForExit so a full pipe cannot
            // block lpstat.
            var lpstat = Process.Start(new ProcessStartInfo("lpstat", "-W completed -o PDF") { RedirectStandardOutput = true, UseShellExecute = false });
            string output = lpstat.StandardOutput.ReadToEnd();
            lpstat.WaitForExit();
            return output.Split('\n').Count(l => l.Trim().Length > 0);
        }

        [Fact]
        public void Print_preview_print_and_fast_print_send_the_pages()
        {
            Ui.Run(() =>
            {
                var editor = TextControlTests.Editor();
                var text = editor.SptTxtControlEngine;
                // The form feed splits the text into two pages.
                text.Selection.Text = "first page\fsecond page";
                Assert.Equal(2, text.Pages);
                // The form must be a PrintPreviewDialog; Ui.Pump runs before it is closed.
                Ui.OnModal(f => { Assert.IsType<PrintPreviewDialog>(f); Ui.Pump(500); f.Close(); });
                Ui.Command(editor, "_cmdPrintingView");

                // Completed jobs are counted first, so only the two jobs sent by this test are
                // checked.
                int jobs = PrintedJobs();
                Ui.OnModal(Ui.Close(DialogResult.OK));
                Ui.Command(editor, "_cmdPrint");
                Ui.Command(editor, "_cmdFastPrint");
                // Both print commands together must leave exactly two entries in Ui.Seen.
                Assert.Equal(2, Ui.Seen.Count);
                // Printing completes outside the process, so the count is polled up to 100 times
                // with Ui.Pump(100) between checks; the equality after the loop also fails on more
                // than two new jobs.
                for (int i = 0; i < 100 && PrintedJobs() < jobs + 2; i++)
                    Ui.Pump(100);
                Assert.Equal(jobs + 2, PrintedJobs());
                editor.FindForm().Close();
            });
        }
    }
}
