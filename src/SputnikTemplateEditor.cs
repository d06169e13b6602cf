/*
 * A WinForms user control that hosts a template editor: a SptTextControl editing surface, Janus
 * docking panels, menus, toolbars and a context menu, a ruler, a status bar and a tree view. The
 * constructor builds the designer components and wires the command sets. It then sets the starting
 * view and toolbar states, links the ruler and status bar to the text control and clears the
 * document. Only after that does it subscribe to the text control's data-source and merge events,
 * apply colors and take over the command manager's customize dialogs. Native imports from kernel32
 * and winspool are declared beside the fields, along with the mode flags used with
 * DocumentProperties.
 */
namespace PritaTec
{
    using System;
    using System.Windows.Forms;
    using Janus.Windows.UI;
    using Janus.Windows.UI.CommandBars;
    using Janus.Windows.UI.Tab;
    using Sputnik.Framework.Ui;
    using TXTextControl;
    using System.Drawing.Printing;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Janus.Windows.UI.Dock;
    using Janus.Windows.EditControls;

    public partial class SputnikTemplateEditor : UserControl
    {
        /// <summary>
        /// Win32 fMode bits for DocumentProperties, combined with bitwise OR; for example
        /// DM_IN_BUFFER | DM_PROMPT | DM_OUT_BUFFER is 8 + 4 + 2 = 14, which reads an input
        /// DEVMODE, shows the printer dialog and writes the result to the output buffer. An fMode
        /// of 0 instead asks only for the required DEVMODE buffer size.
        /// </summary>
        private const int DM_PROMPT = 4;
        private const int DM_OUT_BUFFER = 2;
        private const int DM_IN_BUFFER = 8;

        /// <summary>
        /// GlobalLock turns a global memory handle into a usable pointer and must be balanced by
        /// GlobalUnlock. GlobalFree then releases the handle, after which neither the handle nor
        /// the pointer may be used.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        static extern bool GlobalFree(IntPtr hMem);


