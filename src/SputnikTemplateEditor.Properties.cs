/*
 * Exposes the editor's public settings and its tree-to-document insertion, and maps each ViewModes
 * value onto command visibility, enabled state and the control's edit mode. Setting ViewingMode,
 * UsingDataBaseCommands, ShowingExitCommand or AllColors applies the change at once.
 * ViewModeChangedMethod first resets the designer commands, then calls ReadOnlyDesigner,
 * DesignerCommandsVisible and usingDataBaseCommandsChanged in a mode-specific order, so a later
 * call overrides an earlier one for the commands they share. Merging data into the template forces
 * ReadOnly and remembers the previous mode until the data is unmerged. SputnikTemplateEditorColors
 * holds a color scheme that SetColors pushes down the whole control tree.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Resources;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI;
using TXTextControl;
using TXTextControl.Tools;
using System.Threading;
using Janus.Windows.UI.Dock;
using Janus.Windows.EditControls;

namespace PritaTec
{
    public partial class SputnikTemplateEditor : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Scans only the top-level tree nodes, each of whose Tag must be an ItemColumn. It fills
        /// the first node whose ItemsTable has the given TableNumber and stops; with no match,
        /// nothing happens.
        /// </summary>
        private void showSelectedNodeExpanded(string tableNumber)
        {
            ItemColumn itemColumn;
            foreach (TreeNode node in _uiTree.Nodes)
            {
                itemColumn = (ItemColumn)node.Tag;
                if (itemColumn.ItemsTable != null)
                {
                    if (itemColumn.ItemsTable.TableNumber == tableNumber)
                    {
                        fillNode(node, itemColumn.ItemsTable); break;
                    }
                }
            }
        }

        /// <summary>
        /// Checking the button merges all data into the template and unchecking it unmerges. Either
        /// action happens only when a data set with at least one table is present.
        /// </summary>
        private void podstawbutton_CheckedChanged(object sender, EventArgs e)
        {
            if (_sptTxtControl.DataSource != null && _sptTxtControl.DataSource.Tables.Count > 0)
            {
                if (!podstawbutton.Checked)
                {
                    // The button is disabled while the merge or unmerge runs, so it cannot be
                    // toggled again midway.
                    podstawbutton.Enabled = false;
                    _sptTxtControl.UnMerge();
                    podstawbutton.Enabled = true;
                }
                else
                {
                    podstawbutton.Enabled = false;
                    _sptTxtControl.MergeAll();
                    podstawbutton.Enabled = true;
                }
            }
            else
            {
                // Without a data set holding at least one table, the button is forced back to
                // unchecked. That change raises this handler again, which lands here once more and
                // changes nothing further.
                podstawbutton.Enabled = true;
                podstawbutton.Checked = false;
            }
        }

        private void _uiInsertButton_Click(object sender, System.EventArgs e)
        {
            // Reuses the double-click logic, so the button inserts whatever node is selected in
            // the tree.
            _uiTree_DoubleClick(this, null);
        }

        /// <summary>
        /// Does nothing when no node is selected. A node without ItemsTable inserts its ShowName at
        /// the selection.
        /// </summary>
        private void _uiTree_DoubleClick(object sender, System.EventArgs e)
        {
            if (_uiTree.SelectedNode != null)
            {
                ItemColumn itemColumn = (ItemColumn)_uiTree.SelectedNode.Tag;
                if (itemColumn.ItemsTable == null)
                {
                    insertText(itemColumn.ShowName);
                }
                else
                {
                    // A table node adds a 1 by 1 table whose id is tableNumber. The counter
                    // advances only when the add succeeds, so each created table gets the next id;
                    // a failed add shows a message and keeps the counter.
                    if (_sptTxtControl.Tables.Add(1, 1, tableNumber)) tableNumber++;
                    else
                    System.Windows.Forms.MessageBox.Show("Nie można w tym miejscu utworzyć tabeli.", Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Keeps the view mode and the merge button in step with the control's merged state,
        /// whatever caused the change.
        /// </summary>
        private void _sptTxtControl_MergedChanged(object sender, EventArgs e)
        {
            if (_sptTxtControl.IsMerged)
            {
                // The earlier mode is stored before ViewingMode is set, because the setter
                // overwrites _viewMode. A repeated merge event keeps the first stored mode.
                // Unmerge restores that mode, or Full when none was stored, and then clears it.
                if (_modeBeforeMerge == null) _modeBeforeMerge = _viewMode;
                ViewingMode = ViewModes.ReadOnly;
            }
            else
            {
                ViewingMode = _modeBeforeMerge ?? ViewModes.Full;
                _modeBeforeMerge = null;
            }

            // The handler is detached while the checkbox is synced, so this programmatic change
            // does not trigger another merge or unmerge.
            if (podstawbutton.Checked != _sptTxtControl.IsMerged)
            {
                podstawbutton.CheckedChanged -= new System.EventHandler(podstawbutton_CheckedChanged);
                podstawbutton.Checked = _sptTxtControl.IsMerged;
                podstawbutton.CheckedChanged += new System.EventHandler(podstawbutton_CheckedChanged);
            }
        }

        private void _uiTree_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // Only the node's visible text is dragged, so a drop inserts that text and nothing of
            // the node's Tag.
            this.DoDragDrop(((TreeNode)e.Item).Text, DragDropEffects.Move);
        }

        private void _sptTxtControl_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // The input position moves to the drop point, converted from screen to control
            // coordinates, before the dropped string is inserted there.
            _sptTxtControl.InputPosition = new InputPosition(_sptTxtControl.PointToClient(Cursor.Position));
            insertText((string)e.Data.GetData(typeof(string)));
        }
        private void insertText(string txt)
        {
            _sptTxtControl.Selection.Text = txt;
        }
        private void _sptTxtControl_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Drops are accepted only while the document is not merged; otherwise Effect keeps its
            // default and the drop is refused.
            if (!_sptTxtControl.IsMerged)
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        public SptTextControl SptTxtControlEngine
        {
            get
            {
                return _sptTxtControl;
            }
        }

        public void SetDataSource(System.Data.DataSet dataSource, string mainTable)
        {
            // Forwards the data set and the name of its main table to the control, which merging
            // then uses.
            _sptTxtControl.SetDataSource(dataSource, mainTable);
        }


        
        public string ConnectionString
        {
            get
            {
                // Reads and writes Utils.ConnectionString directly; the editor keeps no copy of
                // its own.
                return Utils.ConnectionString;
            }
            set
            {
                Utils.ConnectionString = value;
            }
        }

        public bool IsDirty
        {
            get
            {
                return _sptTxtControl.IsDirty;
            }
        }
 
        [System.ComponentModel.Browsable(false)]
        public ViewModes ViewingMode
        {
            get
            {
                return _viewMode;
            }
            set
            {
                _viewMode = value;
                ViewModeChangedMethod();
                if (onViewingModeChanged != null) onViewingModeChanged(this, null);
            }
        }

        /// <summary>
        /// Applies _viewMode to the commands, panels and edit mode.
        /// </summary>
        private void ViewModeChangedMethod()
        {
            ResetDesignerCommands();
            switch (_viewMode)
            {
                case ViewModes.Full :
                    // Full only makes the document editable. Command visibility stays as
                    // ResetDesignerCommands left it, so _cmdDBTextFields remains hidden.
                    ReadOnlyDesigner(false);
                    break;
                case ViewModes.Designer:
                    ReadOnlyDesigner(false);
                    DesignerCommandsVisible(true);
                    usingDataBaseCommandsChanged();
                    break;
                case ViewModes.Viewer:
                    // Viewer hides the designer commands, then lets usingDataBaseCommandsChanged
                    // set the database commands, and finally locks the document.
                    DesignerCommandsVisible(false);
                    usingDataBaseCommandsChanged();
                    ReadOnlyDesigner(true);
                    break;
                case ViewModes.Editor:
                    // Editor keeps the current edit mode and commands but hides the fields panel.
                    // The handler is attached first, so hiding the panel runs it, and it keeps the
                    // panel hidden for this mode.
                    _uiSecondPanel.VisibleChanged += new System.EventHandler(_uiSecondPanel_VisibleChanged);
                    _uiSecondPanel.Visible = false;
                    _cmdDBTextFields.Visible = InheritableBoolean.False;
                    break;
                case ViewModes.ReadOnly:
                    ReadOnlyDesigner(true);
                    break;
            }
        }

        public event System.EventHandler ViewingModeChanged
        {
            // Adds the handler without locking. The current delegate is combined with the new one
            // and swapped in by CompareExchange only if the field has not changed meanwhile;
            // otherwise the loop retries with the fresh value, so concurrent adds and removes do
            // not lose handlers.
            add
            {
                System.EventHandler handlerPrev;
                System.EventHandler handlerCur = this.onViewingModeChanged;
                do
                {
                    handlerPrev = handlerCur;
                    System.EventHandler handlerNew = (System.EventHandler)System.Delegate.Combine(handlerPrev, value);
                    handlerCur = System.Threading.Interlocked.CompareExchange(ref onViewingModeChanged, handlerNew, handlerPrev);
                }
                while (handlerCur != handlerPrev);
            }
            remove
            {
                // Same compare-and-swap loop as add, using Delegate.Remove; removing a handler
                // that is not attached leaves the field as it was.
                System.EventHandler handlerPrev;
                System.EventHandler handlerCur = this.onViewingModeChanged;
                do
                {
                    handlerPrev = handlerCur;
                    System.EventHandler handlerNew = (System.EventHandler)System.Delegate.Remove(handlerPrev, value); 
                    handlerCur = System.Threading.Interlocked.CompareExchange(ref onViewingModeChanged, handlerNew, handlerPrev); 
                }
                while (handlerCur != handlerPrev);
            }
        }

        /// <summary>
        /// Switches between editable and read-only: sets the control's edit mode, shows the ruler
        /// only when editable, and resizes the document area to match.
        /// </summary>
        private void ReadOnlyDesigner(bool value)
        {
            if (value) _sptTxtControl.EditMode = TXTextControl.EditMode.ReadOnly;
            else _sptTxtControl.EditMode = TXTextControl.EditMode.Edit;

            _uiRulerBar.Visible = !value;
            if (!value)
            {
                // With the ruler shown, the document starts at 25 and fills the panel minus status
                // bar and ruler; for example, a 600 panel, a 22 status bar and a 25 ruler give a
                // height of 553. Read-only starts at 0 and subtracts the status bar plus 2.
                _sptTxtControl.Top = 25;
                _sptTxtControl.Height = _uiMainPanel.Height - _uiStatusBar.Height - _uiRulerBar.Height;
            }
            else
            {
                _sptTxtControl.Top = 0;
                _sptTxtControl.Height = _uiMainPanel.Height - _uiStatusBar.Height - 2;
            }

            // The value feeds Enabled, not Visible: False in read-only, True otherwise, for every
            // editing command listed.
            InheritableBoolean visibility = value ? InheritableBoolean.False : InheritableBoolean.True;
            _cmdAlignCenter.Enabled = visibility;
            _cmdAlignJustify.Enabled = visibility;
            _cmdAlignLeft.Enabled = visibility;
            _cmdAlignRight.Enabled = visibility;
            _cmdBacgroundColorFromMenu.Enabled = visibility;
            _cmdBold.Enabled = visibility;
            _cmdBorder.Enabled = visibility;
            _cmdBulletList.Enabled = visibility;
            _cmdChooseFont.Enabled = visibility;
            _cmdChooseFontSize.Enabled = visibility;
            _cmdCreateTableButton.Enabled = visibility;
            _cmdCut.Enabled = visibility;
            _cmdDeleteTableColumn1.Enabled = visibility;
            _cmdFont.Enabled = visibility;
            _cmdFontBackground.Enabled = visibility;
            _cmdFontColor.Enabled = visibility;
            _cmdFooter.Enabled = visibility;
            _cmdHeader.Enabled = visibility;
            _cmdInsertFile.Enabled = visibility;
            _cmdInsertPageEnd.Enabled = visibility;
            _cmdInsertPageNumber.Enabled = visibility;
            _cmdInsertPicture.Enabled = visibility;
            _cmdInsertTodayDate.Enabled = visibility;
            _cmdItalic.Enabled = visibility;
            _cmdNew.Enabled = visibility;
            _cmdNumList.Enabled = visibility;
            _cmdNumericsAndBullets.Enabled = visibility;
            _cmdOpen2.Enabled = visibility;
            _cmdOpen.Enabled = visibility;
            _cmdOpenFromDB.Enabled = visibility;
            _cmdParagraph.Enabled = visibility;
            _cmdPaste.Enabled = visibility;
            _cmdProperties.Enabled = visibility;
            _cmdRedo.Enabled = visibility;
            _cmdReplace.Enabled = visibility;
            _cmdSave.Enabled = visibility;
            _cmdSave2.Enabled = visibility;
            _cmdSaveToDB.Enabled = visibility;
            _cmdSaveToDBAs.Enabled = visibility;
            _cmdTableDelete.Enabled = visibility;
            _cmdTableInsert.Enabled = visibility;
            _cmdTabs.Enabled = visibility;
            _cmdTextColor.Enabled = visibility;
            _cmdUnderline.Enabled = visibility;
            _cmdUndo.Enabled = visibility;
            _uiInsertButton.Enabled = !value;
            // Removing first and re-adding only when editable keeps at most one subscription. A
            // double-click therefore never inserts twice, and it does nothing in read-only modes.
            _uiTree.DoubleClick -= new System.EventHandler(_uiTree_DoubleClick);
            if (!value)
            {
                _uiTree.DoubleClick += new System.EventHandler(_uiTree_DoubleClick);
            }


        }

        /// <summary>
        /// Detaches the fields-panel handler and hides the fields command, so each mode starts from
        /// the same state before adding its own changes.
        /// </summary>
        private void ResetDesignerCommands()
        {
            _uiSecondPanel.VisibleChanged -= new System.EventHandler(_uiSecondPanel_VisibleChanged);
            _cmdDBTextFields.Visible = InheritableBoolean.False;
        }

        /// <summary>
        /// Shows or hides the text-buttons command bar together with the designer's file, edit,
        /// table and insert commands.
        /// </summary>
        private void DesignerCommandsVisible(bool visible)
        {
            _uiCommandManager.CommandBars["_uiTextButtonsCommandBar"].Visible = visible;

            InheritableBoolean visibility = visible ? InheritableBoolean.True : InheritableBoolean.False;
            _cmdOpenFromDB.Visible = visibility;
            _cmdSave.Visible = visibility;
            _cmdSave2.Visible = visibility;
            _cmdSaveLoacal.Visible = visibility;
            _cmdSaveToDB.Visible = visibility;
            _cmdSaveToDBAs.Visible = visibility;
            _cmdOpen2.Visible = visibility;
            _cmdOpen.Visible = visibility;
            _cmdOpen21.Visible = visibility;
            _cmdEdit.Visible = visibility;
            _cmdOpen.Visible = visibility;
            _cmdNew.Visible = visibility;
            _cmdFormat.Visible = visibility;
            _cmdTable.Visible = visibility;
            _cmdInsert.Visible = visibility;
            _cmdCut.Visible = visibility;
            _cmdPaste.Visible = visibility;
            _cmdButtonsBar.Visible = visibility;
            _cmdDBTextFields.Visible = visibility;
            _cmdTableInsertTable.Visible = visibility;
            _cmdTableDelete.Visible = visibility;
            _cmdTableInsert.Visible = visibility;
            _cmdTableSelect.Visible = visibility;
            _cmdControlMarks.Visible = visibility;
            _cmdCreateTableButton.Visible = visibility;
            _cmdTabs.Visible = visibility;
            _cmdUndo.Visible = visibility;
            _cmdRedo.Visible = visibility;
            _cmdHeaderAndFooter.Visible = visibility;
            // The panel handler is attached and then called directly, so the panel takes its
            // mode's visibility now rather than at the next visibility change.
            _uiSecondPanel.VisibleChanged += new System.EventHandler(_uiSecondPanel_VisibleChanged);
            _uiSecondPanel_VisibleChanged(null, null);
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool UsingDataBaseCommands
        {
            // Turning the value on or off also shows or hides the database commands at once.
            get
            {
                return _usingDataBaseCommands;
            }
            set
            {
                _usingDataBaseCommands = value;
                usingDataBaseCommandsChanged();
            }
        }

        /// <summary>
        /// Shows or hides the database save, open and manage commands. In Designer and Viewer this
        /// runs after DesignerCommandsVisible, so its setting wins for those commands.
        /// </summary>
        private void usingDataBaseCommandsChanged()
        {
            if (_usingDataBaseCommands)
            {
                _cmdSaveToDB.Visible = InheritableBoolean.True;
                _cmdSaveToDBAs.Visible = InheritableBoolean.True;
                _cmdOpenFromDB.Visible = InheritableBoolean.True;
                _cmdOpenFromDB.Visible = InheritableBoolean.True;
                _cmdManageTemplates.Visible = InheritableBoolean.True;

            }
            else
            {
                _cmdSaveToDB.Visible = InheritableBoolean.False;
                _cmdSaveToDBAs.Visible = InheritableBoolean.False;
                _cmdOpenFromDB.Visible = InheritableBoolean.False;
                _cmdOpenFromDB.Visible = InheritableBoolean.False;
                _cmdManageTemplates.Visible = InheritableBoolean.False;
            }
        }

        /// <summary>
        /// Setting the value also shows or hides the exit command at once.
        /// </summary>
        public bool ShowingExitCommand
        {
            get
            {
                return _showingExitCommand;
            }
            set
            {
                _showingExitCommand = value;
                _showingExitCommandChanged();
            }
        }

        private void _showingExitCommandChanged()
        {
            _cmdExit.Visible = _showingExitCommand ? InheritableBoolean.True : InheritableBoolean.False;
        }


        public event System.EventHandler ExitSputnikTemplateEditor
        {
            // Same lock-free compare-and-swap add as ViewingModeChanged, for the event raised by
            // the exit command.
            add
            {
                System.EventHandler handlerPrev;
                System.EventHandler handlerCur = this.onExitSputnikTemplateEditor;
                do
                {
                    handlerPrev = handlerCur;
                    System.EventHandler handlerNew = (System.EventHandler)System.Delegate.Combine(handlerPrev, value);
                    handlerCur = System.Threading.Interlocked.CompareExchange(ref onExitSputnikTemplateEditor, handlerNew, handlerPrev);
                }
                while (handlerCur != handlerPrev);
            }
            remove
            {
                // Same compare-and-swap loop as add, using Delegate.Remove.
                System.EventHandler handlerPrev;
                System.EventHandler handlerCur = this.onExitSputnikTemplateEditor;
                do
                {
                    handlerPrev = handlerCur;
                    System.EventHandler handlerNew = (System.EventHandler)System.Delegate.Remove(handlerPrev, value); 
                    handlerCur = System.Threading.Interlocked.CompareExchange(ref onExitSputnikTemplateEditor, handlerNew, handlerPrev); 
                }
                while (handlerCur != handlerPrev);
            }
        }


        /// <summary>
        /// While attached, this overrides any visibility change with the mode's rule: hidden in
        /// Viewer and Editor, shown in every other mode. Detaching during its own change stops the
        /// assignment from re-entering the handler.
        /// </summary>
        private void _uiSecondPanel_VisibleChanged(object sender, EventArgs e)
        {
            _uiSecondPanel.VisibleChanged -= new System.EventHandler(_uiSecondPanel_VisibleChanged);
            if (_viewMode == ViewModes.Viewer || _viewMode == ViewModes.Editor)
            {
                _uiSecondPanel.Visible = false;
            }
            else
            {
                _uiSecondPanel.Visible = true;
            }
            _uiSecondPanel.VisibleChanged += new System.EventHandler(_uiSecondPanel_VisibleChanged);
        }

        private void setColors()
        {
            // Nothing happens until AllColors has been given a scheme. Once it has, the whole
            // control tree is recolored.
            if (_allColors != null) SputnikTemplateEditorColors.SetColors(this,_allColors);
        }


        /// <summary>
        /// Setting a scheme recolors the editor immediately. A later change made inside the same
        /// scheme object takes effect only when the property is set again.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public SputnikTemplateEditorColors AllColors
        {
            get
            {
                return _allColors;
            }
            set
            {
                _allColors = value;
                setColors();
            }
        }

        public void LoadFile(string fileName)
        {
            // Loads the file through the control's own LoadFile; the open command uses it when no
            // explicit format was chosen.
            _sptTxtControl.LoadFile(fileName);
        }

        /// <summary>
        /// Designer shows all commands and the fields panel; Viewer is read-only without designer
        /// commands; ReadOnly only locks editing; Full only unlocks it; Editor hides the fields
        /// panel.
        /// </summary>
        public enum ViewModes
        {
            Designer,
            Viewer,
            ReadOnly,
            Full,
            Editor
        }

        /// <summary>
        /// The getter reads only the basic bar's add/remove flag, while the setter sets both the
        /// add/remove and customize buttons on both command bars.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool ShowAddRemoveButtons
        {
            get
            {
                return _uiBasicCommandBar.ShowAddRemoveButton == InheritableBoolean.True;
            }
            set
            {
                InheritableBoolean visibility =  value ? InheritableBoolean.True : InheritableBoolean.False;
                _uiBasicCommandBar.ShowAddRemoveButton = visibility;
                _uiBasicCommandBar.ShowCustomizeButton = visibility;
                _uiTextButtonsCommandBar.ShowAddRemoveButton = visibility;
                _uiTextButtonsCommandBar.ShowCustomizeButton = visibility;
            }
        }

       
        public UICommandManager CommandManager
        {
            // Exposes the live command manager, so a host can change menus and commands directly.
            get
            {
                return _uiCommandManager;
            }
        }

        /// <summary>
        /// Adds the plugin's command under the existing command named by CommandName and gives the
        /// plugin a reference to this editor. It throws if the parent command is missing, or if
        /// that parent already holds a child with the plugin command's name. Neither case changes
        /// the menu.
        /// </summary>
        public void AddTxPlugin(TxPlugin plugin)
        {
            if (_uiCommandManager.Commands.Contains(plugin.CommandName))
            {
                UICommand command = _uiCommandManager.Commands[plugin.CommandName];
                if (command.Commands.Contains(plugin.Command.Name))
                {
                    throw new Exception("Istnieje już w menu command o takiej nazwie: " + plugin.Command.Name);
                }
                command.Commands.Add(plugin.Command);
                plugin.SputnikTxEditor = this;

            }
            else
            {
                throw new Exception("Nie można znaleźć commanda, o podanej wewnątrz plugina nazwie: " + plugin.CommandName);
            }
        }
    }


    /// <summary>
    /// Color scheme for the editor: format styles for command bars, panel captions and panel
    /// containers, state styles for buttons, and plain colors for flat button borders, the ruler
    /// and the status bar. Each property is a plain get and set.
    /// </summary>
    public class SputnikTemplateEditorColors
    {
        private UIFormatStyle _commandBarsFormatStyle;
        private UIFormatStyle _panelCaptionFormatStyle;
        private UIFormatStyle _panelInnerContainerFormatStyle;
        private UIStateStyles _buttonsStateStyles;
        private Color _buttonFlatBorderColor;
        private Color _rullerBackColor;
        private Color _statusBarColor;

        public SputnikTemplateEditorColors()
        {
            init();
        }

        /// <summary>
        /// Fills every style and color with the default scheme, so a new instance can be applied
        /// without further setup.
        /// </summary>
        private void init()
        {
            _commandBarsFormatStyle = new UIFormatStyle();
            _panelCaptionFormatStyle = new UIFormatStyle();
            _buttonsStateStyles = new UIStateStyles();
            _panelInnerContainerFormatStyle = new UIFormatStyle();

            _commandBarsFormatStyle.BackColor = Color.FromArgb(185, 191, 206);
            _commandBarsFormatStyle.BackColorGradient = Color.FromArgb(226, 232, 241);
            _commandBarsFormatStyle.BackColorAlphaMode = AlphaMode.UseAlpha;
            _commandBarsFormatStyle.BackgroundGradientMode = BackgroundGradientMode.Vertical;

            _panelCaptionFormatStyle.BackColor = Color.FromArgb(224, 242, 153);
            _panelCaptionFormatStyle.BackColorGradient = Color.FromArgb(168, 210, 0);
            _panelCaptionFormatStyle.BackColorAlphaMode = AlphaMode.UseAlpha;
            _panelCaptionFormatStyle.BackgroundGradientMode = BackgroundGradientMode.Vertical;

            _panelInnerContainerFormatStyle.BackColor = Color.FromArgb(222, 227, 237);

            _buttonsStateStyles.FormatStyle.BackColor = Color.FromArgb(242, 244, 247);
            _buttonsStateStyles.FormatStyle.BackColorGradient = Color.FromArgb(225,232,236);
            _buttonsStateStyles.FormatStyle.BackgroundGradientMode = BackgroundGradientMode.Diagonal;

            _buttonsStateStyles.HotFormatStyle.BackColor = Color.FromArgb(192, 206, 214);
            _buttonsStateStyles.HotFormatStyle.BackColorGradient = Color.FromArgb(192, 206, 214);
            _buttonsStateStyles.HotFormatStyle.BackgroundGradientMode = BackgroundGradientMode.Diagonal;

            _buttonsStateStyles.PressedFormatStyle.BackColor = Color.FromArgb(192, 206, 214);
            _buttonsStateStyles.PressedFormatStyle.BackColorGradient = Color.FromArgb(154, 176, 190);
            _buttonsStateStyles.PressedFormatStyle.BackgroundGradientMode = BackgroundGradientMode.Diagonal;

            _buttonsStateStyles.SelectedFormatStyle.BackColor = Color.FromArgb(217, 227, 234);
            _buttonsStateStyles.SelectedFormatStyle.BackColorGradient = Color.FromArgb(173, 188, 197);
            _buttonsStateStyles.SelectedFormatStyle.BackgroundGradientMode = BackgroundGradientMode.Diagonal;

            _buttonFlatBorderColor = Color.FromArgb(90, 106, 116);

            _rullerBackColor = Color.FromArgb(222, 227, 237);

            _statusBarColor = Color.FromArgb(222, 227, 237);
        }

        public UIFormatStyle CommandBarsFormatStyle
        {
            get
            {
                return _commandBarsFormatStyle;
            }
            set
            {
                _commandBarsFormatStyle = value;
            }
        }

        public UIFormatStyle PanelCaptionFormatStyle
        {
            get
            {
                return _panelCaptionFormatStyle;
            }
            set
            {
                _panelCaptionFormatStyle = value;
            }
        }

        public UIFormatStyle PanelInnerContainerFormatStyle
        {
            get
            {
                return _panelInnerContainerFormatStyle;
            }
            set
            {
                _panelInnerContainerFormatStyle = value;
            }
        }

        public UIStateStyles ButtonsStateStyles
        {
            get
            {
                return _buttonsStateStyles;
            }
            set
            {
                _buttonsStateStyles = value;
            }
        }

        public Color ButtonFlatBorderColor
        {
            get
            {
                return _buttonFlatBorderColor;
            }
            set
            {
                _buttonFlatBorderColor = value;
            }
        }

        public Color RullerBackColor
        {
            get
            {
                return _rullerBackColor;
            }
            set
            {
                _rullerBackColor = value;
            }
        }

        public Color StatusBarColor
        {
            get
            {
                return _statusBarColor;
            }
            set
            {
                _statusBarColor = value;
            }
        }

        /// <summary>
        /// Walks the control and all its descendants recursively. Only the first matching type
        /// check applies to a control, and its children are recolored whatever its own type was.
        /// Types not listed keep their colors.
        /// </summary>
        public static void SetColors(Control control, SputnikTemplateEditorColors colors)
        {
            if (control is UICommandBar)
            {
                copyFormatStyle(((UICommandBar)control).FormatStyle, colors.CommandBarsFormatStyle);   
            }
            else if (control is  TXTextControl.RulerBar)
            {
                ((RulerBar)control).BackColor = colors.RullerBackColor;
            }
            else if (control is TXTextControl.StatusBar)
            {
                ((TXTextControl.StatusBar)control).BackColor = colors.StatusBarColor;
            }
            else if (control is UIButton)
            {
                setButtonProperties((UIButton)control, colors);   
            }
            else if (control is UICheckBox)
            {
                setCheckBoxButtonProperties((UICheckBox)control, colors);
            }
            else if (control is UIPanel)
            {
                copyFormatStyle(((UIPanel)control).CaptionFormatStyle, colors.PanelCaptionFormatStyle);
                copyFormatStyle(((UIPanel)control).InnerContainerFormatStyle, colors.PanelInnerContainerFormatStyle);
            }


            foreach (Control item in control.Controls)
            {
                SetColors(item, colors);   
            }
        }

        /// <summary>
        /// Copies only back color, gradient color, alpha mode and gradient mode, leaving the
        /// target's other format settings unchanged.
        /// </summary>
        private static void copyFormatStyle(UIFormatStyle data,UIFormatStyle source )
        {
            data.BackColor = source.BackColor;
            data.BackColorGradient = source.BackColorGradient;
            data.BackColorAlphaMode = source.BackColorAlphaMode;
            data.BackgroundGradientMode = source.BackgroundGradientMode;
        }

        /// <summary>
        /// Makes the button flat and unthemed, then copies back color, gradient color and gradient
        /// mode for each of the normal, hot, pressed and selected states.
        /// </summary>
        private static void setButtonProperties(UIButton button, SputnikTemplateEditorColors colors)
        {
            button.Appearance = Janus.Windows.UI.Appearance.Flat;
            button.ShowFocusRectangle = false;
            button.UseThemes = false;
            button.FlatBorderColor = colors.ButtonFlatBorderColor;
            button.StateStyles.FormatStyle.BackColor = colors.ButtonsStateStyles.FormatStyle.BackColor;
            button.StateStyles.FormatStyle.BackColorGradient = colors.ButtonsStateStyles.FormatStyle.BackColorGradient;
            button.StateStyles.FormatStyle.BackgroundGradientMode = colors.ButtonsStateStyles.FormatStyle.BackgroundGradientMode;

            button.StateStyles.HotFormatStyle.BackColor = colors.ButtonsStateStyles.HotFormatStyle.BackColor;
            button.StateStyles.HotFormatStyle.BackColorGradient = colors.ButtonsStateStyles.HotFormatStyle.BackColorGradient;
            button.StateStyles.HotFormatStyle.BackgroundGradientMode = colors.ButtonsStateStyles.HotFormatStyle.BackgroundGradientMode;

            button.StateStyles.PressedFormatStyle.BackColor = colors.ButtonsStateStyles.PressedFormatStyle.BackColor;
            button.StateStyles.PressedFormatStyle.BackColorGradient = colors.ButtonsStateStyles.PressedFormatStyle.BackColorGradient;
            button.StateStyles.PressedFormatStyle.BackgroundGradientMode = colors.ButtonsStateStyles.PressedFormatStyle.BackgroundGradientMode;


            button.StateStyles.SelectedFormatStyle.BackColor = colors.ButtonsStateStyles.SelectedFormatStyle.BackColor;
            button.StateStyles.SelectedFormatStyle.BackColorGradient = colors.ButtonsStateStyles.SelectedFormatStyle.BackColorGradient;
            button.StateStyles.SelectedFormatStyle.BackgroundGradientMode = colors.ButtonsStateStyles.SelectedFormatStyle.BackgroundGradientMode;
        }

        /// <summary>
        /// Checkboxes become transparent and unthemed; the scheme's colors are not used here.
        /// </summary>
        private static void setCheckBoxButtonProperties(UICheckBox checkBox, SputnikTemplateEditorColors colors)
        {
            checkBox.ShowFocusRectangle = false;
            checkBox.UseThemes = false;
            checkBox.BackColor = Color.Transparent;
            checkBox.FormatStyle.BackColor = Color.Transparent;
        }


    }

}
