// Stand-in for TX Text Control in this project: the dialogs the text control offers itself
// (paragraph, list, tabs, table, find and replace), plain WinForms forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Windows.Forms;

namespace TXTextControl
{
    public partial class TextControl
    {
        public DialogResult ParagraphFormatDialog()
        {
            // A PropertyGrid over the selection's paragraph format stands in for TX Text Control's
            // own paragraph dialog. Edits in the grid reach the object as they are made, so Cancel
            // does not take them back.
            return GridDialog("Akapit", Selection.ParagraphFormat);
        }

        public DialogResult ListFormatDialog()
        {
            return GridDialog("Numerowanie i wypunktowanie", Selection.ListFormat);
        }

        public DialogResult TableFormatDialog()
        {
            // When no table is found, this stub shows nothing and returns Cancel.
            Table table = Tables.GetItem();
            return table == null ? DialogResult.Cancel : GridDialog("Właściwości tabeli", table);
        }

        /// <summary>Tab stops in twips by paragraph number: RichTextBox on Mono keeps none. They are
        /// saved as \tx words and used in printing.</summary>
        internal readonly Dictionary<int, int[]> TabStops = new Dictionary<int, int[]>();

        /// <summary>Tab stops of the selected paragraphs, in millimetres parted by semicolons.</summary>
        public DialogResult TabDialog()
        {
            // This stub's tab dialog shows only the first selected paragraph's stops, and on OK it
            // gives that same list to every paragraph in the selection. Values are entered in
            // millimetres and kept in twips at 56.7 per millimetre, so 10 mm is stored as 567.
            int first = ParagraphAt(SelectionStart), last = ParagraphAt(SelectionStart + SelectionLength);
            int[] stops;
            TabStops.TryGetValue(first, out stops);
            using (Form form = NewDialog("Tabulatory", new Size(360, 100)))
            {
                TextBox positions = new TextBox { Location = new Point(12, 32), Width = 320, Name = "positions" };
                positions.Text = string.Join("; ", Array.ConvertAll(stops ?? new int[0], t => (t / 56.7).ToString("0.#", CultureInfo.CurrentCulture)));
                form.Controls.Add(new Label { Text = "Pozycje tabulatorów (mm):", Location = new Point(12, 10), AutoSize = true });
                form.Controls.Add(positions);
                form.FormClosing += (sender, e) =>
                {
                    if (form.DialogResult != DialogResult.OK)
                        return;
                    string[] parts = positions.Text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        stops = Array.ConvertAll(parts, p => (int)Math.Round(double.Parse(p.Trim(), CultureInfo.CurrentCulture) * 56.7));
                    }
                    catch (FormatException)
                    {
                        MessageBox.Show(form, "Musisz podać liczbę.", form.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                };
                DialogResult result = form.ShowDialog(FindForm());
                if (result == DialogResult.OK)
                {
                    Array.Sort(stops);
                    Step();
                    for (int paragraph = first; paragraph <= last; paragraph++)
                        TabStops[paragraph] = stops;
                }
                return result;
            }
        }

        /// <summary>Writes each paragraph's tab stops as \tx words before its text.</summary>
        private string TabStopsToRtf(string rtf)
        {
            List<RtfParagraph> paragraphs = RtfParagraph.Scan(rtf);
            for (int p = paragraphs.Count - 1; p >= 0; p--)
            {
                int[] stops;
                if (TabStops.TryGetValue(p, out stops) && stops.Length > 0)
                    rtf = rtf.Insert(paragraphs[p].TextStart, string.Concat(Array.ConvertAll(stops, t => @"\tx" + t)) + " ");
            }
            return rtf;
        }

        /// <summary>Reads the \tx words of the paragraphs going in at the caret.</summary>
        private void TabStopsFromRtf(string rtf)
        {
            if (TextLength == 0)
                TabStops.Clear();
            int first = ParagraphAt(SelectionStart);
            List<RtfParagraph> paragraphs = RtfParagraph.Scan(rtf);
            for (int p = 0; p < paragraphs.Count; p++)
            {
                MatchCollection stops = Regex.Matches(rtf.Substring(paragraphs[p].Start, paragraphs[p].ParIndex - paragraphs[p].Start), @"\\tx(\d+)");
                if (stops.Count > 0)
                    TabStops[first + p] = stops.Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
            }
        }

        public void Find()
        {
            using (FindDialog dialog = new FindDialog(this, false))
                dialog.ShowDialog(FindForm());
        }

        public void Replace()
        {
            using (FindDialog dialog = new FindDialog(this, true))
                dialog.ShowDialog(FindForm());
        }

        private DialogResult GridDialog(string title, object target)
        {
            using (Form form = NewDialog(title, new Size(380, 340)))
            {
                PropertyGrid grid = new PropertyGrid { SelectedObject = target, Location = new Point(8, 8), Size = new Size(360, 260), ToolbarVisible = false };
                form.Controls.Add(grid);
                return form.ShowDialog(FindForm());
            }
        }

        /// <summary>A fixed dialog of the given client size with OK and Cancel buttons at the bottom.</summary>
        internal static Form NewDialog(string title, Size size)
        {
            Form form = new Form
            {
                Text = title,
                ClientSize = size,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent
            };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(size.Width - 170, size.Height - 34) };
            Button cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(size.Width - 86, size.Height - 34) };
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return form;
        }
    }

    /// <summary>Finds the next match of a text after the selection (from the start again at the
    /// end); in the replace form also replaces the selected match or all matches.</summary>
    internal class FindDialog : Form
    {
        private readonly TextControl _owner;
        private readonly TextBox _what = new TextBox { Name = "what" };
        private readonly TextBox _with = new TextBox { Name = "with" };
        private readonly CheckBox _matchCase = new CheckBox { Text = "Uwzględniaj wielkość liter", Name = "matchCase", AutoSize = true };

        public FindDialog(TextControl owner, bool replace)
        {
            _owner = owner;
            Text = replace ? "Zamień" : "Znajdź";
            ClientSize = new Size(420, replace ? 130 : 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Znajdź:", Location = new Point(10, 14), AutoSize = true });
            _what.SetBounds(90, 10, 200, 20);
            _what.Text = owner.SelectedText;
            Controls.Add(_what);
            int y = 40;
            if (replace)
            {
                Controls.Add(new Label { Text = "Zamień na:", Location = new Point(10, 44), AutoSize = true });
                _with.SetBounds(90, 40, 200, 20);
                Controls.Add(_with);
                y = 70;
            }
            _matchCase.Location = new Point(90, y);
            Controls.Add(_matchCase);
            AddButton("Znajdź następny", 10, (s, e) => FindNext(true));
            if (replace)
            {
                AddButton("Zamień", 40, (s, e) => { ReplaceSelected(); FindNext(true); });
                AddButton("Zamień wszystko", 70, (s, e) => ReplaceAll());
            }
            Button close = AddButton("Zamknij", replace ? 100 : 40, (s, e) => Close());
            CancelButton = close;
        }

        private Button AddButton(string text, int y, EventHandler click)
        {
            Button button = new Button { Text = text, Location = new Point(300, y), Width = 110 };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        private StringComparison Comparison
        {
            get { return _matchCase.Checked ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase; }
        }

        /// <summary>Selects the next match; tells the user when there is none.</summary>
        private bool FindNext(bool tell)
        {
            string what = _what.Text, text = _owner.Text;
            if (what.Length == 0)
                return false;
            int from = _owner.SelectionStart + _owner.SelectionLength;
            int at = text.IndexOf(what, from, Comparison);
            if (at < 0)
                at = text.IndexOf(what, 0, Comparison);
            if (at < 0)
            {
                if (tell)
                    MessageBox.Show(this, "Nie znaleziono tekstu \"" + what + "\".", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            _owner.Select(at, what.Length);
            _owner.ScrollToCaret();
            return true;
        }

        private void ReplaceSelected()
        {
            if (_what.Text.Length > 0 && string.Equals(_owner.SelectedText, _what.Text, Comparison))
                _owner.SelectedText = _with.Text;
        }

        private void ReplaceAll()
        {
            int count = 0;
            string what = _what.Text;
            for (int at = 0; what.Length > 0 && (at = _owner.Text.IndexOf(what, at, Comparison)) >= 0; at += _with.Text.Length)
            {
                _owner.Select(at, what.Length);
                _owner.SelectedText = _with.Text;
                count++;
            }
            MessageBox.Show(this, "Zamieniono wystąpień: " + count + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