        /// <summary>
        /// DocumentPropertiesW is bound by exact name, so the device name is marshaled as a UTF-16
        /// string to match. SetLastError lets Marshal.GetLastWin32Error report the cause when the
        /// call returns a negative value.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW",
        SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter,
        [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName,
        IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

        /// <summary>
        /// The docking layout has a main panel and a second panel, each with an inner container;
        /// the constructor hides the main panel's caption.
        /// </summary>
        private Janus.Windows.UI.Dock.UIPanelManager _uiPanelManager;
        private Janus.Windows.UI.Dock.UIPanel _uiMainPanel;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer _uiMainPanelContainer;
        private Janus.Windows.UI.Dock.UIPanel _uiSecondPanel;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer _uiSecondPanelContainer;
        /// <summary>
        /// Public, so code outside the control can reach the command set. The constructor attaches
        /// ShowingCustomizeDialog to it to swap in the custom dialogs.
        /// </summary>
        public Janus.Windows.UI.CommandBars.UICommandManager _uiCommandManager;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        private UICommand File1;
        private UICommandBar _uiMainCommandBar;
        private UICommand Edit1;

        /// <summary>
        /// The editing surface: the constructor attaches _uiRulerBar and _uiStatusBar to it, clears
        /// its document, and listens to its DataSourceChanged and MergedChanged events.
        /// </summary>
        private SptTextControl _sptTxtControl;
        private int tableNumber = 9999;
        /// <summary>
        /// Backing value for ShowingExitCommand; the constructor assigns false through the property
        /// rather than this field, so any setter logic runs.
        /// </summary>
        private bool _showingExitCommand = false;
        private ViewModes _viewMode;
        /// <summary>
        /// Nullable, so it can hold no mode at all; it has no initializer and starts as null.
        /// </summary>
        private ViewModes? _modeBeforeMerge;
        /// <summary>
        /// Many commands below come as an unsuffixed field plus copies with a numeric suffix (for
        /// example _cmdBold, _cmdBold1, _cmdBold2). The constructor works only with unsuffixed
        /// ones: _cmdPageArrangement, _cmdButtonsBar, _cmdRuler, _cmdDBTextFields, _cmdStatusBar
        /// and _cmdZoomRatio.
        /// </summary>
        private UICommand Separator1;
        private UICommand _cmdBold;
        private UICommand _cmdItalic;
        private UICommand _cmdBold1;
        private UICommand _cmdItalic1;
        private UICommand _cmdUnderline;
        private UICommand _cmdUnderline1;
        private UICommand _cmdUndo;
        private UICommand _cmdRedo;
        private UICommand _cmdUndo1;
        private UICommand _cmdRedo1;
        private UICommand _cmdChooseFont;
        private UICommand _cmdChooseFont1;
        private UICommand _cmdChooseFontSize1;
        private UICommand _cmdChooseFontSize;
        private UICommand _cmdAlignLeft;
        private UICommand _cmdAlignCenter;
        private UICommand _cmdAlignRight;
        private UICommand _cmdAlignJustify;
        private UICommand _cmdAlignLeft1;
        private UICommand _cmdAlignCenter1;
        private UICommand _cmdAlignRight1;
        private UICommand _cmdAlignJustify1;
        private UICommand _cmdNumList;
        private UICommand _cmdBulletList;
        private UICommand _cmdNumList1;
        private UICommand _cmdBulletList1;
        private UICommand Separator2;
        private UICommand _cmdEdit;
        private UICommand _cmdOpen;
        private UICommand _cmdNew;
        private UICommand _cmdSave;
        private UICommand _cmdView;
        private UICommand _cmdInsert;
        private UICommand _cmdFormat;
        private UICommand _cmdTable;
        private UICommand _cmdHelp;
        private UICommand _cmdView1;
        private UICommand _cmdInsert1;
        private UICommand _cmdFormat1;
        private UICommand _cmdTable1;
        private UICommand _cmdHelp1;
        private UICommand _cmdFontColor;
        private UICommand _cmdFontColor1;
        private UICommand _cmfFontBackground1;
        private UICommand Separator3;
        private UICommand Separator4;
        private UICommand Separator5;
        private UICommand _cmdFontBackground;
        private UICommand _cmdNew1;
        private UICommand _cmdOpen1;
        private UICommand _cmdSaveLoacal;
        private UICommand _cmdSaveLoacal1;
        private UICommand _cmdSaveToDB;
        private UICommand _cmdSaveToDB1;
        private UICommand _cmdSaveLoacal2;
        private UICommand _cmdSaveToDB2;
        private UICommand _cmdSave2;
        private UICommand _cmdSave21;
        private UICommand _cmdSaveLocalAs;
        private UICommand _cmdSaveToDBAs;
        private UICommand _cmdSaveLocalAs1;
        private UICommand _cmdSaveToDBAs1;
        private UICommand Separator6;
        private UICommand _cmdPageSetup;
        private UICommand _cmdPrintingView;
        private UICommand _cmdPrint;
        private UICommand Separator7;
        private UICommand _cmdPageSetup1;
        private UICommand _cmdPrintingView1;
        private UICommand _cmdPrint1;
        private UICommand _cmdExit;
        private UICommand Separator8;
        private UICommand _cmdExit1;
        private UICommand _cmdUndo2;
        private UICommand _cmdRedo2;
        private UICommand Separator9;
        private UICommand _cmdCopy;
        private UICommand _cmdCut;
        private UICommand _cmdPaste;
        private UICommand _cmdCopy1;
        private UICommand _cmdCut1;
        private UICommand _cmdPaste1;
        private UICommand Separator10;
        private UICommand _cmdSelectAll;
        private UICommand _cmdFind;
        private UICommand _cmdReplace;
        private UICommand _cmdSelectAll1;
        private UICommand Separator11;
        private UICommand _cmdFind1;
        private UICommand _cmdReplace1;
        private UICommand _cmdNormalView;
        private UICommand _cmdPageArrangement;
        private UICommand _cmdNormalView1;
        private UICommand _cmdPageArrangement1;
        private UICommand Separator12;
        private UICommand _cmdHeaderAndFooter;
        private UICommand _cmdHeader;
        private UICommand _cmdFooter;
        private UICommand _cmdHeaderAndFooter1;
        private UICommand _cmdHeader1;
        private UICommand _cmdFooter1;
        private UICommand Separator13;
        private UICommand _cmdButtonsBar;
        private UICommand _cmdStatusBar;
        private UICommand _cmdRuler;
        private UICommand _cmdDBTextFields;
        private UICommand _cmdButtonsBar1;
        private UICommand _cmdStatusBar1;
        private UICommand _cmdRuler1;
        private UICommand _cmdDBTextFields1;
        private UICommand _cmdInsertFile;
        private UICommand _cmdInsertPicture;
        private UICommand _cmdInsertPageEnd;
        private UICommand _cmdInsertPageNumber;
        private UICommand _cmdInsertTodayDate;
        private UICommand _cmdInsertFile1;
        private UICommand _cmdInsertPicture1;
        private UICommand Separator14;
        private UICommand _cmdInsertPageEnd1;
        private UICommand _cmdInsertPageNumber1;
        private UICommand _cmdInsertTodayDate1;
        private UICommand _cmdFont;
        private UICommand _cmdParagraph;
        private UICommand _cmdNumericsAndBullets;
        private UICommand _cmdBorder;
        private UICommand _cmdFont1;
        private UICommand _cmdParagraph1;
        private UICommand _cmdNumericsAndBullets1;
        private UICommand _cmdBorder1;
        private UICommand _cmdTextColor;
        private UICommand _cmdBacgroundColorFromMenu;
        private UICommand Separator15;
        private UICommand _cmdTextColor1;
        private UICommand _cmdBacgroundColorFromMenu1;
        private UICommand _cmdTableInsert;
        private UICommand _cmdTableDelete;
        private UICommand _cmdTableSelect;
        private UICommand _cmdProperties;
        private UICommand _cmdTableInsert1;
        private UICommand _cmdTableDelete1;
        private UICommand _cmdTableSelect1;
        private UICommand Separator16;
        private UICommand _cmdProperties1;
        private UICommand _cmdTableInsertTable;
        private UICommand _cmdTableInsertColumnLeft;
        private UICommand _cmdTableInsertRowAbowe;
        private UICommand _cmdTableInsertRowBelowe;
        private UICommand _cmdTableInsertTable1;
        private UICommand Separator17;
        private UICommand _cmdTableInsertColumnLeft1;
        private UICommand _cmdTableInsertTableRight1;
        private UICommand Separator18;
        private UICommand _cmdTableInsertRowAbowe1;
        private UICommand _cmdTableInsertRowBelowe1;
        private UICommand _cmdTableDeleteRows;
        private UICommand _cmdDeleteTableTable1;
        private UICommand _cmdDeleteTableColumn1;
        private UICommand _cmdTableDeleteRows1;
        private UICommand _cmdSelectTableTable1;
        private UICommand _cmdSelectTableColumn1;
        private UICommand _cmdSelectTableRows1;
        private UICommand _cmdAbout;
        private UICommand _cmdAbout1;
        /// <summary>
        /// Assigned to _sptTxtControl.RulerBar in the constructor; the status bar below is assigned
        /// to its StatusBar the same way.
        /// </summary>
        private RulerBar _uiRulerBar;
        private TXTextControl.StatusBar _uiStatusBar;
        private UICommand _cmdTabs;
        private UICommand _cmdTabs1;
        private System.Windows.Forms.FontDialog fontDialog;
        private UICommand _cmdCopy2;
        private UICommand _cmdCut2;
        private UICommand _cmdPaste2;
        private UICommand Separator19;
        private UICommand _cmdFont2;
        private UICommand _cmdParagraph2;
        private UICommand _cmdNumericsAndBullets2;
        private UIContextMenu _uiSputnikTXContextMenu;
        private System.Windows.Forms.ColorDialog _uiColorDialog;
        private UICommand _cmdNew2;
        private UICommand _cmdOpen2;
        private UICommand _cmdSave1;
        private UICommand _cmdFastPrint;
        private UICommand _cmdControlMarks;
        private UICommand _cmdControlMarks1;
        private UICommand _cmdCreateTableButton;
        /// <summary>
        /// Its ControlValue is set to 100 in the constructor as the starting zoom.
        /// </summary>
        private UICommand _cmdZoomRatio;
        private UICommand _cmdFastPrint1;
        private UICommand _cmdPrintingView2;
        private UICommand Separator20;
        private UICommand _cmdCopy3;
        private UICommand _cmdCut3;
        private UICommand _cmdPaste3;
        private UICommand Separator21;
        private UICommand Separator22;
        private UICommand _cmdCreateTableButton1;
        private UICommand _cmdControlMarks2;
        private UICommand _cmdZoomRatio1;
        private UIRebar BottomRebar1;
        private UIRebar LeftRebar1;
        private UIRebar RightRebar1;
        private UICommandBar _uiBasicCommandBar;
        private UICommandBar _uiTextButtonsCommandBar;
        private UICommand _cmdNew3;
        private UICommand _cmdSave3;
        private UICommand Separator23;
        private UICommand _cmdFastPrint2;
        private UICommand _cmdPrintingView3;
        private UICommand Separator24;
        private UICommand _cmdCopy4;
        private UICommand _cmdCut4;
        private UICommand _cmdPaste4;
        private UICommand Separator25;
        private UICommand _cmdUndo3;
        private UICommand _cmdRedo3;
        private UICommand Separator26;
        private UICommand _cmdCreateTableButton2;
        private UICommand _cmdControlMarks3;
        private UICommand _cmdZoomRatio2;
        private UICommand _cmdChooseFont2;
        private UICommand _cmdChooseFontSize2;
        private UICommand Separator27;
        private UICommand _cmdBold2;
        private UICommand _cmdItalic2;
        private UICommand _cmdUnderline2;
        private UICommand Separator28;
        private UICommand _cmdAlignLeft2;
        private UICommand _cmdAlignCenter2;
        private UICommand _cmdAlignRight2;
        private UICommand _cmdAlignJustify2;
        private UICommand Separator29;
        private UICommand _cmdNumList2;
        private UICommand _cmdBulletList2;
        private UICommand _cmdFontColor2;
        private UICommand _cmdFontBackground1;
        private UICommand Separator30;
        private UICommand _cmdTableInsertColumnRight;
        private UICommand _cmdTableDeleteTable;
        private UICommand _cmdTableDeleteColumn;
        private UICommand _cmdTableSelectTable;
        private UICommand _cmdTableSelectRows;
        private UICommand _cmdTableSelectCell;
        private UICommand _cmdBorder2;
        private UICommand Separator31;
        private UICommand _cmdTableInsert2;
        /// <summary>
        /// Handed out unchanged by the UiTree property.
        /// </summary>
        private System.Windows.Forms.TreeView _uiTree;
        private UICommand _cmdFile;
        private UICommand _cmdOpenFromDB;
        private UICommand _cmdOpen22;
        private UICommand _cmdOpenFromDB1;
        private UICommand _cmdOpen21;
        private UICommand _cmdOpen4;
        private UICommand _cmdOpenFromDB2;
        private UIButton _uiInsertButton;
        private UICheckBox podstawbutton;
        private UICommand _cmdManageTemplates;
        private UICommand _cmdManageTemplates1;
        private UICommand Separator32;
        private UICommand _cmdPageCustomSize1;
        private UICommand _cmdPageCustomSize;
        private Janus.Windows.UI.CommandBars.UICommand _cmdTextFormat1;
        private Janus.Windows.UI.CommandBars.UICommand _cmdTextFormat;
        private Janus.Windows.UI.CommandBars.UICommand _cmdTextFormatUpper1;
        private Janus.Windows.UI.CommandBars.UICommand _cmdTextFormatLower1;
        private Janus.Windows.UI.CommandBars.UICommand _cmdTextFormatAsInSentence1;
        private Janus.Windows.UI.CommandBars.UICommand _cmdTextFormatUpper;
        private Janus.Windows.UI.CommandBars.UICommand _cmdTextFormatLower;
        private Janus.Windows.UI.CommandBars.UICommand _cmdTextFormatAsInSentence;
        private Janus.Windows.UI.CommandBars.UICommand _cmdTextFormat2;
        private Janus.Windows.UI.CommandBars.UICommand _cmdTextFormat3;   
      
        /// <summary>
        /// Designer container that holds the components created for this control.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private bool _usingDataBaseCommands = false;
        private SputnikTemplateEditorColors _allColors;
        #region Constructor

        /// <summary>
        /// The order of steps matters here: fields are configured only after they exist, and the
        /// document is cleared before the text control's events are subscribed.
        /// </summary>
        public SputnikTemplateEditor()
        {

           

            // Runs before any field access. The control and command fields declared above have no
            // initializers and stay null until they are assigned.
            InitializeComponent();

            InitializeButtonsCommands();
            InitializeMainCommands();

            // Setting the check state and then calling the click handler directly, with this as
            // sender and null event arguments, applies the page arrangement view at startup
            // without a user click. The handler therefore receives a null EventArgs on this path.
            this._cmdPageArrangement.IsChecked = true;
            this._cmdPageArrangement_Click(this,null);

            // Unlike page arrangement, these check states are set without calling any handler, so
            // they only mark the commands as on.
            this._cmdButtonsBar.IsChecked = true;

            this._cmdRuler.IsChecked = true;
            this._cmdDBTextFields.IsChecked = true;
            this._cmdStatusBar.IsChecked = true;

            this._uiMainPanel.CaptionVisible = InheritableBoolean.False;

            // link the ruler bar to the text control

            _sptTxtControl.RulerBar = this._uiRulerBar;
            // link the status bar to the text control

            _sptTxtControl.StatusBar = this._uiStatusBar;

            // set the initial value for the zoom setting

            this._cmdZoomRatio.ControlValue = 100;

            // Assigned through the property, so whatever its setter does also runs during
            // construction.
            ShowingExitCommand = false;

            // Called before DataSourceChanged and MergedChanged are subscribed on the next lines,
            // so neither of this control's handlers is attached while the document is cleared.
            _sptTxtControl.CleanDocument();

            // The constructor runs once per instance, so each handler is attached exactly once to
            // this text control.
            _sptTxtControl.DataSourceChanged += new EventHandler(_sptTxtControl_DataSourceChanged);
            _sptTxtControl.MergedChanged += new EventHandler(_sptTxtControl_MergedChanged);

            // Applied after the commands, panels and text control are set up, so the coloring step
            // finds them already configured.
            setColors();

            // Subscribed last, once the command manager is fully set up by the steps above.
            _uiCommandManager.ShowingCustomizeDialog += new CancelDialogEventHandler(uiCommandManager_ShowingCustomizeDialog);
            
        }

        #endregion

        /// <summary>
        /// Replaces the command manager's customize dialogs with the application's own forms,
        /// chosen by e.DialogType. Create-new and rename both use NameToolBarForm; the rename case
        /// only changes its window title to the literal shown. Any dialog type not listed leaves
        /// e.Dialog as it was, so the manager keeps its own dialog for it.
        /// </summary>
        void uiCommandManager_ShowingCustomizeDialog(object sender, CancelDialogEventArgs e)
        {

            switch (e.DialogType)
            {
                case DialogType.Toolbar:
                    e.Dialog = new CustomizeCommandManagerDialog();
                    break;
                case DialogType.CreateNewToolbar:
                    e.Dialog = new NameToolBarForm();
                    break;
                case DialogType.RenameToolbar:
                    NameToolBarForm renameDialog = new NameToolBarForm();
                    renameDialog.Text = "Zmień nazwę";
                    e.Dialog = renameDialog;
                    break;
                case DialogType.Keyboard:
                    e.Dialog = new KeyboardCommandManagerDialog();
                    break;
       
            }
        }


        /// <summary>
        /// Returns the live TreeView reference, not a copy. Anything a caller changes on it shows
        /// directly in this editor.
        /// </summary>
        public System.Windows.Forms.TreeView UiTree
        {
            get
            {
                return _uiTree;
            }
        }









        /// <summary>
        /// Delegate fields stay null until a handler is combined into them, so they must be checked
        /// for null before being invoked.
        /// </summary>
        private EventHandler onViewingModeChanged;
        private EventHandler onExitSputnikTemplateEditor;
    }
}
