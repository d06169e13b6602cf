/*
 * Handles the editor's formatting and table commands: buttons that open dialogs for font,
 * paragraph, border, tabs, colors and tables, the lower toolbar's toggles, color pickers and combo
 * boxes, and the handlers that keep that toolbar in step with the text. Every handler reads or
 * writes _sptTxtControl.Selection or _sptTxtControl.Tables. InitializeButtonsCommands attaches the
 * toolbar handlers and fills the size and zoom lists. Sizes move between points in the toolbar and
 * units twenty times smaller in the selection, so 12 points is stored as 240.
 * _sptTxtControl_InputPositionChanged reads the selection back into the toolbar, and
 * _cmdFont_Click calls it after applying a font. A data source change rebuilds the field tree from
 * ColumnList.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using TXTextControl.Windows.Forms;
using TXTextControl;
using TXTextControl.FormatSkins2003;
using InheritableBoolean = Janus.Windows.UI.InheritableBoolean;
using ComboStyle = Janus.Windows.EditControls.ComboStyle;

namespace PritaTec
{
    public partial class SputnikTemplateEditor : UserControl
    {
        /// <summary>
        /// Opens the font dialog seeded from the selection's name, size and style flags, then
        /// writes the chosen font back on OK. Only single underline counts as underlined, so any
        /// other underline style opens the dialog without it and is replaced by Single or None on
        /// OK.
        /// </summary>
        private void _cmdFont_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
            if (_sptTxtControl.Selection.Bold)
                style |= System.Drawing.FontStyle.Bold;
            if (_sptTxtControl.Selection.Italic)
                style |= System.Drawing.FontStyle.Italic;
            if (_sptTxtControl.Selection.Underline == FontUnderlineStyle.Single)
                style |= System.Drawing.FontStyle.Underline;
            if (_sptTxtControl.Selection.Strikeout)
                style |= System.Drawing.FontStyle.Strikeout;

            // The selection's size is in twentieths of a point, so 240 becomes 12 points below. A
            // value under 20 would divide to 0, which System.Drawing.Font rejects, so it falls
            // back to 240 (12 points).
            int size = _sptTxtControl.Selection.FontSize;
            if (size < 20)
                size = 240;

            // Integer division truncates: 230 gives 11, not 11.5.
            fontDialog.Font = new System.Drawing.Font(_sptTxtControl.Selection.FontName,
                                    size / 20, style);
            if (fontDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _sptTxtControl.Selection.FontName = fontDialog.Font.Name;
                // The dialog size is rounded to whole points before scaling back. Math.Round
                // rounds halves to even, so 10.5 points becomes 10 and is stored as 200.
                _sptTxtControl.Selection.FontSize = (int)Math.Round(fontDialog.Font.Size) * 20;
                _sptTxtControl.Selection.Bold = fontDialog.Font.Bold;
                _sptTxtControl.Selection.Italic = fontDialog.Font.Italic;
                if (fontDialog.Font.Underline)
                    _sptTxtControl.Selection.Underline = FontUnderlineStyle.Single;
                else
                    _sptTxtControl.Selection.Underline = FontUnderlineStyle.None;
                _sptTxtControl.Selection.Strikeout = fontDialog.Font.Strikeout;
                // Called directly so the bold, italic, underline and font combos show the font
                // just applied.
                _sptTxtControl_InputPositionChanged(this, new EventArgs());
            }
        }

        private void _cmdParagraph_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            _sptTxtControl.ParagraphFormatDialog();
        }

        private void _cmdNumericsAndBullets_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            _sptTxtControl.ListFormatDialog();
        }

        /// <summary>
        /// The frame dialog works in units twenty times larger than the paragraph format, and
        /// values are converted both ways. A remainder is lost, so a distance of 30 shows as 1 and
        /// is written back as 20 on OK. The dialog is disposed after either result.
        /// </summary>
        private void _cmdBorder_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            Dialogs.FrameDialog frameDialog = new Dialogs.FrameDialog();
            frameDialog.Frame = _sptTxtControl.Selection.ParagraphFormat.Frame;
            frameDialog.FrameStyle = _sptTxtControl.Selection.ParagraphFormat.FrameStyle;
            frameDialog.LineDistance = _sptTxtControl.Selection.ParagraphFormat.FrameDistance / 20;
            frameDialog.LineWidth = _sptTxtControl.Selection.ParagraphFormat.FrameLineWidth / 20;
            if (frameDialog.ShowDialog(this) == DialogResult.OK)
            {
                _sptTxtControl.Selection.ParagraphFormat.Frame = frameDialog.Frame;
                _sptTxtControl.Selection.ParagraphFormat.FrameStyle = frameDialog.FrameStyle;
                _sptTxtControl.Selection.ParagraphFormat.FrameDistance = frameDialog.LineDistance * 20;
                _sptTxtControl.Selection.ParagraphFormat.FrameLineWidth = frameDialog.LineWidth * 20;
            }
            frameDialog.Dispose();
        }

        private void _cmdTabs_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            _sptTxtControl.TabDialog();
        }

        /// <summary>
        /// Only stores the color in the font color command. The selection itself is colored by
        /// FontColor_SelectedColorChanged or _cmdFontColor_Click, which read that value.
        /// </summary>
        private void _cmdTextColor_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_uiColorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _cmdFontColor.ControlValue = _uiColorDialog.Color;
            }
        }

        /// <summary>
        /// Does the same for the background command, whose value
        /// FontBackground_SelectedColorChanged and _cmdFontBackground_Click apply.
        /// </summary>
        private void _cmdBacgroundColorFromMenu_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_uiColorDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                _cmdFontBackground.ControlValue = _uiColorDialog.Color;
            }
        }

        /// <summary>
        /// Tables.Add returns false when it cannot insert a table at the input position, and the
        /// user is then told so. The row and column counts from the dialog are passed unchanged.
        /// </summary>
        private void _cmdTableInsertTable_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            PritaTec.Dialogs.TableDialog dialog = new PritaTec.Dialogs.TableDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (!_sptTxtControl.Tables.Add(dialog.Rows, dialog.Columns))
                    MessageBox.Show(this, "W tym miejscu nie można wstawić tabeli",
                        Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            dialog.Dispose();
        }

        /// <summary>
        /// A null GetItem() means there is no table at the input position; every table command
        /// below checks this first and shows a message instead of acting.
        /// </summary>
        private void _cmdTableInsertColumnLeft_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Tables.GetItem() != null)
                _sptTxtControl.Tables.GetItem().Columns.Add(TableAddPosition.Before);
            else
                MessageBox.Show(this, "W tym miejscu nie można dodać kolumny",
                    Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void _cmdTableInsertColumnRight_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Tables.GetItem() != null)
                _sptTxtControl.Tables.GetItem().Columns.Add(TableAddPosition.After);
            else
                MessageBox.Show(this, "W tym miejscu nie można dodać kolumny",
                    Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The RowDialog is created only inside a table and supplies how many rows to insert. The
        /// dialog is disposed whether or not OK was pressed.
        /// </summary>
        private void _cmdTableInsertRowAbowe_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Tables.GetItem() != null)
            {
                Dialogs.RowDialog dialog = new Dialogs.RowDialog();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    _sptTxtControl.Tables.GetItem().Rows.Add(TableAddPosition.Before, dialog.Rows);
                dialog.Dispose();
            }
            else
                MessageBox.Show(this, "W tym miejscu nie można dodać wiersza",
                    Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void _cmdTableInsertRowBelowe_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Tables.GetItem() != null)
            {
                Dialogs.RowDialog dialog = new Dialogs.RowDialog();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    _sptTxtControl.Tables.GetItem().Rows.Add(TableAddPosition.After, dialog.Rows);
                dialog.Dispose();
            }
            else
                MessageBox.Show(this, "W tym miejscu nie można dodać wiersza",
                    Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void _cmdTableDeleteTable_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Tables.GetItem() != null)
                _sptTxtControl.Tables.Remove();
            else
                MessageBox.Show(this, "Tabela do usunięcia nie została wybrana",
                    Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Columns.Remove() can still refuse inside a table. That refusal gets its own message,
        /// separate from the no-table case.
        /// </summary>
        private void _cmdTableDeleteColumn_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Tables.GetItem() != null)
            {
                if (!_sptTxtControl.Tables.GetItem().Columns.Remove())
                    MessageBox.Show(this, "Nie można usunąć wybranej(ych) kolumny(-)",
                        Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                MessageBox.Show(this, "Kolumna do usunięcia nie została wybrana",
                    Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void _cmdTableDeleteRows_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Tables.GetItem() != null)
            {
                if (!_sptTxtControl.Tables.GetItem().Rows.Remove())
                    MessageBox.Show(this, "Nie można usunąć wybranego(ych) wiersza(y)",
                        Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                MessageBox.Show(this, "Wiersz(e) do usunięcia nie został(y) wybrany(e)",
                    Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The select commands share one shape: with a table at the input position they select the
        /// table, the current cell or the current row.
        /// </summary>
        private void _cmdTableSelectTable_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Tables.GetItem() != null)
            {
                _sptTxtControl.Tables.GetItem().Select();
            }
            else
                MessageBox.Show(this, "Kursor powninien znajdować się wewnątrz tabeli do zaznaczenie",
                    Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void _cmdTableSelectCell_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Tables.GetItem() != null)
            {
                _sptTxtControl.Tables.GetItem().Cells.GetItem().Select();
            }
            else
                MessageBox.Show(this, "Kursor powninien znajdować się wewnątrz komórki do zaznaczenie",
                    Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void _cmdTableSelectRows_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Tables.GetItem() != null)
            {
                _sptTxtControl.Tables.GetItem().Rows.GetItem().Select();
            }
            else
                MessageBox.Show(this, "Kursor powninien znajdować się wewnątrz wiersza do zaznaczenie",
                    Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Opens the table format dialog only when there is a table at the input position.
        /// </summary>
        private void _cmdProperties_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Tables.GetItem() != null)
            {
                _sptTxtControl.TableFormatDialog();
            }
            else
                MessageBox.Show(this, "Nie wybrano żadnej tabeli.", Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #region Lower Toolbar ComboBoxes commands

        /// <summary>
        /// Each combo's default is set before its change handler is attached, so the defaults
        /// written here only preset the toolbar and never reach the document.
        /// </summary>
        private void InitializeButtonsCommands()
        {
            _cmdBold.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdBold_Click);
            _cmdItalic.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdItalic_Click);
            _cmdUnderline.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdUnderline_Click);
            _cmdUndo.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdUndo_Click);
            _cmdRedo.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdRedo_Click);
            _cmdTextFormatUpper.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdTextFormatUpper_Click);
            _cmdTextFormatLower.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdTextFormatLower_Click);
            _cmdTextFormatAsInSentence.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdTextFormatAsInSentence_Click);

            _cmdChooseFont.GetUIFontPicker().SelectedValueChanged += new System.EventHandler(this.FontList_SelectedValueChanged);

            //wypełnienie listy czcionkam 
            int[] arr = new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
            // Each item's text is its point number. Items["10"] below and the size lookup in
            // _sptTxtControl_InputPositionChanged use that text as the key.
            foreach (int value in arr)
            {
                Janus.Windows.EditControls.UIComboBoxItem item = new Janus.Windows.EditControls.UIComboBoxItem(value.ToString(), value);
                _cmdChooseFontSize.GetUIComboBox().Items.Add(item);
            }
            _cmdChooseFontSize.GetUIComboBox().SelectedItem = _cmdChooseFontSize.GetUIComboBox().Items["10"];
            _cmdChooseFontSize.GetUIComboBox().SelectedItemChanged += new System.EventHandler(this.FontSizeList_SelectedItemChanged);

            _cmdFontColor.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdFontColor_Click);
            // The red and yellow defaults are set before SelectedColorChanged is subscribed, so
            // they preset the pickers without coloring any text.
            _cmdFontColor.ControlValue = System.Drawing.Color.Red;
            Janus.Windows.EditControls.UIColorPicker uic = _cmdFontColor.GetUIColorPicker();
            uic.SelectedColorChanged += new EventHandler(FontColor_SelectedColorChanged);
            // Both pickers share one More colors handler, which tells them apart by sender.
            uic.MoreColorsButtonClick += new EventHandler(ColorPicker_MoreColorsButtonClick);
            uic.AutomaticButtonText = "Automatyczny";
            uic.MoreColorsButtonText = "Więcej kolorów";

            _cmdFontBackground.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdFontBackground_Click);
            _cmdFontBackground.ControlValue = System.Drawing.Color.Yellow;
            Janus.Windows.EditControls.UIColorPicker uib = _cmdFontBackground.GetUIColorPicker();
            uib.SelectedColorChanged += new EventHandler(FontBackground_SelectedColorChanged);
            uib.MoreColorsButtonClick += new EventHandler(ColorPicker_MoreColorsButtonClick);
            uib.AutomaticButtonText = "Automatyczny";
            uib.MoreColorsButtonText = "Więcej kolorów";

            _cmdAlignLeft.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdAlignLeft_Click);
            _cmdAlignCenter.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdAlignCenter_Click);
            _cmdAlignRight.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdAlignRight_Click);
            _cmdAlignJustify.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdAlignJustify_Click);
            _cmdNumList.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdNumList_Click);
            _cmdBulletList.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdBulletList_Click);
            _cmdControlMarks.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdControlMarks_Click);

            // Each zoom item carries its percent as an int value. DropDownList limits the user to
            // these entries, and ZoomList_SelectedItemChanged casts ControlValue to int.
            int[] zoom = new int[] { 400, 200, 150, 100, 75, 50, 25, 10 };
            foreach (int value in zoom)
            {
                _cmdZoomRatio.GetUIComboBox().Items.Add(value.ToString() + "%", value);
            }
            _cmdZoomRatio.GetUIComboBox().ComboStyle = ComboStyle.DropDownList;
            _cmdZoomRatio.GetUIComboBox().SelectedItemChanged += new System.EventHandler(this.ZoomList_SelectedItemChanged);
        }

        /// <summary>
        /// Default and False both clear bold; only True sets it.
        /// </summary>
        private void _cmdBold_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            switch (_cmdBold.Checked)
            {
                case InheritableBoolean.Default:
                    _sptTxtControl.Selection.Bold = false;
                    break;
                case InheritableBoolean.False:
                    _sptTxtControl.Selection.Bold = false;
                    break;
                case InheritableBoolean.True:
                    _sptTxtControl.Selection.Bold = true;
                    break;
            }
        }

        private void _cmdItalic_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            switch (_cmdItalic.Checked)
            {

                case InheritableBoolean.Default:
                    _sptTxtControl.Selection.Italic = false;
                    break;
                case InheritableBoolean.False:
                    _sptTxtControl.Selection.Italic = false;
                    break;
                case InheritableBoolean.True:
                    _sptTxtControl.Selection.Italic = true;
                    break;
            }
        }

        /// <summary>
        /// Follows the same pattern as bold: only True underlines, and always with a single line.
        /// </summary>
        private void _cmdUnderline_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            switch (_cmdUnderline.Checked)
            {
                case InheritableBoolean.Default:
                    _sptTxtControl.Selection.Underline = FontUnderlineStyle.None;
                    break;
                case InheritableBoolean.False:
                    _sptTxtControl.Selection.Underline = FontUnderlineStyle.None;
                    break;
                case InheritableBoolean.True:
                    _sptTxtControl.Selection.Underline = FontUnderlineStyle.Single;
                    break;
            }
        }
        /// <summary>
        /// Does nothing on an empty selection.
        /// </summary>
        private void _cmdTextFormatUpper_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Selection.Length > 0)
            {
                _sptTxtControl.Selection.Text = _sptTxtControl.Selection.Text.ToUpper();
            }
        }

        private void _cmdTextFormatLower_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Selection.Length > 0)
                _sptTxtControl.Selection.Text = _sptTxtControl.Selection.Text.ToLower();
        }

        /// <summary>
        /// Fixes only the casing of the names returned by SearchingColumnNames: each all-upper or
        /// all-lower occurrence is replaced by the name as listed. With the name "Nazwa", "NAZWA i
        /// nazwa" becomes "Nazwa i Nazwa". Mixed forms such as "nAzwa" stay as they are, and other
        /// words keep their case.
        /// </summary>
        private void _cmdTextFormatAsInSentence_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Selection.Length > 0)
            {
                System.Collections.ArrayList list = _sptTxtControl.SearchingColumnNames();
                string selection = _sptTxtControl.Selection.Text;
                foreach (string item in list)
                {
                    selection = selection.Replace(item.ToUpper(), item);
                    selection = selection.Replace(item.ToLower(), item);
                }
                _sptTxtControl.Selection.Text = selection;
            }
        }
        private void _cmdUndo_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            _sptTxtControl.Undo();
        }
        private void _cmdRedo_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            _sptTxtControl.Redo();
        }

        #endregion

        #region Lower ToolBar Combobox actions

        /// <summary>
        /// This handler is detached while _sptTxtControl_InputPositionChanged sets the picker, so
        /// only the user's picks write a font name into the selection.
        /// </summary>
        private void FontList_SelectedValueChanged(object sender, EventArgs e)
        {
            _sptTxtControl.Selection.FontName = ((System.Drawing.FontFamily)_cmdChooseFont.ControlValue).Name;
        }

        /// <summary>
        /// Text "12" becomes 240 in the selection's units. Text that is not a whole number makes
        /// Convert.ToInt32 throw, and the empty catch leaves the size unchanged.
        /// </summary>
        private void FontSizeList_SelectedItemChanged(object sender, EventArgs e)
        {
            try
            {
                int sel = Convert.ToInt32(_cmdChooseFontSize.GetUIComboBox().Text);
                _sptTxtControl.Selection.FontSize = (sel * 20);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A picked color is applied at once. The null check skips the write when there is no
        /// Selection object.
        /// </summary>
        private void FontColor_SelectedColorChanged(object sender, EventArgs e)
        {
            if (_sptTxtControl.Selection != null)
                _sptTxtControl.Selection.ForeColor = (System.Drawing.Color)_cmdFontColor.ControlValue;
        }
        private void FontBackground_SelectedColorChanged(object sender, EventArgs e)
        {
            if (_sptTxtControl.Selection != null)
                _sptTxtControl.Selection.TextBackColor = (System.Drawing.Color)_cmdFontBackground.ControlValue;
        }
        /// <summary>
        /// Clicking the button itself re-applies the picker's current color, the same write as the
        /// picker's change handler.
        /// </summary>
        private void _cmdFontColor_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Selection != null)
                _sptTxtControl.Selection.ForeColor = (System.Drawing.Color)_cmdFontColor.ControlValue;
        }
        private void _cmdFontBackground_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_sptTxtControl.Selection != null)
                _sptTxtControl.Selection.TextBackColor = (System.Drawing.Color)_cmdFontBackground.ControlValue;
        }
        /// <summary>
        /// The sender decides which command receives the dialog color: the font color picker's own
        /// command, or otherwise the background command.
        /// </summary>
        private void ColorPicker_MoreColorsButtonClick(object sender, EventArgs e)
        {
            if (_uiColorDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                (sender == _cmdFontColor.GetUIColorPicker() ? _cmdFontColor : _cmdFontBackground).ControlValue = _uiColorDialog.Color;
        }
        #endregion

        #region Lower ToolBar Buttons 

        /// <summary>
        /// Clears the other three alignment buttons, so at most one alignment shows as checked,
        /// then sets the paragraph alignment.
        /// </summary>
        private void _cmdAlignLeft_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            _cmdAlignCenter.Checked = InheritableBoolean.False;
            _cmdAlignRight.Checked = InheritableBoolean.False;
            _cmdAlignJustify.Checked = Janus.Windows.UI.InheritableBoolean.False;
            _sptTxtControl.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
        }

        private void _cmdAlignCenter_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            _cmdAlignLeft.Checked = InheritableBoolean.False;
            _cmdAlignRight.Checked = InheritableBoolean.False;
            _cmdAlignJustify.Checked = Janus.Windows.UI.InheritableBoolean.False;
            _sptTxtControl.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
        }

        private void _cmdAlignRight_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            _cmdAlignLeft.Checked = InheritableBoolean.False;
            _cmdAlignCenter.Checked = InheritableBoolean.False;
            _cmdAlignJustify.Checked = Janus.Windows.UI.InheritableBoolean.False;
            _sptTxtControl.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Right;
        }

        private void _cmdAlignJustify_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            _cmdAlignLeft.Checked = InheritableBoolean.False;
            _cmdAlignCenter.Checked = InheritableBoolean.False;
            _cmdAlignRight.Checked = InheritableBoolean.False;
            _sptTxtControl.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Justify;
        }

        /// <summary>
        /// Numbered and bulleted lists exclude each other, so checking one unchecks the other.
        /// Unchecking removes the list only when the other button is also off.
        /// </summary>
        private void _cmdNumList_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_cmdNumList.Checked == Janus.Windows.UI.InheritableBoolean.True)
            {
                _sptTxtControl.Selection.ListFormat.Type = TXTextControl.ListType.Numbered;
                _cmdBulletList.Checked = InheritableBoolean.False;
            }
            else
            {
                if (_cmdBulletList.Checked == InheritableBoolean.False)
                    _sptTxtControl.Selection.ListFormat.Type = TXTextControl.ListType.None;
            }
        }

        private void _cmdBulletList_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (_cmdBulletList.Checked == Janus.Windows.UI.InheritableBoolean.True)
            {
                _sptTxtControl.Selection.ListFormat.Type = TXTextControl.ListType.Bulleted;
                _cmdNumList.Checked = InheritableBoolean.False;
            }
            else
            {
                if (_cmdNumList.Checked == InheritableBoolean.False)
                    _sptTxtControl.Selection.ListFormat.Type = TXTextControl.ListType.None;
            }
        }

        private void _cmdControlMarks_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            _sptTxtControl.ControlChars = _cmdControlMarks.IsChecked;
        }
        /// <summary>
        /// ControlValue is the int added in InitializeButtonsCommands, for example 150 for "150%".
        /// </summary>
        private void ZoomList_SelectedItemChanged(object sender, EventArgs e)
        {
            _sptTxtControl.ZoomFactor = (int)_cmdZoomRatio.ControlValue;
        }

        #endregion

        /// <summary>
        /// Reads the selection back into the lower toolbar. Reading Bold is tried up to five times,
        /// and an exception moves on to the next try. After five failures the bold button keeps its
        /// old state, and the remaining updates still run.
        /// </summary>
        private void _sptTxtControl_InputPositionChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    _cmdBold.IsChecked = _sptTxtControl.Selection.Bold;
                }
                catch (Exception)
                {
                    continue;
                }
                break;
            }
            _cmdItalic.IsChecked = _sptTxtControl.Selection.Italic;
            if (_sptTxtControl.Selection.Underline == FontUnderlineStyle.Single)
                _cmdUnderline.Checked = InheritableBoolean.True;
            else
                _cmdUnderline.Checked = InheritableBoolean.False;

            try
            {
                // The picker's handler is detached while its value is set; otherwise
                // FontList_SelectedValueChanged would write the same font back into the selection.
                // The handler is attached again on both the try and the catch path.
                _cmdChooseFont.GetUIFontPicker().SelectedValueChanged-=new EventHandler(this.FontList_SelectedValueChanged); 
                _cmdChooseFont.GetUIFontPicker().SelectedValue = new System.Drawing.FontFamily(_sptTxtControl.Selection.FontName);
                _cmdChooseFont.GetUIFontPicker().SelectedValueChanged+=new EventHandler(this.FontList_SelectedValueChanged); 
            }
            catch (Exception)
            {
                // Reached when the FontFamily constructor throws, for example for a font name that
                // is not installed. The name is then shown as plain text in the picker.
                _cmdChooseFont.GetUIFontPicker().Text = _sptTxtControl.Selection.FontName;
                _cmdChooseFont.GetUIFontPicker().SelectedValueChanged+=new EventHandler(this.FontList_SelectedValueChanged); 
            }

            //zaznaczanie właściwej pozycji w liście
            try
            {
                // Converts to points and selects the item with that text, so 240 selects "12".
                // Integer division shows 230 as 11. If the lookup throws, the catch writes the
                // number as text so that the size still shows.
                _cmdChooseFontSize.GetUIComboBox().SelectedItem = _cmdChooseFontSize.GetUIComboBox().Items[(_sptTxtControl.Selection.FontSize / 20).ToString()];
            }
            catch (Exception)
            {
                _cmdChooseFontSize.GetUIComboBox().Text = (_sptTxtControl.Selection.FontSize / 20).ToString();
            }
            
            // All four buttons are cleared first, so an alignment not matched below leaves none of
            // them checked.
            _cmdAlignLeft.Checked = InheritableBoolean.False;
            _cmdAlignRight.Checked = InheritableBoolean.False;
            _cmdAlignCenter.Checked = InheritableBoolean.False;
            _cmdAlignJustify.Checked = InheritableBoolean.False;

            switch (_sptTxtControl.Selection.ParagraphFormat.Alignment)
            {
                case (TXTextControl.HorizontalAlignment.Left):
                    _cmdAlignLeft.Checked = InheritableBoolean.True;
                    break;
                case (TXTextControl.HorizontalAlignment.Right):
                    _cmdAlignRight.Checked = InheritableBoolean.True;
                    break;
                case (TXTextControl.HorizontalAlignment.Center):
                    _cmdAlignCenter.Checked = InheritableBoolean.True;
                    break;
                case (TXTextControl.HorizontalAlignment.Justify):
                    _cmdAlignJustify.Checked = Janus.Windows.UI.InheritableBoolean.True;
                    break;
            }

            // Each list toggle is on only for its own list type; any other type turns both off.
            _cmdBulletList.IsChecked = (_sptTxtControl.Selection.ListFormat.Type == ListType.Bulleted);
            _cmdNumList.IsChecked = (_sptTxtControl.Selection.ListFormat.Type == ListType.Numbered);
            _sptTxtControl.EnsurePolishLanguage();
        }

        /// <summary>
        /// A right click with nothing selected first moves the input position to the click point,
        /// so the table check below uses the clicked spot; an existing selection is kept. The
        /// context menu then gains or loses the table commands.
        /// </summary>
        private void _sptTxtControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (_sptTxtControl.Selection.Length == 0)
                    _sptTxtControl.InputPosition = new InputPosition(new System.Drawing.Point(e.X, e.Y));
                if (_sptTxtControl.Tables.GetItem() != null)
                {
                    // The presence of _cmdTableDelete stands for the whole group, so the four
                    // entries are added only once over repeated right clicks.
                    if (!_uiSputnikTXContextMenu.Commands.Contains(_cmdTableDelete.Key))
                    {
                        _uiSputnikTXContextMenu.Commands.Add(_cmdTableDelete);
                        _uiSputnikTXContextMenu.Commands.Add(_cmdTableSelect);
                        Janus.Windows.UI.CommandBars.UICommand sep = _uiSputnikTXContextMenu.Commands.AddSeparator();
                        // The separator gets a fixed key so that the else branch can find and
                        // remove it.
                        sep.Key = "separatorek";
                        _uiSputnikTXContextMenu.Commands.Add(_cmdProperties);
                    }
                }
                else
                {
                    // Each entry is removed by key only if it is present, so this does nothing
                    // when the menu holds no table commands.
                    if (_uiSputnikTXContextMenu.Commands.Contains(_cmdTableDelete.Key))
                        _uiSputnikTXContextMenu.Commands.Remove(_uiSputnikTXContextMenu.Commands[_cmdTableDelete.Key]);
                    if (_uiSputnikTXContextMenu.Commands.Contains(_cmdProperties.Key))
                        _uiSputnikTXContextMenu.Commands.Remove(_uiSputnikTXContextMenu.Commands[_cmdProperties.Key]);
                    if (_uiSputnikTXContextMenu.Commands.Contains(_cmdTableSelect.Key))
                        _uiSputnikTXContextMenu.Commands.Remove(_uiSputnikTXContextMenu.Commands[_cmdTableSelect.Key]);
                    if (_uiSputnikTXContextMenu.Commands.Contains("separatorek"))
                        _uiSputnikTXContextMenu.Commands.Remove(_uiSputnikTXContextMenu.Commands["separatorek"]);
                }
            }
        }

        /// <summary>
        /// Rebuilds the field tree whenever the data source changes.
        /// </summary>
        private void _sptTxtControl_DataSourceChanged(object sender, EventArgs e)
        {
            FillTreeWithItems();
        }

        /// <summary>
        /// A null ColumnList leaves the current tree as it is instead of clearing it.
        /// </summary>
        private void FillTreeWithItems()
        {
            if (_sptTxtControl.ColumnList != null)
            {
                _uiTree.Nodes.Clear();
                fillNode(null, _sptTxtControl.ColumnList);
                _uiTree.ExpandAll();
            }
        }

        /// <summary>
        /// Walks the ItemsTable depth first: with a null mainNode it adds root nodes, otherwise
        /// children of mainNode. Each node's Tag keeps its ItemColumn, and a non-null nested
        /// ItemsTable is filled beneath that node, with no limit on depth.
        /// </summary>
        private void fillNode(TreeNode mainNode, ItemsTable list)
        {
            TreeNode node;
            foreach (ItemColumn items in list)
            {
                node = null;
                if (mainNode == null)
                    node=_uiTree.Nodes.Add(items.ShowName);
                else
                    node = mainNode.Nodes.Add(items.ShowName);
                if (node != null)
                {
                    node.Tag = items;
                    if (items.ItemsTable != null)
                        fillNode(node, items.ItemsTable);
                }
            }
        }
    }
}
