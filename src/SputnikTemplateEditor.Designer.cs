namespace PritaTec
{
    partial class SputnikTemplateEditor
    {
        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        /// <remarks>
        /// Ponieważ w programie Visual Studio dostawcy zdarzeń nie są automatycznie usuwane, ważnym jest, aby ręczne się
        /// usuwało odbiorców zdarzeń.
        /// </remarks>
        #region Wymagane przez zapytanie o odśmiecacz
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
            if (!disposing) return;

            _cmdNew.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdNew_Click);
            _cmdOpen.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdOpen_Click);
            _cmdOpen2.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdOpenFromDB_Click);
            _cmdOpenFromDB.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdOpenFromDB_Click);

            _cmdSave.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdSave_Click);
            _cmdSave2.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdSave_Click);

            _cmdSaveLoacal.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdSaveLoacal_Click);
            _cmdSaveToDB.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdSaveToDB_Click);
            _cmdSaveLocalAs.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdSaveLocalAs_Click);
            _cmdSaveToDBAs.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdSaveToDBAs_Click);

            _cmdPageSetup.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdPageSetup_Click);
            _cmdPrintingView.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdPrintingView_Click);
            _cmdExit.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdExit_Click);

            _cmdCopy.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdCopy_Click);
            _cmdPaste.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdPaste_Click);
            _cmdCut.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdCut_Click);
            _cmdSelectAll.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdSelectAll_Click);
            _cmdFind.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdFind_Click);
            _cmdReplace.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdReplace_Click);

            _cmdNormalView.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdNormalView_Click);
            _cmdPageArrangement.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdPageArrangement_Click);
            _cmdHeader.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdHeader_Click);
            _cmdFooter.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdFooter_Click);
            _cmdButtonsBar.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdButtonsBar_Click);
            _cmdRuler.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdRuler_Click);
            _cmdStatusBar.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdStatusBar_Click);

            _cmdDBTextFields.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdDBTextFields_Click);
            _cmdInsertFile.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdInsertFile_Click);
            _cmdInsertPicture.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdInsertPicture_Click);
            _cmdInsertPageEnd.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdInsertPageEnd_Click);
            _cmdInsertPageNumber.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdInsertPageNumber_Click);
            _cmdInsertTodayDate.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdInsertTodayDate_Click);

            _cmdFont.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdFont_Click);
            _cmdParagraph.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdParagraph_Click);
            _cmdNumericsAndBullets.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdNumericsAndBullets_Click);
            _cmdBorder.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdBorder_Click);
            _cmdTabs.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdTabs_Click);
            _cmdTextColor.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdTextColor_Click);
            _cmdBacgroundColorFromMenu.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdBacgroundColorFromMenu_Click);

            _cmdTableInsertTable.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdTableInsertTable_Click);
            _cmdTableInsertColumnLeft.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdTableInsertColumnLeft_Click);
            _cmdTableInsertColumnRight.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdTableInsertColumnRight_Click);
            _cmdTableInsertRowAbowe.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdTableInsertRowAbowe_Click);
            _cmdTableInsertRowBelowe.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdTableInsertRowBelowe_Click);
            _cmdTableDeleteTable.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdTableDeleteTable_Click);
            _cmdTableDeleteColumn.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdTableDeleteColumn_Click);
            _cmdTableDeleteRows.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdTableDeleteRows_Click);
            _cmdTableSelectTable.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdTableSelectTable_Click);
            _cmdTableSelectCell.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdTableSelectCell_Click);
            _cmdTableSelectRows.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdTableSelectRows_Click);

            _cmdProperties.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdProperties_Click);

            _sptTxtControl.DataSourceChanged -= new System.EventHandler(_sptTxtControl_DataSourceChanged);
            _sptTxtControl.MergedChanged -= new System.EventHandler(_sptTxtControl_MergedChanged);
            _sptTxtControl.MouseDown -= new System.Windows.Forms.MouseEventHandler(_sptTxtControl_MouseDown);
            _sptTxtControl.InputPositionChanged -= new System.EventHandler(_sptTxtControl_InputPositionChanged);
            _sptTxtControl.DragDrop -= new System.Windows.Forms.DragEventHandler(_sptTxtControl_DragDrop);

            _uiInsertButton.Click -= new System.EventHandler(this._uiInsertButton_Click);
            podstawbutton.CheckedChanged -= new System.EventHandler(this.podstawbutton_CheckedChanged);
            _uiTree.DoubleClick -= new System.EventHandler(_uiTree_DoubleClick);
            _uiTree.ItemDrag -= new System.Windows.Forms.ItemDragEventHandler(this._uiTree_ItemDrag);
            Load -= new System.EventHandler(SputnikTemplateEditor_Load);

            _cmdBold.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdBold_Click);
            _cmdItalic.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdItalic_Click);
            _cmdUnderline.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdUnderline_Click);
            _cmdUndo.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdUndo_Click);
            _cmdRedo.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdRedo_Click);
            if (_cmdChooseFont.GetUIFontPicker() != null)
                _cmdChooseFont.GetUIFontPicker().SelectedValueChanged -= new System.EventHandler(FontList_SelectedValueChanged);
            if (_cmdChooseFontSize.GetUIComboBox() != null)
                _cmdChooseFontSize.GetUIComboBox().SelectedItemChanged -= new System.EventHandler(FontSizeList_SelectedItemChanged);
            _cmdFontColor.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdFontColor_Click);
            if (_cmdFontColor.GetUIColorPicker() != null)
            {
                Janus.Windows.EditControls.UIColorPicker uiColorPicker = _cmdFontColor.GetUIColorPicker();
                uiColorPicker.SelectedColorChanged -= new System.EventHandler(FontColor_SelectedColorChanged);
                uiColorPicker.MoreColorsButtonClick -= new System.EventHandler(ColorPicker_MoreColorsButtonClick);
            }
            _cmdFontBackground.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdFontBackground_Click);
            if (_cmdFontBackground.GetUIColorPicker() != null)
            {
                Janus.Windows.EditControls.UIColorPicker uiColorPicker = _cmdFontBackground.GetUIColorPicker();
                uiColorPicker.SelectedColorChanged -= new System.EventHandler(FontBackground_SelectedColorChanged);
                uiColorPicker.MoreColorsButtonClick -= new System.EventHandler(ColorPicker_MoreColorsButtonClick);
            }
            _cmdAlignLeft.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdAlignLeft_Click);
            _cmdAlignCenter.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdAlignCenter_Click);
            _cmdAlignRight.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdAlignRight_Click);
            _cmdAlignJustify.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdAlignJustify_Click);
            _cmdNumList.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdNumList_Click);
            _cmdBulletList.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdBulletList_Click);
            _cmdControlMarks.Click -= new Janus.Windows.UI.CommandBars.CommandEventHandler(_cmdControlMarks_Click);
            if (_cmdZoomRatio.GetUIComboBox() != null)
                _cmdZoomRatio.GetUIComboBox().SelectedItemChanged -= new System.EventHandler(ZoomList_SelectedItemChanged);

            _uiTree.DoubleClick -= new System.EventHandler(_uiTree_DoubleClick);
            _uiSecondPanel.VisibleChanged -= new System.EventHandler(_uiSecondPanel_VisibleChanged);

            _uiCommandManager.Dispose();

            _allColors = null;
        }
        #endregion
    }
}
