namespace PritaTec
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using Janus.Windows.GridEX;
    using Janus.Windows.UI;
    using Janus.Windows.UI.CommandBars;
    using Janus.Windows.UI.Dock;
    using TXTextControl;

    public partial class SputnikTemplateEditor : UserControl
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TXTextControl.Selection selection1 = new TXTextControl.Selection();
            TXTextControl.ListFormat listFormat1 = new TXTextControl.ListFormat();
            TXTextControl.ParagraphFormat paragraphFormat1 = new TXTextControl.ParagraphFormat();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SputnikTemplateEditor));
            this._uiPanelManager = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this._uiSecondPanel = new Janus.Windows.UI.Dock.UIPanel();
            this._uiSecondPanelContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.podstawbutton = new Janus.Windows.EditControls.UICheckBox();
            this._uiInsertButton = new Janus.Windows.EditControls.UIButton();
            this._uiTree = new System.Windows.Forms.TreeView();
            this._uiMainPanel = new Janus.Windows.UI.Dock.UIPanel();
            this._uiMainPanelContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this._uiRulerBar = new TXTextControl.RulerBar();
            this._sptTxtControl = new SptTextControl();
            this._uiStatusBar = new TXTextControl.StatusBar();
            this._uiCommandManager = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this._uiSputnikTXContextMenu = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this._cmdCopy2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdCopy");
            this._cmdCut2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdCut");
            this._cmdPaste2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdPaste");
            this.Separator19 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdFont2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdFont");
            this._cmdParagraph2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdParagraph");
            this._cmdNumericsAndBullets2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdNumericsAndBullets");
            this._cmdBorder2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdBorder");
            this.Separator31 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdTableInsert2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableInsert");
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this._uiMainCommandBar = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.File1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdFile");
            this.Edit1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdEdit");
            this._cmdView1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdView");
            this._cmdInsert1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdInsert");
            this._cmdFormat1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdFormat");
            this._cmdTable1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTable");
            this._cmdHelp1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdHelp");
            this._uiBasicCommandBar = new Janus.Windows.UI.CommandBars.UICommandBar();
            this._cmdNew3 = new Janus.Windows.UI.CommandBars.UICommand("_cmdNew");
            this._cmdOpen21 = new Janus.Windows.UI.CommandBars.UICommand("_cmdOpen2");
            this._cmdSave3 = new Janus.Windows.UI.CommandBars.UICommand("_cmdSave");
            this.Separator23 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdFastPrint2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdFastPrint");
            this._cmdPrintingView3 = new Janus.Windows.UI.CommandBars.UICommand("_cmdPrintingView");
            this.Separator24 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdCopy4 = new Janus.Windows.UI.CommandBars.UICommand("_cmdCopy");
            this._cmdCut4 = new Janus.Windows.UI.CommandBars.UICommand("_cmdCut");
            this._cmdPaste4 = new Janus.Windows.UI.CommandBars.UICommand("_cmdPaste");
            this.Separator25 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdUndo3 = new Janus.Windows.UI.CommandBars.UICommand("_cmdUndo");
            this._cmdRedo3 = new Janus.Windows.UI.CommandBars.UICommand("_cmdRedo");
            this.Separator26 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdCreateTableButton2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdCreateTableButton");
            this._cmdControlMarks3 = new Janus.Windows.UI.CommandBars.UICommand("_cmdControlMarks");
            this._cmdZoomRatio2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdZoomRatio");
            this._uiTextButtonsCommandBar = new Janus.Windows.UI.CommandBars.UICommandBar();
            this._cmdChooseFont2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdChooseFont");
            this._cmdChooseFontSize2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdChooseFontSize");
            this.Separator27 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdBold2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdBold");
            this._cmdItalic2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdItalic");
            this._cmdUnderline2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdUnderline");
            this.Separator28 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdAlignLeft2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdAlignLeft");
            this._cmdAlignCenter2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdAlignCenter");
            this._cmdAlignRight2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdAlignRight");
            this._cmdAlignJustify2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdAlignJustify");
            this.Separator29 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdNumList2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdNumList");
            this._cmdBulletList2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdBulletList");
            this.Separator30 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdFontColor2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdFontColor");
            this._cmdFontBackground1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdFontBackground");
            this._cmdFile = new Janus.Windows.UI.CommandBars.UICommand("_cmdFile");
            this._cmdNew1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdNew");
            this._cmdOpen1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdOpen");
            this._cmdOpenFromDB1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdOpenFromDB");
            this.Separator6 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdSave21 = new Janus.Windows.UI.CommandBars.UICommand("_cmdSave2");
            this._cmdSaveLoacal2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdSaveLoacal");
            this._cmdSaveLocalAs1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdSaveLocalAs");
            this._cmdSaveToDB2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdSaveToDB");
            this._cmdSaveToDBAs1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdSaveToDBAs");
            this.Separator7 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdManageTemplates1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdManageTemplates");
            this.Separator32 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdPageSetup1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdPageSetup");
            this._cmdPageCustomSize1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdPageCustomSize");
            this._cmdPrintingView1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdPrintingView");
            this._cmdPrint1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdPrint");
            this.Separator8 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdExit1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdExit");
            this._cmdEdit = new Janus.Windows.UI.CommandBars.UICommand("_cmdEdit");
            this._cmdUndo2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdUndo");
            this._cmdRedo2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdRedo");
            this.Separator9 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdCopy1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdCopy");
            this._cmdCut1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdCut");
            this._cmdPaste1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdPaste");
            this.Separator10 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdSelectAll1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdSelectAll");
            this.Separator11 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdFind1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdFind");
            this._cmdReplace1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdReplace");
            this._cmdOpen = new Janus.Windows.UI.CommandBars.UICommand("_cmdOpen");
            this._cmdNew = new Janus.Windows.UI.CommandBars.UICommand("_cmdNew");
            this._cmdSave = new Janus.Windows.UI.CommandBars.UICommand("_cmdSave");
            this._cmdSaveLoacal1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdSaveLoacal");
            this._cmdSaveToDB1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdSaveToDB");
            this._cmdBold = new Janus.Windows.UI.CommandBars.UICommand("_cmdBold");
            this._cmdItalic = new Janus.Windows.UI.CommandBars.UICommand("_cmdItalic");
            this._cmdUnderline = new Janus.Windows.UI.CommandBars.UICommand("_cmdUnderline");
            this._cmdUndo = new Janus.Windows.UI.CommandBars.UICommand("_cmdUndo");
            this._cmdRedo = new Janus.Windows.UI.CommandBars.UICommand("_cmdRedo");
            this._cmdChooseFont = new Janus.Windows.UI.CommandBars.UICommand("_cmdChooseFont");
            this._cmdChooseFontSize = new Janus.Windows.UI.CommandBars.UICommand("_cmdChooseFontSize");
            this._cmdAlignLeft = new Janus.Windows.UI.CommandBars.UICommand("_cmdAlignLeft");
            this._cmdAlignCenter = new Janus.Windows.UI.CommandBars.UICommand("_cmdAlignCenter");
            this._cmdAlignRight = new Janus.Windows.UI.CommandBars.UICommand("_cmdAlignRight");
            this._cmdAlignJustify = new Janus.Windows.UI.CommandBars.UICommand("_cmdAlignJustify");
            this._cmdNumList = new Janus.Windows.UI.CommandBars.UICommand("_cmdNumList");
            this._cmdBulletList = new Janus.Windows.UI.CommandBars.UICommand("_cmdBulletList");
            this._cmdView = new Janus.Windows.UI.CommandBars.UICommand("_cmdView");
            this._cmdNormalView1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdNormalView");
            this._cmdPageArrangement1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdPageArrangement");
            this.Separator12 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdHeaderAndFooter1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdHeaderAndFooter");
            this.Separator13 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdButtonsBar1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdButtonsBar");
            this._cmdStatusBar1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdStatusBar");
            this._cmdRuler1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdRuler");
            this._cmdDBTextFields1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdDBTextFields");
            this.Separator4 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdControlMarks1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdControlMarks");
            this._cmdInsert = new Janus.Windows.UI.CommandBars.UICommand("_cmdInsert");
            this._cmdInsertFile1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdInsertFile");
            this._cmdInsertPicture1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdInsertPicture");
            this.Separator14 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdInsertPageEnd1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdInsertPageEnd");
            this._cmdInsertPageNumber1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdInsertPageNumber");
            this._cmdInsertTodayDate1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdInsertTodayDate");
            this._cmdFormat = new Janus.Windows.UI.CommandBars.UICommand("_cmdFormat");
            this._cmdFont1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdFont");
            this._cmdParagraph1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdParagraph");
            this._cmdNumericsAndBullets1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdNumericsAndBullets");
            this._cmdBorder1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdBorder");
            this._cmdTabs1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTabs");
            this.Separator15 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdTextColor1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTextColor");
            this._cmdBacgroundColorFromMenu1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdBacgroundColorFromMenu");
            this._cmdTextFormat1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTextFormat");
            this._cmdTable = new Janus.Windows.UI.CommandBars.UICommand("_cmdTable");
            this._cmdTableInsert1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableInsert");
            this._cmdTableDelete1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableDelete");
            this._cmdTableSelect1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableSelect");
            this.Separator16 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdProperties1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdProperties");
            this._cmdHelp = new Janus.Windows.UI.CommandBars.UICommand("_cmdHelp");
            this._cmdAbout1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdAbout");
            this._cmdFontColor = new Janus.Windows.UI.CommandBars.UICommand("_cmdFontColor");
            this._cmdFontBackground = new Janus.Windows.UI.CommandBars.UICommand("_cmdFontBackground");
            this._cmdSaveLoacal = new Janus.Windows.UI.CommandBars.UICommand("_cmdSaveLoacal");
            this._cmdSaveToDB = new Janus.Windows.UI.CommandBars.UICommand("_cmdSaveToDB");
            this._cmdSave2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdSave2");
            this._cmdSaveLocalAs = new Janus.Windows.UI.CommandBars.UICommand("_cmdSaveLocalAs");
            this._cmdSaveToDBAs = new Janus.Windows.UI.CommandBars.UICommand("_cmdSaveToDBAs");
            this._cmdPageSetup = new Janus.Windows.UI.CommandBars.UICommand("_cmdPageSetup");
            this._cmdPrintingView = new Janus.Windows.UI.CommandBars.UICommand("_cmdPrintingView");
            this._cmdPrint = new Janus.Windows.UI.CommandBars.UICommand("_cmdPrint");
            this._cmdExit = new Janus.Windows.UI.CommandBars.UICommand("_cmdExit");
            this._cmdCopy = new Janus.Windows.UI.CommandBars.UICommand("_cmdCopy");
            this._cmdCut = new Janus.Windows.UI.CommandBars.UICommand("_cmdCut");
            this._cmdPaste = new Janus.Windows.UI.CommandBars.UICommand("_cmdPaste");
            this._cmdSelectAll = new Janus.Windows.UI.CommandBars.UICommand("_cmdSelectAll");
            this._cmdFind = new Janus.Windows.UI.CommandBars.UICommand("_cmdFind");
            this._cmdReplace = new Janus.Windows.UI.CommandBars.UICommand("_cmdReplace");
            this._cmdNormalView = new Janus.Windows.UI.CommandBars.UICommand("_cmdNormalView");
            this._cmdPageArrangement = new Janus.Windows.UI.CommandBars.UICommand("_cmdPageArrangement");
            this._cmdHeaderAndFooter = new Janus.Windows.UI.CommandBars.UICommand("_cmdHeaderAndFooter");
            this._cmdHeader1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdHeader");
            this._cmdFooter1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdFooter");
            this._cmdHeader = new Janus.Windows.UI.CommandBars.UICommand("_cmdHeader");
            this._cmdFooter = new Janus.Windows.UI.CommandBars.UICommand("_cmdFooter");
            this._cmdButtonsBar = new Janus.Windows.UI.CommandBars.UICommand("_cmdButtonsBar");
            this._cmdStatusBar = new Janus.Windows.UI.CommandBars.UICommand("_cmdStatusBar");
            this._cmdRuler = new Janus.Windows.UI.CommandBars.UICommand("_cmdRuler");
            this._cmdDBTextFields = new Janus.Windows.UI.CommandBars.UICommand("_cmdDBTextFields");
            this._cmdInsertFile = new Janus.Windows.UI.CommandBars.UICommand("_cmdInsertFile");
            this._cmdInsertPicture = new Janus.Windows.UI.CommandBars.UICommand("_cmdInsertPicture");
            this._cmdInsertPageEnd = new Janus.Windows.UI.CommandBars.UICommand("_cmdInsertPageEnd");
            this._cmdInsertPageNumber = new Janus.Windows.UI.CommandBars.UICommand("_cmdInsertPageNumber");
            this._cmdInsertTodayDate = new Janus.Windows.UI.CommandBars.UICommand("_cmdInsertTodayDate");
            this._cmdFont = new Janus.Windows.UI.CommandBars.UICommand("_cmdFont");
            this._cmdParagraph = new Janus.Windows.UI.CommandBars.UICommand("_cmdParagraph");
            this._cmdNumericsAndBullets = new Janus.Windows.UI.CommandBars.UICommand("_cmdNumericsAndBullets");
            this._cmdBorder = new Janus.Windows.UI.CommandBars.UICommand("_cmdBorder");
            this._cmdTextColor = new Janus.Windows.UI.CommandBars.UICommand("_cmdTextColor");
            this._cmdBacgroundColorFromMenu = new Janus.Windows.UI.CommandBars.UICommand("_cmdBacgroundColorFromMenu");
            this._cmdTableInsert = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableInsert");
            this._cmdTableInsertTable1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableInsertTable");
            this.Separator17 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdTableInsertColumnLeft1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableInsertColumnLeft");
            this._cmdTableInsertTableRight1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableInsertColumnRight");
            this.Separator18 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdTableInsertRowAbowe1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableInsertRowAbowe");
            this._cmdTableInsertRowBelowe1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableInsertRowBelowe");
            this._cmdTableDelete = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableDelete");
            this._cmdDeleteTableTable1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableDeleteTable");
            this._cmdDeleteTableColumn1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableDeleteColumn");
            this._cmdTableDeleteRows1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableDeleteRows");
            this._cmdTableSelect = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableSelect");
            this._cmdSelectTableTable1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableSelectTable");
            this._cmdSelectTableColumn1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableSelectCell");
            this._cmdSelectTableRows1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableSelectRows");
            this._cmdProperties = new Janus.Windows.UI.CommandBars.UICommand("_cmdProperties");
            this._cmdTableInsertTable = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableInsertTable");
            this._cmdTableInsertColumnLeft = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableInsertColumnLeft");
            this._cmdTableInsertColumnRight = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableInsertColumnRight");
            this._cmdTableInsertRowAbowe = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableInsertRowAbowe");
            this._cmdTableInsertRowBelowe = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableInsertRowBelowe");
            this._cmdTableDeleteTable = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableDeleteTable");
            this._cmdTableDeleteColumn = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableDeleteColumn");
            this._cmdTableDeleteRows = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableDeleteRows");
            this._cmdTableSelectTable = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableSelectTable");
            this._cmdTableSelectCell = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableSelectCell");
            this._cmdTableSelectRows = new Janus.Windows.UI.CommandBars.UICommand("_cmdTableSelectRows");
            this._cmdAbout = new Janus.Windows.UI.CommandBars.UICommand("_cmdAbout");
            this._cmdTabs = new Janus.Windows.UI.CommandBars.UICommand("_cmdTabs");
            this._cmdFastPrint = new Janus.Windows.UI.CommandBars.UICommand("_cmdFastPrint");
            this._cmdControlMarks = new Janus.Windows.UI.CommandBars.UICommand("_cmdControlMarks");
            this._cmdCreateTableButton = new Janus.Windows.UI.CommandBars.UICommand("_cmdCreateTableButton");
            this._cmdZoomRatio = new Janus.Windows.UI.CommandBars.UICommand("_cmdZoomRatio");
            this._cmdOpenFromDB = new Janus.Windows.UI.CommandBars.UICommand("_cmdOpenFromDB");
            this._cmdOpen22 = new Janus.Windows.UI.CommandBars.UICommand("_cmdOpen2");
            this._cmdOpen4 = new Janus.Windows.UI.CommandBars.UICommand("_cmdOpen");
            this._cmdOpenFromDB2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdOpenFromDB");
            this._cmdManageTemplates = new Janus.Windows.UI.CommandBars.UICommand("_cmdManageTemplates");
            this._cmdPageCustomSize = new Janus.Windows.UI.CommandBars.UICommand("_cmdPageCustomSize");
            this._cmdTextFormat = new Janus.Windows.UI.CommandBars.UICommand("_cmdTextFormat");
            this._cmdTextFormatUpper1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTextFormatUpper");
            this._cmdTextFormatLower1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTextFormatLower");
            this._cmdTextFormatAsInSentence1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTextFormatAsInSentence");
            this._cmdTextFormatUpper = new Janus.Windows.UI.CommandBars.UICommand("_cmdTextFormatUpper");
            this._cmdTextFormatLower = new Janus.Windows.UI.CommandBars.UICommand("_cmdTextFormatLower");
            this._cmdTextFormatAsInSentence = new Janus.Windows.UI.CommandBars.UICommand("_cmdTextFormatAsInSentence");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this._cmdNew2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdNew");
            this._cmdOpen2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdOpen");
            this._cmdSave1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdSave");
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdFastPrint1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdFastPrint");
            this._cmdPrintingView2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdPrintingView");
            this.Separator20 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdCopy3 = new Janus.Windows.UI.CommandBars.UICommand("_cmdCopy");
            this._cmdCut3 = new Janus.Windows.UI.CommandBars.UICommand("_cmdCut");
            this._cmdPaste3 = new Janus.Windows.UI.CommandBars.UICommand("_cmdPaste");
            this.Separator21 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdUndo1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdUndo");
            this._cmdRedo1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdRedo");
            this.Separator22 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdCreateTableButton1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdCreateTableButton");
            this._cmdControlMarks2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdControlMarks");
            this._cmdZoomRatio1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdZoomRatio");
            this._cmdChooseFont1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdChooseFont");
            this._cmdChooseFontSize1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdChooseFontSize");
            this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdBold1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdBold");
            this._cmdItalic1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdItalic");
            this._cmdUnderline1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdUnderline");
            this._cmdAlignLeft1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdAlignLeft");
            this._cmdAlignCenter1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdAlignCenter");
            this._cmdAlignRight1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdAlignRight");
            this._cmdAlignJustify1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdAlignJustify");
            this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdNumList1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdNumList");
            this._cmdBulletList1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdBulletList");
            this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this._cmdFontColor1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdFontColor");
            this._cmfFontBackground1 = new Janus.Windows.UI.CommandBars.UICommand("_cmdFontBackground");
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this._uiColorDialog = new System.Windows.Forms.ColorDialog();
            this._cmdTextFormat2 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTextFormat");
            this._cmdTextFormat3 = new Janus.Windows.UI.CommandBars.UICommand("_cmdTextFormat");
            ((System.ComponentModel.ISupportInitialize)(this._uiPanelManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._uiSecondPanel)).BeginInit();
            this._uiSecondPanel.SuspendLayout();
            this._uiSecondPanelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._uiMainPanel)).BeginInit();
            this._uiMainPanel.SuspendLayout();
            this._uiMainPanelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._uiCommandManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._uiSputnikTXContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._uiMainCommandBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._uiBasicCommandBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._uiTextButtonsCommandBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.TopRebar1.SuspendLayout();
            this.SuspendLayout(); 
            
            // 
            // uiPanelManager
            // 
            this._uiPanelManager.BackColorGradientAutoHideStrip = System.Drawing.Color.FromArgb(((byte)(246)), ((byte)(245)), ((byte)(243)));
            this._uiPanelManager.ContainerControl = this;
            // 
            // _uiSecondPanel
            // 
            this._uiSecondPanel.Id = new System.Guid("4ae88c9d-d4f9-427a-8046-d1b2a56d120b");
            this._uiPanelManager.Panels.Add(this._uiSecondPanel);
            // 
            // _uiMainPanel
            // 
            this._uiMainPanel.Id = new System.Guid("c586ff01-b922-46f0-a12c-e5d428d698c0");
            this._uiPanelManager.Panels.Add(this._uiMainPanel);
            this._uiPanelManager.BeginPanelInfo();
            this._uiPanelManager.AddDockPanelInfo(new System.Guid("c586ff01-b922-46f0-a12c-e5d428d698c0"), Janus.Windows.UI.Dock.PanelDockStyle.Fill, new System.Drawing.Size(714, 402), true);
            this._uiPanelManager.AddDockPanelInfo(new System.Guid("4ae88c9d-d4f9-427a-8046-d1b2a56d120b"), Janus.Windows.UI.Dock.PanelDockStyle.Right, new System.Drawing.Size(144, 402), true);
            this._uiPanelManager.AddFloatingPanelInfo(new System.Guid("4ae88c9d-d4f9-427a-8046-d1b2a56d120b"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this._uiPanelManager.AddFloatingPanelInfo(new System.Guid("c586ff01-b922-46f0-a12c-e5d428d698c0"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this._uiPanelManager.EndPanelInfo();
            // 
            // uiSecondPanel
            // 
            this._uiSecondPanel.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
            this._uiSecondPanel.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            this._uiSecondPanel.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
            this._uiSecondPanel.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.AutoHideAndActivateNext;
            this._uiSecondPanel.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
            this._uiSecondPanel.InnerContainer = this._uiSecondPanelContainer;
            this._uiSecondPanel.Location = new System.Drawing.Point(717, 83);
            this._uiSecondPanel.Name = "_uiSecondPanel";
            this._uiSecondPanel.Size = new System.Drawing.Size(144, 402);
            this._uiSecondPanel.TabIndex = 4;
            this._uiSecondPanel.Text = "Pola";
            // 
            // uiSecondPanelContainer
            // 
            this._uiSecondPanelContainer.Controls.Add(this.podstawbutton);
            this._uiSecondPanelContainer.Controls.Add(this._uiInsertButton);
            this._uiSecondPanelContainer.Controls.Add(this._uiTree);
            this._uiSecondPanelContainer.Location = new System.Drawing.Point(5, 23);
            this._uiSecondPanelContainer.Name = "_uiSecondPanelContainer";
            this._uiSecondPanelContainer.Size = new System.Drawing.Size(138, 378);
            this._uiSecondPanelContainer.TabIndex = 0;
            // 
            // podstawbutton
            // 
            this.podstawbutton.BackColor = System.Drawing.Color.Transparent;
            this.podstawbutton.Location = new System.Drawing.Point(8, 8);
            this.podstawbutton.Name = "podstawbutton";
            this.podstawbutton.ShowFocusRectangle = false;
            this.podstawbutton.Size = new System.Drawing.Size(104, 20);
            this.podstawbutton.TabIndex = 6;
            this.podstawbutton.Text = "Podstaw dane";
            this.podstawbutton.TextAlignment = Janus.Windows.EditControls.TextAlignment.Near;
            this.podstawbutton.CheckedChanged += new System.EventHandler(this.podstawbutton_CheckedChanged);
            
            // 
            // insertButton
            // 
            this._uiInsertButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._uiInsertButton.Location = new System.Drawing.Point(5, 352);
            this._uiInsertButton.Name = "_uiInsertButton";
            this._uiInsertButton.Size = new System.Drawing.Size(59, 20);
            this._uiInsertButton.TabIndex = 5;
            this._uiInsertButton.Text = "Wstaw";
            this._uiInsertButton.Click += new System.EventHandler(this._uiInsertButton_Click);
            // 
            // uiTree
            // 
            this._uiTree.AllowDrop = true;
            this._uiTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._uiTree.Location = new System.Drawing.Point(5, 32);
            this._uiTree.Name = "_uiTree";
            this._uiTree.Size = new System.Drawing.Size(127, 318);
            this._uiTree.TabIndex = 1;
            this._uiTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this._uiTree_ItemDrag);
            this._uiTree.DoubleClick += new System.EventHandler(this._uiTree_DoubleClick);
            // 
            // uiMainPanel
            // 
            this._uiMainPanel.InnerContainer = this._uiMainPanelContainer;
            this._uiMainPanel.Location = new System.Drawing.Point(3, 83);
            this._uiMainPanel.Name = "_uiMainPanel";
            this._uiMainPanel.Size = new System.Drawing.Size(714, 402);
            this._uiMainPanel.TabIndex = 4;
            this._uiMainPanel.Text = "Edytor";
            // 
            // uiMainPanelContainer
            // 
            this._uiMainPanelContainer.Controls.Add(this._uiRulerBar);
            this._uiMainPanelContainer.Controls.Add(this._sptTxtControl);
            this._uiMainPanelContainer.Controls.Add(this._uiStatusBar);
            this._uiMainPanelContainer.Location = new System.Drawing.Point(1, 23);
            this._uiMainPanelContainer.Name = "_uiMainPanelContainer";
            this._uiMainPanelContainer.Size = new System.Drawing.Size(712, 378);
            this._uiMainPanelContainer.TabIndex = 0;
            // 
            // uiRulerBar
            // 
            this._uiRulerBar.BackColor = System.Drawing.SystemColors.Control;
            this._uiRulerBar.BorderStyle = (RulerBarBorderStyle)1280;
            this._uiRulerBar.Dock = System.Windows.Forms.DockStyle.Top;
            this._uiRulerBar.Location = new System.Drawing.Point(0, 0);
            this._uiRulerBar.Name = "_uiRulerBar";
            this._uiRulerBar.ScaleUnit = RulerBarScaleUnit.Millimeter;
            this._uiRulerBar.Size = new System.Drawing.Size(712, 27);
            this._uiRulerBar.TabIndex = 0;
            this._uiRulerBar.Text = "_uiRulerBar";
            // 
            // _sptTxtControl
            // 
            this._sptTxtControl.AllowDrop = true;
            this._sptTxtControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._uiCommandManager.SetContextMenu(this._sptTxtControl, this._uiSputnikTXContextMenu);
            this._sptTxtControl.Font = new System.Drawing.Font("Impact", 10F);
            this._sptTxtControl.HideSelection = false;
            this._sptTxtControl.IsDefault = false;
            this._sptTxtControl.Location = new System.Drawing.Point(0, 24);

            this._sptTxtControl.MainTable = null;
            this._sptTxtControl.Name = "_sptTxtControl";
            this._sptTxtControl.ReplaceUnused = false;
            selection1.FontName = "Impact";
            selection1.FontSize = 200;
            selection1.ForeColor = System.Drawing.SystemColors.WindowText;
            selection1.FormattingStyle = "[Normal]";
            listFormat1.CharAfterNumber = '\0';
            listFormat1.HangingIndent = 0;
            selection1.ListFormat = listFormat1;
            paragraphFormat1.AbsoluteLineSpacing = 245;
            selection1.ParagraphFormat = paragraphFormat1;
            selection1.Text = "";
            selection1.TextBackColor = System.Drawing.SystemColors.Window;
            this._sptTxtControl.Selection = selection1;
            this._sptTxtControl.Size = new System.Drawing.Size(713, 334);
            this._sptTxtControl.TabIndex = 0;
            this._sptTxtControl.ViewMode = TXTextControl.ViewMode.PageView;
            this._sptTxtControl.ZoomFactor = 80;
            this._sptTxtControl.InputPositionChanged += new System.EventHandler(this._sptTxtControl_InputPositionChanged);
            this._sptTxtControl.DragDrop += new System.Windows.Forms.DragEventHandler(this._sptTxtControl_DragDrop);
            this._sptTxtControl.DragEnter += new System.Windows.Forms.DragEventHandler(this._sptTxtControl_DragEnter);
            this._sptTxtControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this._sptTxtControl_MouseDown);
            // 
            // uiStatusBar
            // 
            this._uiStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._uiStatusBar.Location = new System.Drawing.Point(0, 359);
            this._uiStatusBar.Name = "_uiStatusBar";
            this._uiStatusBar.Size = new System.Drawing.Size(712, 19);
            this._uiStatusBar.TabIndex = 0;
            // 
            // uiCommandManager
            // 
            this._uiCommandManager.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            this._uiCommandManager.BottomRebar = this.BottomRebar1;
            this._uiCommandManager.BuiltInTextsData = resources.GetString("_uiCommandManager.BuiltInTextsData");
            this._uiCommandManager.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this._uiMainCommandBar,
            this._uiBasicCommandBar,
            this._uiTextButtonsCommandBar});
            this._uiCommandManager.CommandBarsFormatStyle.Alpha = 0;
            this._uiCommandManager.CommandBarsFormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.Opaque;
            this._uiCommandManager.CommandBarsFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this._uiCommandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdFile,
            this._cmdEdit,
            this._cmdOpen,
            this._cmdNew,
            this._cmdSave,
            this._cmdBold,
            this._cmdItalic,
            this._cmdUnderline,
            this._cmdUndo,
            this._cmdRedo,
            this._cmdChooseFont,
            this._cmdChooseFontSize,
            this._cmdAlignLeft,
            this._cmdAlignCenter,
            this._cmdAlignRight,
            this._cmdAlignJustify,
            this._cmdNumList,
            this._cmdBulletList,
            this._cmdView,
            this._cmdInsert,
            this._cmdFormat,
            this._cmdTable,
            this._cmdHelp,
            this._cmdFontColor,
            this._cmdFontBackground,
            this._cmdSaveLoacal,
            this._cmdSaveToDB,
            this._cmdSave2,
            this._cmdSaveLocalAs,
            this._cmdSaveToDBAs,
            this._cmdPageSetup,
            this._cmdPrintingView,
            this._cmdPrint,
            this._cmdExit,
            this._cmdCopy,
            this._cmdCut,
            this._cmdPaste,
            this._cmdSelectAll,
            this._cmdFind,
            this._cmdReplace,
            this._cmdNormalView,
            this._cmdPageArrangement,
            this._cmdHeaderAndFooter,
            this._cmdHeader,
            this._cmdFooter,
            this._cmdButtonsBar,
            this._cmdStatusBar,
            this._cmdRuler,
            this._cmdDBTextFields,
            this._cmdInsertFile,
            this._cmdInsertPicture,
            this._cmdInsertPageEnd,
            this._cmdInsertPageNumber,
            this._cmdInsertTodayDate,
            this._cmdFont,
            this._cmdParagraph,
            this._cmdNumericsAndBullets,
            this._cmdBorder,
            this._cmdTextColor,
            this._cmdBacgroundColorFromMenu,
            this._cmdTableInsert,
            this._cmdTableDelete,
            this._cmdTableSelect,
            this._cmdProperties,
            this._cmdTableInsertTable,
            this._cmdTableInsertColumnLeft,
            this._cmdTableInsertColumnRight,
            this._cmdTableInsertRowAbowe,
            this._cmdTableInsertRowBelowe,
            this._cmdTableDeleteTable,
            this._cmdTableDeleteColumn,
            this._cmdTableDeleteRows,
            this._cmdTableSelectTable,
            this._cmdTableSelectCell,
            this._cmdTableSelectRows,
            this._cmdAbout,
            this._cmdTabs,
            this._cmdFastPrint,
            this._cmdControlMarks,
            this._cmdCreateTableButton,
            this._cmdZoomRatio,
            this._cmdOpenFromDB,
            this._cmdOpen22,
            this._cmdManageTemplates,
            this._cmdPageCustomSize,
            this._cmdTextFormat,
            this._cmdTextFormatUpper,
            this._cmdTextFormatLower,
            this._cmdTextFormatAsInSentence});
            this._uiCommandManager.ContainerControl = this;
            this._uiCommandManager.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this._uiSputnikTXContextMenu});
            this._uiCommandManager.Id = new System.Guid("6f5811b4-9291-4f87-9910-565acf69c122");
            this._uiCommandManager.LeftRebar = this.LeftRebar1;
            this._uiCommandManager.RightRebar = this.RightRebar1;
            this._uiCommandManager.TopRebar = this.TopRebar1;
            // 
            // uiSputnikTXContextMenu
            // 
            this._uiSputnikTXContextMenu.CommandManager = this._uiCommandManager;
            this._uiSputnikTXContextMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdCopy2,
            this._cmdCut2,
            this._cmdPaste2,
            this.Separator19,
            this._cmdFont2,
            this._cmdParagraph2,
            this._cmdNumericsAndBullets2,
            this._cmdBorder2,
            this.Separator31,
            this._cmdTableInsert2,
            this._cmdTextFormat3});
            this._uiSputnikTXContextMenu.Key = "SputnikTXContextMenu";
            // 
            // _cmdCopy2
            // 
            this._cmdCopy2.Key = "_cmdCopy";
            this._cmdCopy2.Name = "_cmdCopy2";
            // 
            // _cmdCut2
            // 
            this._cmdCut2.Key = "_cmdCut";
            this._cmdCut2.Name = "_cmdCut2";
            // 
            // _cmdPaste2
            // 
            this._cmdPaste2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageAndText;
            this._cmdPaste2.Key = "_cmdPaste";
            this._cmdPaste2.Name = "_cmdPaste2";
            // 
            // Separator19
            // 
            this.Separator19.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator19.Key = "Separator";
            this.Separator19.Name = "Separator19";
            // 
            // _cmdFont2
            // 
            this._cmdFont2.Key = "_cmdFont";
            this._cmdFont2.Name = "_cmdFont2";
            // 
            // _cmdParagraph2
            // 
            this._cmdParagraph2.Key = "_cmdParagraph";
            this._cmdParagraph2.Name = "_cmdParagraph2";
            // 
            // _cmdNumericsAndBullets2
            // 
            this._cmdNumericsAndBullets2.Key = "_cmdNumericsAndBullets";
            this._cmdNumericsAndBullets2.Name = "_cmdNumericsAndBullets2";
            // 
            // _cmdBorder2
            // 
            this._cmdBorder2.Key = "_cmdBorder";
            this._cmdBorder2.Name = "_cmdBorder2";
            // 
            // Separator31
            // 
            this.Separator31.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator31.Key = "Separator";
            this.Separator31.Name = "Separator31";
            // 
            // _cmdTableInsert2
            // 
            this._cmdTableInsert2.Key = "_cmdTableInsert";
            this._cmdTableInsert2.Name = "_cmdTableInsert2";
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandManager = this._uiCommandManager;
            this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.Size = new System.Drawing.Size(0, 0);
            // 
            // _uiMainCommandBar
            // 
            this._uiMainCommandBar.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            this._uiMainCommandBar.AllowDrop = true;
            this._uiMainCommandBar.AllowMerge = Janus.Windows.UI.InheritableBoolean.True;
            this._uiMainCommandBar.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.MenuBar;
            this._uiMainCommandBar.CommandManager = this._uiCommandManager;
            this._uiMainCommandBar.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.File1,
            this.Edit1,
            this._cmdView1,
            this._cmdInsert1,
            this._cmdFormat1,
            this._cmdTable1,
            this._cmdHelp1});
            this._uiMainCommandBar.Key = "_uiMainCommandBar";
            this._uiMainCommandBar.Location = new System.Drawing.Point(0, 0);
            this._uiMainCommandBar.Name = "_uiMainCommandBar";
            this._uiMainCommandBar.RowIndex = 0;
            this._uiMainCommandBar.Size = new System.Drawing.Size(864, 26);
            this._uiMainCommandBar.Text = "Menu górne";
            this._uiMainCommandBar.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // File1
            // 
            this.File1.Key = "_cmdFile";
            this.File1.Name = "File1";
            // 
            // Edit1
            // 
            this.Edit1.Key = "_cmdEdit";
            this.Edit1.Name = "Edit1";
            // 
            // _cmdView1
            // 
            this._cmdView1.Key = "_cmdView";
            this._cmdView1.Name = "_cmdView1";
            // 
            // _cmdInsert1
            // 
            this._cmdInsert1.Key = "_cmdInsert";
            this._cmdInsert1.Name = "_cmdInsert1";
            // 
            // _cmdFormat1
            // 
            this._cmdFormat1.Key = "_cmdFormat";
            this._cmdFormat1.Name = "_cmdFormat1";
            // 
            // _cmdTable1
            // 
            this._cmdTable1.Key = "_cmdTable";
            this._cmdTable1.Name = "_cmdTable1";
            // 
            // _cmdHelp1
            // 
            this._cmdHelp1.Key = "_cmdHelp";
            this._cmdHelp1.Name = "_cmdHelp1";
            // 
            // uiBasicCommandBar
            // 
            this._uiBasicCommandBar.CommandManager = this._uiCommandManager;
            this._uiBasicCommandBar.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdNew3,
            this._cmdOpen21,
            this._cmdSave3,
            this.Separator23,
            this._cmdFastPrint2,
            this._cmdPrintingView3,
            this.Separator24,
            this._cmdCopy4,
            this._cmdCut4,
            this._cmdPaste4,
            this.Separator25,
            this._cmdUndo3,
            this._cmdRedo3,
            this.Separator26,
            this._cmdCreateTableButton2,
            this._cmdControlMarks3,
            this._cmdZoomRatio2});
            this._uiBasicCommandBar.FullRow = true;
            this._uiBasicCommandBar.Key = "_uiBasicCommandBar";
            this._uiBasicCommandBar.Location = new System.Drawing.Point(0, 26);
            this._uiBasicCommandBar.Name = "_uiBasicCommandBar";
            this._uiBasicCommandBar.RowIndex = 1;
            this._uiBasicCommandBar.Size = new System.Drawing.Size(864, 26);
            this._uiBasicCommandBar.Text = "Standardowe";
            this._uiBasicCommandBar.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this._uiBasicCommandBar.Wrappable = Janus.Windows.UI.InheritableBoolean.True;
            // 
            // _cmdNew3
            // 
            this._cmdNew3.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdNew3.Key = "_cmdNew";
            this._cmdNew3.Name = "_cmdNew3";
            // 
            // _cmdOpen21
            // 
            this._cmdOpen21.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdOpen21.Key = "_cmdOpen2";
            this._cmdOpen21.Name = "_cmdOpen21";
            this._cmdOpen21.ToolTipText = "Otwórz";
            // 
            // _cmdSave3
            // 
            this._cmdSave3.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdSave3.Key = "_cmdSave";
            this._cmdSave3.Name = "_cmdSave3";
            this._cmdSave3.ToolTipText = "Zapisz";
            // 
            // Separator23
            // 
            this.Separator23.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator23.Key = "Separator";
            this.Separator23.Name = "Separator23";
            // 
            // _cmdFastPrint2
            // 
            this._cmdFastPrint2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdFastPrint2.Key = "_cmdFastPrint";
            this._cmdFastPrint2.Name = "_cmdFastPrint2";
            // 
            // _cmdPrintingView3
            // 
            this._cmdPrintingView3.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdPrintingView3.Key = "_cmdPrintingView";
            this._cmdPrintingView3.Name = "_cmdPrintingView3";
            // 
            // Separator24
            // 
            this.Separator24.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator24.Key = "Separator";
            this.Separator24.Name = "Separator24";
            // 
            // _cmdCopy4
            // 
            this._cmdCopy4.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdCopy4.Key = "_cmdCopy";
            this._cmdCopy4.Name = "_cmdCopy4";
            // 
            // _cmdCut4
            // 
            this._cmdCut4.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdCut4.Key = "_cmdCut";
            this._cmdCut4.Name = "_cmdCut4";
            // 
            // _cmdPaste4
            // 
            this._cmdPaste4.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdPaste4.Key = "_cmdPaste";
            this._cmdPaste4.Name = "_cmdPaste4";
            // 
            // Separator25
            // 
            this.Separator25.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator25.Key = "Separator";
            this.Separator25.Name = "Separator25";
            // 
            // _cmdUndo3
            // 
            this._cmdUndo3.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdUndo3.Key = "_cmdUndo";
            this._cmdUndo3.Name = "_cmdUndo3";
            // 
            // _cmdRedo3
            // 
            this._cmdRedo3.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdRedo3.Key = "_cmdRedo";
            this._cmdRedo3.Name = "_cmdRedo3";
            // 
            // Separator26
            // 
            this.Separator26.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator26.Key = "Separator";
            this.Separator26.Name = "Separator26";
            // 
            // _cmdCreateTableButton2
            // 
            this._cmdCreateTableButton2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdCreateTableButton2.Key = "_cmdCreateTableButton";
            this._cmdCreateTableButton2.Name = "_cmdCreateTableButton2";
            this._cmdCreateTableButton2.Visible = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // _cmdControlMarks3
            // 
            this._cmdControlMarks3.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdControlMarks3.Key = "_cmdControlMarks";
            this._cmdControlMarks3.Name = "_cmdControlMarks3";
            // 
            // _cmdZoomRatio2
            // 
            this._cmdZoomRatio2.Key = "_cmdZoomRatio";
            this._cmdZoomRatio2.Name = "_cmdZoomRatio2";
            // 
            // uiTextButtonsCommandBar
            // 
            this._uiTextButtonsCommandBar.CommandManager = this._uiCommandManager;
            this._uiTextButtonsCommandBar.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdChooseFont2,
            this._cmdChooseFontSize2,
            this.Separator27,
            this._cmdBold2,
            this._cmdItalic2,
            this._cmdUnderline2,
            this.Separator28,
            this._cmdAlignLeft2,
            this._cmdAlignCenter2,
            this._cmdAlignRight2,
            this._cmdAlignJustify2,
            this.Separator29,
            this._cmdNumList2,
            this._cmdBulletList2,
            this.Separator30,
            this._cmdFontColor2,
            this._cmdFontBackground1,
            this._cmdTextFormat2});
            this._uiTextButtonsCommandBar.FullRow = true;
            this._uiTextButtonsCommandBar.Key = "_uiTextButtonsCommandBar";
            this._uiTextButtonsCommandBar.Location = new System.Drawing.Point(0, 52);
            this._uiTextButtonsCommandBar.Name = "_uiTextButtonsCommandBar";
            this._uiTextButtonsCommandBar.RowIndex = 2;
            this._uiTextButtonsCommandBar.Size = new System.Drawing.Size(864, 28);
            this._uiTextButtonsCommandBar.Text = "Formatowanie";
            this._uiTextButtonsCommandBar.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this._uiTextButtonsCommandBar.Wrappable = Janus.Windows.UI.InheritableBoolean.True;
            // 
            // _cmdChooseFont2
            // 
            this._cmdChooseFont2.Key = "_cmdChooseFont";
            this._cmdChooseFont2.Name = "_cmdChooseFont2";
            // 
            // _cmdChooseFontSize2
            // 
            this._cmdChooseFontSize2.Key = "_cmdChooseFontSize";
            this._cmdChooseFontSize2.Name = "_cmdChooseFontSize2";
            // 
            // Separator27
            // 
            this.Separator27.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator27.Key = "Separator";
            this.Separator27.Name = "Separator27";
            // 
            // _cmdBold2
            // 
            this._cmdBold2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdBold2.Key = "_cmdBold";
            this._cmdBold2.Name = "_cmdBold2";
            // 
            // _cmdItalic2
            // 
            this._cmdItalic2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdItalic2.Key = "_cmdItalic";
            this._cmdItalic2.Name = "_cmdItalic2";
            // 
            // _cmdUnderline2
            // 
            this._cmdUnderline2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdUnderline2.Key = "_cmdUnderline";
            this._cmdUnderline2.Name = "_cmdUnderline2";
            // 
            // Separator28
            // 
            this.Separator28.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator28.Key = "Separator";
            this.Separator28.Name = "Separator28";
            // 
            // _cmdAlignLeft2
            // 
            this._cmdAlignLeft2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdAlignLeft2.Key = "_cmdAlignLeft";
            this._cmdAlignLeft2.Name = "_cmdAlignLeft2";
            // 
            // _cmdAlignCenter2
            // 
            this._cmdAlignCenter2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdAlignCenter2.Key = "_cmdAlignCenter";
            this._cmdAlignCenter2.Name = "_cmdAlignCenter2";
            // 
            // _cmdAlignRight2
            // 
            this._cmdAlignRight2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdAlignRight2.Key = "_cmdAlignRight";
            this._cmdAlignRight2.Name = "_cmdAlignRight2";
            // 
            // _cmdAlignJustify2
            // 
            this._cmdAlignJustify2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdAlignJustify2.Key = "_cmdAlignJustify";
            this._cmdAlignJustify2.Name = "_cmdAlignJustify2";
            // 
            // Separator29
            // 
            this.Separator29.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator29.Key = "Separator";
            this.Separator29.Name = "Separator29";
            // 
            // _cmdNumList2
            // 
            this._cmdNumList2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdNumList2.Key = "_cmdNumList";
            this._cmdNumList2.Name = "_cmdNumList2";
            // 
            // _cmdBulletList2
            // 
            this._cmdBulletList2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdBulletList2.Key = "_cmdBulletList";
            this._cmdBulletList2.Name = "_cmdBulletList2";
            // 
            // Separator30
            // 
            this.Separator30.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator30.Key = "Separator";
            this.Separator30.Name = "Separator30";
            // 
            // _cmdFontColor2
            // 
            this._cmdFontColor2.ControlValue = System.Drawing.Color.Black;
            this._cmdFontColor2.Key = "_cmdFontColor";
            this._cmdFontColor2.Name = "_cmdFontColor2";
            // 
            // _cmdFontBackground1
            // 
            this._cmdFontBackground1.ControlValue = System.Drawing.Color.Black;
            this._cmdFontBackground1.Key = "_cmdFontBackground";
            this._cmdFontBackground1.Name = "_cmdFontBackground1";
            // 
            // _cmdFile
            // 
            this._cmdFile.CategoryName = "Main";
            this._cmdFile.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdNew1,
            this._cmdOpen1,
            this._cmdOpenFromDB1,
            this.Separator6,
            this._cmdSave21,
            this._cmdSaveLoacal2,
            this._cmdSaveLocalAs1,
            this._cmdSaveToDB2,
            this._cmdSaveToDBAs1,
            this.Separator7,
            this._cmdManageTemplates1,
            this.Separator32,
            this._cmdPageSetup1,
            this._cmdPageCustomSize1,
            this._cmdPrintingView1,
            this._cmdPrint1,
            this.Separator8,
            this._cmdExit1});
            this._cmdFile.IsEditableControl = Janus.Windows.UI.InheritableBoolean.False;
            this._cmdFile.Key = "_cmdFile";
            this._cmdFile.Name = "_cmdFile";
            this._cmdFile.Text = "&Plik";
            // 
            // _cmdNew1
            // 
            this._cmdNew1.Key = "_cmdNew";
            this._cmdNew1.Name = "_cmdNew1";
            // 
            // _cmdOpen1
            // 
            this._cmdOpen1.Key = "_cmdOpen";
            this._cmdOpen1.Name = "_cmdOpen1";
            // 
            // _cmdOpenFromDB1
            // 
            this._cmdOpenFromDB1.Key = "_cmdOpenFromDB";
            this._cmdOpenFromDB1.Name = "_cmdOpenFromDB1";
            // 
            // Separator6
            // 
            this.Separator6.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator6.Key = "Separator";
            this.Separator6.Name = "Separator6";
            // 
            // _cmdSave21
            // 
            this._cmdSave21.Key = "_cmdSave2";
            this._cmdSave21.Name = "_cmdSave21";
            // 
            // _cmdSaveLoacal2
            // 
            this._cmdSaveLoacal2.Key = "_cmdSaveLoacal";
            this._cmdSaveLoacal2.Name = "_cmdSaveLoacal2";
            // 
            // _cmdSaveLocalAs1
            // 
            this._cmdSaveLocalAs1.Key = "_cmdSaveLocalAs";
            this._cmdSaveLocalAs1.Name = "_cmdSaveLocalAs1";
            // 
            // _cmdSaveToDB2
            // 
            this._cmdSaveToDB2.Key = "_cmdSaveToDB";
            this._cmdSaveToDB2.Name = "_cmdSaveToDB2";
            // 
            // _cmdSaveToDBAs1
            // 
            this._cmdSaveToDBAs1.Key = "_cmdSaveToDBAs";
            this._cmdSaveToDBAs1.Name = "_cmdSaveToDBAs1";
            // 
            // Separator7
            // 
            this.Separator7.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator7.Key = "Separator";
            this.Separator7.Name = "Separator7";
            // 
            // _cmdManageTemplates1
            // 
            this._cmdManageTemplates1.Key = "_cmdManageTemplates";
            this._cmdManageTemplates1.Name = "_cmdManageTemplates1";
            // 
            // Separator32
            // 
            this.Separator32.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator32.Key = "Separator";
            this.Separator32.Name = "Separator32";
            // 
            // _cmdPageSetup1
            // 
            this._cmdPageSetup1.Key = "_cmdPageSetup";
            this._cmdPageSetup1.Name = "_cmdPageSetup1";
            // 
            // _cmdPageCustomSize1
            // 
            this._cmdPageCustomSize1.Key = "_cmdPageCustomSize";
            this._cmdPageCustomSize1.Name = "_cmdPageCustomSize1";
            // 
            // _cmdPrintingView1
            // 
            this._cmdPrintingView1.Key = "_cmdPrintingView";
            this._cmdPrintingView1.Name = "_cmdPrintingView1";
            // 
            // _cmdPrint1
            // 
            this._cmdPrint1.Key = "_cmdPrint";
            this._cmdPrint1.Name = "_cmdPrint1";
            // 
            // Separator8
            // 
            this.Separator8.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator8.Key = "Separator";
            this.Separator8.Name = "Separator8";
            // 
            // _cmdExit1
            // 
            this._cmdExit1.Key = "_cmdExit";
            this._cmdExit1.Name = "_cmdExit1";
            // 
            // _cmdEdit
            // 
            this._cmdEdit.CategoryName = "Main";
            this._cmdEdit.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdUndo2,
            this._cmdRedo2,
            this.Separator9,
            this._cmdCopy1,
            this._cmdCut1,
            this._cmdPaste1,
            this.Separator10,
            this._cmdSelectAll1,
            this.Separator11,
            this._cmdFind1,
            this._cmdReplace1});
            this._cmdEdit.Key = "_cmdEdit";
            this._cmdEdit.Name = "_cmdEdit";
            this._cmdEdit.Text = "&Edycja";
            // 
            // _cmdUndo2
            // 
            this._cmdUndo2.Key = "_cmdUndo";
            this._cmdUndo2.Name = "_cmdUndo2";
            // 
            // _cmdRedo2
            // 
            this._cmdRedo2.Key = "_cmdRedo";
            this._cmdRedo2.Name = "_cmdRedo2";
            // 
            // Separator9
            // 
            this.Separator9.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator9.Key = "Separator";
            this.Separator9.Name = "Separator9";
            // 
            // _cmdCopy1
            // 
            this._cmdCopy1.Key = "_cmdCopy";
            this._cmdCopy1.Name = "_cmdCopy1";
            // 
            // _cmdCut1
            // 
            this._cmdCut1.Key = "_cmdCut";
            this._cmdCut1.Name = "_cmdCut1";
            // 
            // _cmdPaste1
            // 
            this._cmdPaste1.Key = "_cmdPaste";
            this._cmdPaste1.Name = "_cmdPaste1";
            // 
            // Separator10
            // 
            this.Separator10.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator10.Key = "Separator";
            this.Separator10.Name = "Separator10";
            // 
            // _cmdSelectAll1
            // 
            this._cmdSelectAll1.Key = "_cmdSelectAll";
            this._cmdSelectAll1.Name = "_cmdSelectAll1";
            // 
            // Separator11
            // 
            this.Separator11.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator11.Key = "Separator";
            this.Separator11.Name = "Separator11";
            // 
            // _cmdFind1
            // 
            this._cmdFind1.Key = "_cmdFind";
            this._cmdFind1.Name = "_cmdFind1";
            // 
            // _cmdReplace1
            // 
            this._cmdReplace1.Key = "_cmdReplace";
            this._cmdReplace1.Name = "_cmdReplace1";
            // 
            // _cmdOpen
            // 
            this._cmdOpen.CategoryName = "Buttons";
            this._cmdOpen.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageAndText;
            this._cmdOpen.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdOpen.Icon")));
            this._cmdOpen.Key = "_cmdOpen";
            this._cmdOpen.Name = "_cmdOpen";
            this._cmdOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this._cmdOpen.Text = "&Otwórz...";
            // 
            // _cmdNew
            // 
            this._cmdNew.CategoryName = "Main";
            this._cmdNew.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdNew.Icon")));
            this._cmdNew.Key = "_cmdNew";
            this._cmdNew.Name = "_cmdNew";
            this._cmdNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this._cmdNew.Text = "&Nowy";
            this._cmdNew.ToolTipText = "Nowy szablon";
            // 
            // _cmdSave
            // 
            this._cmdSave.CategoryName = "Buttons";
            this._cmdSave.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdSaveLoacal1,
            this._cmdSaveToDB1});
            this._cmdSave.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdSave.Icon")));
            this._cmdSave.IsEditableControl = Janus.Windows.UI.InheritableBoolean.False;
            this._cmdSave.Key = "_cmdSave";
            this._cmdSave.Name = "_cmdSave";
            this._cmdSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this._cmdSave.Text = "&Zapisz";
            // 
            // _cmdSaveLoacal1
            // 
            this._cmdSaveLoacal1.Key = "_cmdSaveLoacal";
            this._cmdSaveLoacal1.Name = "_cmdSaveLoacal1";
            // 
            // _cmdSaveToDB1
            // 
            this._cmdSaveToDB1.Key = "_cmdSaveToDB";
            this._cmdSaveToDB1.Name = "_cmdSaveToDB1";
            // 
            // _cmdBold
            // 
            this._cmdBold.CategoryName = "Buttons";
            this._cmdBold.Checked = Janus.Windows.UI.InheritableBoolean.False;
            this._cmdBold.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdBold.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdBold.Icon")));
            this._cmdBold.Key = "_cmdBold";
            this._cmdBold.Name = "_cmdBold";
            this._cmdBold.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
            this._cmdBold.Text = "Pogrubienie";
            this._cmdBold.ToolTipText = "Pogrubienie";
            // 
            // _cmdItalic
            // 
            this._cmdItalic.CategoryName = "Buttons";
            this._cmdItalic.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdItalic.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdItalic.Icon")));
            this._cmdItalic.Key = "_cmdItalic";
            this._cmdItalic.Name = "_cmdItalic";
            this._cmdItalic.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            this._cmdItalic.Text = "Kursywa";
            this._cmdItalic.ToolTipText = "Kursywa";
            // 
            // _cmdUnderline
            // 
            this._cmdUnderline.CategoryName = "Buttons";
            this._cmdUnderline.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdUnderline.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdUnderline.Icon")));
            this._cmdUnderline.Key = "_cmdUnderline";
            this._cmdUnderline.Name = "_cmdUnderline";
            this._cmdUnderline.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
            this._cmdUnderline.Text = "Podkreślenie";
            this._cmdUnderline.ToolTipText = "Podkreślenie";
            // 
            // _cmdUndo
            // 
            this._cmdUndo.CategoryName = "Buttons";
            this._cmdUndo.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdUndo.Icon")));
            this._cmdUndo.Key = "_cmdUndo";
            this._cmdUndo.Name = "_cmdUndo";
            this._cmdUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this._cmdUndo.Text = "&Cofnij";
            this._cmdUndo.ToolTipText = "Cofnij";
            // 
            // _cmdRedo
            // 
            this._cmdRedo.CategoryName = "Buttons";
            this._cmdRedo.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdRedo.Icon")));
            this._cmdRedo.Key = "_cmdRedo";
            this._cmdRedo.Name = "_cmdRedo";
            this._cmdRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            this._cmdRedo.Text = "&Powtórz";
            this._cmdRedo.ToolTipText = "Powtórz";
            // 
            // _cmdChooseFont
            // 
            this._cmdChooseFont.CategoryName = "Buttons";
            this._cmdChooseFont.CommandType = Janus.Windows.UI.CommandBars.CommandType.DropDownList;
            this._cmdChooseFont.ControlWidth = 130;
            this._cmdChooseFont.IsEditableControl = Janus.Windows.UI.InheritableBoolean.False;
            this._cmdChooseFont.Key = "_cmdChooseFont";
            this._cmdChooseFont.Name = "_cmdChooseFont";
            this._cmdChooseFont.Text = "&Wybierz czcionkę";
            // 
            // _cmdChooseFontSize
            // 
            this._cmdChooseFontSize.CategoryName = "Buttons";
            this._cmdChooseFontSize.CommandType = Janus.Windows.UI.CommandBars.CommandType.ComboBox;
            this._cmdChooseFontSize.ControlWidth = 50;
            this._cmdChooseFontSize.IsEditableControl = Janus.Windows.UI.InheritableBoolean.True;
            this._cmdChooseFontSize.Key = "_cmdChooseFontSize";
            this._cmdChooseFontSize.Name = "_cmdChooseFontSize";
            this._cmdChooseFontSize.Text = "Wybierz wielkośc czcionki";
            // 
            // _cmdAlignLeft
            // 
            this._cmdAlignLeft.CategoryName = "Buttons";
            this._cmdAlignLeft.Checked = Janus.Windows.UI.InheritableBoolean.False;
            this._cmdAlignLeft.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdAlignLeft.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdAlignLeft.Icon")));
            this._cmdAlignLeft.Key = "_cmdAlignLeft";
            this._cmdAlignLeft.Name = "_cmdAlignLeft";
            this._cmdAlignLeft.Text = "Akapit z lewej";
            this._cmdAlignLeft.ToolTipText = "Akapit z lewej";
            // 
            // _cmdAlignCenter
            // 
            this._cmdAlignCenter.CategoryName = "Buttons";
            this._cmdAlignCenter.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdAlignCenter.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdAlignCenter.Icon")));
            this._cmdAlignCenter.Key = "_cmdAlignCenter";
            this._cmdAlignCenter.Name = "_cmdAlignCenter";
            this._cmdAlignCenter.Text = "Akapit wyśrodkowany";
            this._cmdAlignCenter.ToolTipText = "Akapit wyśrodkowany";
            // 
            // _cmdAlignRight
            // 
            this._cmdAlignRight.CategoryName = "Buttons";
            this._cmdAlignRight.Checked = Janus.Windows.UI.InheritableBoolean.False;
            this._cmdAlignRight.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdAlignRight.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdAlignRight.Icon")));
            this._cmdAlignRight.Key = "_cmdAlignRight";
            this._cmdAlignRight.Name = "_cmdAlignRight";
            this._cmdAlignRight.Text = "Akapit z prawej";
            this._cmdAlignRight.ToolTipText = "Akapit z prawej";
            // 
            // _cmdAlignJustify
            // 
            this._cmdAlignJustify.CategoryName = "Buttons";
            this._cmdAlignJustify.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdAlignJustify.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdAlignJustify.Icon")));
            this._cmdAlignJustify.Key = "_cmdAlignJustify";
            this._cmdAlignJustify.Name = "_cmdAlignJustify";
            this._cmdAlignJustify.Text = "Akapit wyjustowany";
            this._cmdAlignJustify.ToolTipText = "Akapit wyjustowany";
            // 
            // _cmdNumList
            // 
            this._cmdNumList.CategoryName = "Buttons";
            this._cmdNumList.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdNumList.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdNumList.Icon")));
            this._cmdNumList.Key = "_cmdNumList";
            this._cmdNumList.Name = "_cmdNumList";
            this._cmdNumList.Text = "Numerowanie";
            this._cmdNumList.ToolTipText = "Numerowanie";
            // 
            // _cmdBulletList
            // 
            this._cmdBulletList.CategoryName = "Buttons";
            this._cmdBulletList.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdBulletList.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdBulletList.Icon")));
            this._cmdBulletList.Key = "_cmdBulletList";
            this._cmdBulletList.Name = "_cmdBulletList";
            this._cmdBulletList.Text = "Wypunktowanie";
            this._cmdBulletList.ToolTipText = "Wypunktowanie";
            // 
            // _cmdView
            // 
            this._cmdView.CategoryName = "Main";
            this._cmdView.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdNormalView1,
            this._cmdPageArrangement1,
            this.Separator12,
            this._cmdHeaderAndFooter1,
            this.Separator13,
            this._cmdButtonsBar1,
            this._cmdStatusBar1,
            this._cmdRuler1,
            this._cmdDBTextFields1,
            this.Separator4,
            this._cmdControlMarks1});
            this._cmdView.Key = "_cmdView";
            this._cmdView.Name = "_cmdView";
            this._cmdView.Text = "&Widok";
            // 
            // _cmdNormalView1
            // 
            this._cmdNormalView1.Key = "_cmdNormalView";
            this._cmdNormalView1.Name = "_cmdNormalView1";
            // 
            // _cmdPageArrangement1
            // 
            this._cmdPageArrangement1.Key = "_cmdPageArrangement";
            this._cmdPageArrangement1.Name = "_cmdPageArrangement1";
            // 
            // Separator12
            // 
            this.Separator12.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator12.Key = "Separator";
            this.Separator12.Name = "Separator12";
            // 
            // _cmdHeaderAndFooter1
            // 
            this._cmdHeaderAndFooter1.Key = "_cmdHeaderAndFooter";
            this._cmdHeaderAndFooter1.Name = "_cmdHeaderAndFooter1";
            // 
            // Separator13
            // 
            this.Separator13.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator13.Key = "Separator";
            this.Separator13.Name = "Separator13";
            // 
            // _cmdButtonsBar1
            // 
            this._cmdButtonsBar1.Key = "_cmdButtonsBar";
            this._cmdButtonsBar1.Name = "_cmdButtonsBar1";
            // 
            // _cmdStatusBar1
            // 
            this._cmdStatusBar1.Key = "_cmdStatusBar";
            this._cmdStatusBar1.Name = "_cmdStatusBar1";
            // 
            // _cmdRuler1
            // 
            this._cmdRuler1.Key = "_cmdRuler";
            this._cmdRuler1.Name = "_cmdRuler1";
            // 
            // _cmdDBTextFields1
            // 
            this._cmdDBTextFields1.Key = "_cmdDBTextFields";
            this._cmdDBTextFields1.Name = "_cmdDBTextFields1";
            // 
            // Separator4
            // 
            this.Separator4.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator4.Key = "Separator";
            this.Separator4.Name = "Separator4";
            // 
            // _cmdControlMarks1
            // 
            this._cmdControlMarks1.Key = "_cmdControlMarks";
            this._cmdControlMarks1.Name = "_cmdControlMarks1";
            // 
            // _cmdInsert
            // 
            this._cmdInsert.CategoryName = "Main";
            this._cmdInsert.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdInsertFile1,
            this._cmdInsertPicture1,
            this.Separator14,
            this._cmdInsertPageEnd1,
            this._cmdInsertPageNumber1,
            this._cmdInsertTodayDate1});
            this._cmdInsert.Key = "_cmdInsert";
            this._cmdInsert.Name = "_cmdInsert";
            this._cmdInsert.Text = "W&staw";
            // 
            // _cmdInsertFile1
            // 
            this._cmdInsertFile1.Key = "_cmdInsertFile";
            this._cmdInsertFile1.Name = "_cmdInsertFile1";
            // 
            // _cmdInsertPicture1
            // 
            this._cmdInsertPicture1.Key = "_cmdInsertPicture";
            this._cmdInsertPicture1.Name = "_cmdInsertPicture1";
            // 
            // Separator14
            // 
            this.Separator14.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator14.Key = "Separator";
            this.Separator14.Name = "Separator14";
            // 
            // _cmdInsertPageEnd1
            // 
            this._cmdInsertPageEnd1.Key = "_cmdInsertPageEnd";
            this._cmdInsertPageEnd1.Name = "_cmdInsertPageEnd1";
            // 
            // _cmdInsertPageNumber1
            // 
            this._cmdInsertPageNumber1.Key = "_cmdInsertPageNumber";
            this._cmdInsertPageNumber1.Name = "_cmdInsertPageNumber1";
            // 
            // _cmdInsertTodayDate1
            // 
            this._cmdInsertTodayDate1.Key = "_cmdInsertTodayDate";
            this._cmdInsertTodayDate1.Name = "_cmdInsertTodayDate1";
            // 
            // _cmdFormat
            // 
            this._cmdFormat.CategoryName = "Main";
            this._cmdFormat.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdFont1,
            this._cmdParagraph1,
            this._cmdNumericsAndBullets1,
            this._cmdBorder1,
            this._cmdTabs1,
            this.Separator15,
            this._cmdTextColor1,
            this._cmdBacgroundColorFromMenu1,
            this._cmdTextFormat1});
            this._cmdFormat.Key = "_cmdFormat";
            this._cmdFormat.Name = "_cmdFormat";
            this._cmdFormat.Text = "&Format";
            // 
            // _cmdFont1
            // 
            this._cmdFont1.Key = "_cmdFont";
            this._cmdFont1.Name = "_cmdFont1";
            // 
            // _cmdParagraph1
            // 
            this._cmdParagraph1.Key = "_cmdParagraph";
            this._cmdParagraph1.Name = "_cmdParagraph1";
            // 
            // _cmdNumericsAndBullets1
            // 
            this._cmdNumericsAndBullets1.Key = "_cmdNumericsAndBullets";
            this._cmdNumericsAndBullets1.Name = "_cmdNumericsAndBullets1";
            // 
            // _cmdBorder1
            // 
            this._cmdBorder1.Key = "_cmdBorder";
            this._cmdBorder1.Name = "_cmdBorder1";
            // 
            // _cmdTabs1
            // 
            this._cmdTabs1.Key = "_cmdTabs";
            this._cmdTabs1.Name = "_cmdTabs1";
            // 
            // Separator15
            // 
            this.Separator15.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator15.Key = "Separator";
            this.Separator15.Name = "Separator15";
            // 
            // _cmdTextColor1
            // 
            this._cmdTextColor1.Key = "_cmdTextColor";
            this._cmdTextColor1.Name = "_cmdTextColor1";
            // 
            // _cmdBacgroundColorFromMenu1
            // 
            this._cmdBacgroundColorFromMenu1.Key = "_cmdBacgroundColorFromMenu";
            this._cmdBacgroundColorFromMenu1.Name = "_cmdBacgroundColorFromMenu1";
            // 
            // _cmdTextFormat1
            // 
            this._cmdTextFormat1.Key = "_cmdTextFormat";
            this._cmdTextFormat1.Name = "_cmdTextFormat1";
            // 
            // _cmdTable
            // 
            this._cmdTable.CategoryName = "Main";
            this._cmdTable.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdTableInsert1,
            this._cmdTableDelete1,
            this._cmdTableSelect1,
            this.Separator16,
            this._cmdProperties1});
            this._cmdTable.Key = "_cmdTable";
            this._cmdTable.Name = "_cmdTable";
            this._cmdTable.Text = "&Tabela";
            // 
            // _cmdTableInsert1
            // 
            this._cmdTableInsert1.Key = "_cmdTableInsert";
            this._cmdTableInsert1.Name = "_cmdTableInsert1";
            // 
            // _cmdTableDelete1
            // 
            this._cmdTableDelete1.Key = "_cmdTableDelete";
            this._cmdTableDelete1.Name = "_cmdTableDelete1";
            // 
            // _cmdTableSelect1
            // 
            this._cmdTableSelect1.Key = "_cmdTableSelect";
            this._cmdTableSelect1.Name = "_cmdTableSelect1";
            // 
            // Separator16
            // 
            this.Separator16.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator16.Key = "Separator";
            this.Separator16.Name = "Separator16";
            // 
            // _cmdProperties1
            // 
            this._cmdProperties1.Key = "_cmdProperties";
            this._cmdProperties1.Name = "_cmdProperties1";
            // 
            // _cmdHelp
            // 
            this._cmdHelp.CategoryName = "Main";
            this._cmdHelp.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdAbout1});
            this._cmdHelp.Key = "_cmdHelp";
            this._cmdHelp.Name = "_cmdHelp";
            this._cmdHelp.Text = "P&omoc";
            this._cmdHelp.Visible = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // _cmdAbout1
            // 
            this._cmdAbout1.Key = "_cmdAbout";
            this._cmdAbout1.Name = "_cmdAbout1";
            // 
            // _cmdFontColor
            // 
            this._cmdFontColor.CategoryName = "Buttons";
            this._cmdFontColor.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdFontColor.CommandType = Janus.Windows.UI.CommandBars.CommandType.ColorPopup;
            this._cmdFontColor.ControlValue = System.Drawing.Color.Black;
            this._cmdFontColor.Image = ((System.Drawing.Image)(resources.GetObject("_cmdFontColor.Image")));
            this._cmdFontColor.ImageReplaceableColor = System.Drawing.Color.Red;
            this._cmdFontColor.IsEditableControl = Janus.Windows.UI.InheritableBoolean.False;
            this._cmdFontColor.Key = "_cmdFontColor";
            this._cmdFontColor.Name = "_cmdFontColor";
            this._cmdFontColor.Text = "Kolor czcionki";
            this._cmdFontColor.ToolTipText = "Kolor czcionki";
            // 
            // _cmdFontBackground
            // 
            this._cmdFontBackground.CategoryName = "Buttons";
            this._cmdFontBackground.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdFontBackground.CommandType = Janus.Windows.UI.CommandBars.CommandType.ColorPopup;
            this._cmdFontBackground.ControlValue = System.Drawing.Color.Black;
            this._cmdFontBackground.Image = ((System.Drawing.Image)(resources.GetObject("_cmdFontBackground.Image")));
            this._cmdFontBackground.ImageReplaceableColor = System.Drawing.Color.Red;
            this._cmdFontBackground.IsEditableControl = Janus.Windows.UI.InheritableBoolean.False;
            this._cmdFontBackground.Key = "_cmdFontBackground";
            this._cmdFontBackground.Name = "_cmdFontBackground";
            this._cmdFontBackground.Text = "Kolor wyróżnienia";
            this._cmdFontBackground.ToolTipText = "Kolor wyróżnienia";
            // 
            // _cmdSaveLoacal
            // 
            this._cmdSaveLoacal.CategoryName = "Main";
            this._cmdSaveLoacal.Key = "_cmdSaveLoacal";
            this._cmdSaveLoacal.Name = "_cmdSaveLoacal";
            this._cmdSaveLoacal.Text = "Zapisz na &dysk";
            this._cmdSaveLoacal.ToolTipText = "Zapisz na dysk";
            // 
            // _cmdSaveToDB
            // 
            this._cmdSaveToDB.CategoryName = "Main";
            this._cmdSaveToDB.Key = "_cmdSaveToDB";
            this._cmdSaveToDB.Name = "_cmdSaveToDB";
            this._cmdSaveToDB.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
            this._cmdSaveToDB.Text = "Zapisz do &bazy";
            this._cmdSaveToDB.ToolTipText = "Zapisz do bazy";
            // 
            // _cmdSave2
            // 
            this._cmdSave2.CategoryName = "Main";
            this._cmdSave2.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdSave2.Icon")));
            this._cmdSave2.Key = "_cmdSave2";
            this._cmdSave2.Name = "_cmdSave2";
            this._cmdSave2.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this._cmdSave2.Text = "&Zapisz";
            // 
            // _cmdSaveLocalAs
            // 
            this._cmdSaveLocalAs.CategoryName = "Main";
            this._cmdSaveLocalAs.Key = "_cmdSaveLocalAs";
            this._cmdSaveLocalAs.Name = "_cmdSaveLocalAs";
            this._cmdSaveLocalAs.Text = "Zapisz na d&ysku jako...";
            // 
            // _cmdSaveToDBAs
            // 
            this._cmdSaveToDBAs.CategoryName = "Main";
            this._cmdSaveToDBAs.Key = "_cmdSaveToDBAs";
            this._cmdSaveToDBAs.Name = "_cmdSaveToDBAs";
            this._cmdSaveToDBAs.Text = "Zapisz do b&azy jako...";
            // 
            // _cmdPageSetup
            // 
            this._cmdPageSetup.Key = "_cmdPageSetup";
            this._cmdPageSetup.Name = "_cmdPageSetup";
            this._cmdPageSetup.Text = "&Ustawienia Strony...";
            // 
            // _cmdPrintingView
            // 
            this._cmdPrintingView.CategoryName = "Main";
            this._cmdPrintingView.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdPrintingView.Icon")));
            this._cmdPrintingView.Key = "_cmdPrintingView";
            this._cmdPrintingView.Name = "_cmdPrintingView";
            this._cmdPrintingView.Text = "&Podgląd wydruku";
            // 
            // _cmdPrint
            // 
            this._cmdPrint.CategoryName = "Main";
            this._cmdPrint.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdPrint.Icon")));
            this._cmdPrint.Key = "_cmdPrint";
            this._cmdPrint.Name = "_cmdPrint";
            this._cmdPrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            this._cmdPrint.Text = "D&rukuj...";
            // 
            // _cmdExit
            // 
            this._cmdExit.CategoryName = "Main";
            this._cmdExit.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdExit.Icon")));
            this._cmdExit.Key = "_cmdExit";
            this._cmdExit.Name = "_cmdExit";
            this._cmdExit.Text = "Za&mknij edytor";
            // 
            // _cmdCopy
            // 
            this._cmdCopy.CategoryName = "Main";
            this._cmdCopy.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdCopy.Icon")));
            this._cmdCopy.Key = "_cmdCopy";
            this._cmdCopy.Name = "_cmdCopy";
            this._cmdCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this._cmdCopy.Text = "&Kopiuj";
            // 
            // _cmdCut
            // 
            this._cmdCut.CategoryName = "Main";
            this._cmdCut.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdCut.Icon")));
            this._cmdCut.Key = "_cmdCut";
            this._cmdCut.Name = "_cmdCut";
            this._cmdCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this._cmdCut.Text = "Wyt&nij";
            // 
            // _cmdPaste
            // 
            this._cmdPaste.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdPaste.Icon")));
            this._cmdPaste.Key = "_cmdPaste";
            this._cmdPaste.Name = "_cmdPaste";
            this._cmdPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this._cmdPaste.Text = "&Wklej";
            // 
            // _cmdSelectAll
            // 
            this._cmdSelectAll.CategoryName = "Main";
            this._cmdSelectAll.Key = "_cmdSelectAll";
            this._cmdSelectAll.Name = "_cmdSelectAll";
            this._cmdSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this._cmdSelectAll.Text = "Z&aznacz wszystko";
            // 
            // _cmdFind
            // 
            this._cmdFind.CategoryName = "Main";
            this._cmdFind.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdFind.Icon")));
            this._cmdFind.Key = "_cmdFind";
            this._cmdFind.Name = "_cmdFind";
            this._cmdFind.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            this._cmdFind.Text = "&Znajdź...";
            // 
            // _cmdReplace
            // 
            this._cmdReplace.CategoryName = "Main";
            this._cmdReplace.Key = "_cmdReplace";
            this._cmdReplace.Name = "_cmdReplace";
            this._cmdReplace.Shortcut = System.Windows.Forms.Shortcut.CtrlH;
            this._cmdReplace.Text = "Za&mień...";
            // 
            // _cmdNormalView
            // 
            this._cmdNormalView.CategoryName = "Main";
            this._cmdNormalView.Checked = Janus.Windows.UI.InheritableBoolean.False;
            this._cmdNormalView.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdNormalView.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdNormalView.Icon")));
            this._cmdNormalView.Key = "_cmdNormalView";
            this._cmdNormalView.Name = "_cmdNormalView";
            this._cmdNormalView.Text = "&Normalny";
            // 
            // _cmdPageArrangement
            // 
            this._cmdPageArrangement.CategoryName = "Main";
            this._cmdPageArrangement.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdPageArrangement.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdPageArrangement.Icon")));
            this._cmdPageArrangement.Key = "_cmdPageArrangement";
            this._cmdPageArrangement.Name = "_cmdPageArrangement";
            this._cmdPageArrangement.Text = "&Układ strony";
            // 
            // _cmdHeaderAndFooter
            // 
            this._cmdHeaderAndFooter.CategoryName = "Main";
            this._cmdHeaderAndFooter.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdHeader1,
            this._cmdFooter1});
            this._cmdHeaderAndFooter.Key = "_cmdHeaderAndFooter";
            this._cmdHeaderAndFooter.Name = "_cmdHeaderAndFooter";
            this._cmdHeaderAndFooter.Text = "Nagłówek i stopka";
            // 
            // _cmdHeader1
            // 
            this._cmdHeader1.Key = "_cmdHeader";
            this._cmdHeader1.Name = "_cmdHeader1";
            // 
            // _cmdFooter1
            // 
            this._cmdFooter1.Key = "_cmdFooter";
            this._cmdFooter1.Name = "_cmdFooter1";
            // 
            // _cmdHeader
            // 
            this._cmdHeader.CategoryName = "Main";
            this._cmdHeader.Key = "_cmdHeader";
            this._cmdHeader.Name = "_cmdHeader";
            this._cmdHeader.Text = "&Nagłówek";
            // 
            // _cmdFooter
            // 
            this._cmdFooter.Key = "_cmdFooter";
            this._cmdFooter.Name = "_cmdFooter";
            this._cmdFooter.Text = "&Stopka";
            // 
            // _cmdButtonsBar
            // 
            this._cmdButtonsBar.CategoryName = "Main";
            this._cmdButtonsBar.Checked = Janus.Windows.UI.InheritableBoolean.False;
            this._cmdButtonsBar.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdButtonsBar.Key = "_cmdButtonsBar";
            this._cmdButtonsBar.Name = "_cmdButtonsBar";
            this._cmdButtonsBar.Text = "Pasek n&arzędzi";
            // 
            // _cmdStatusBar
            // 
            this._cmdStatusBar.CategoryName = "Main";
            this._cmdStatusBar.Checked = Janus.Windows.UI.InheritableBoolean.False;
            this._cmdStatusBar.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdStatusBar.Key = "_cmdStatusBar";
            this._cmdStatusBar.Name = "_cmdStatusBar";
            this._cmdStatusBar.Text = "Pasek &statusu";
            // 
            // _cmdRuler
            // 
            this._cmdRuler.CategoryName = "Main";
            this._cmdRuler.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdRuler.Key = "_cmdRuler";
            this._cmdRuler.Name = "_cmdRuler";
            this._cmdRuler.Text = "&Linijka";
            // 
            // _cmdDBTextFields
            // 
            this._cmdDBTextFields.CategoryName = "Main";
            this._cmdDBTextFields.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdDBTextFields.Key = "_cmdDBTextFields";
            this._cmdDBTextFields.Name = "_cmdDBTextFields";
            this._cmdDBTextFields.Text = "Pola &tekstowe";
            // 
            // _cmdInsertFile
            // 
            this._cmdInsertFile.CategoryName = "Main";
            this._cmdInsertFile.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdInsertFile.Icon")));
            this._cmdInsertFile.Key = "_cmdInsertFile";
            this._cmdInsertFile.Name = "_cmdInsertFile";
            this._cmdInsertFile.Text = "&Plik...";
            // 
            // _cmdInsertPicture
            // 
            this._cmdInsertPicture.CategoryName = "Main";
            this._cmdInsertPicture.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdInsertPicture.Icon")));
            this._cmdInsertPicture.Key = "_cmdInsertPicture";
            this._cmdInsertPicture.Name = "_cmdInsertPicture";
            this._cmdInsertPicture.Text = "&Rysunek...";
            // 
            // _cmdInsertPageEnd
            // 
            this._cmdInsertPageEnd.CategoryName = "Main";
            this._cmdInsertPageEnd.Key = "_cmdInsertPageEnd";
            this._cmdInsertPageEnd.Name = "_cmdInsertPageEnd";
            this._cmdInsertPageEnd.Text = "&Znak końca strony";
            // 
            // _cmdInsertPageNumber
            // 
            this._cmdInsertPageNumber.CategoryName = "Main";
            this._cmdInsertPageNumber.Key = "_cmdInsertPageNumber";
            this._cmdInsertPageNumber.Name = "_cmdInsertPageNumber";
            this._cmdInsertPageNumber.Text = "&Numer strony...";
            // 
            // _cmdInsertTodayDate
            // 
            this._cmdInsertTodayDate.CategoryName = "Main";
            this._cmdInsertTodayDate.Key = "_cmdInsertTodayDate";
            this._cmdInsertTodayDate.Name = "_cmdInsertTodayDate";
            this._cmdInsertTodayDate.Text = "&Dzisiejszą datę";
            // 
            // _cmdFont
            // 
            this._cmdFont.CategoryName = "Main";
            this._cmdFont.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdFont.Icon")));
            this._cmdFont.Key = "_cmdFont";
            this._cmdFont.Name = "_cmdFont";
            this._cmdFont.Text = "&Czcionka...";
            // 
            // _cmdParagraph
            // 
            this._cmdParagraph.CategoryName = "Main";
            this._cmdParagraph.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdParagraph.Icon")));
            this._cmdParagraph.Key = "_cmdParagraph";
            this._cmdParagraph.Name = "_cmdParagraph";
            this._cmdParagraph.Text = "Akapit.&..";
            // 
            // _cmdNumericsAndBullets
            // 
            this._cmdNumericsAndBullets.CategoryName = "Main";
            this._cmdNumericsAndBullets.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdNumericsAndBullets.Icon")));
            this._cmdNumericsAndBullets.Key = "_cmdNumericsAndBullets";
            this._cmdNumericsAndBullets.Name = "_cmdNumericsAndBullets";
            this._cmdNumericsAndBullets.Text = "Wy&punktowanie i numerowanie...";
            // 
            // _cmdBorder
            // 
            this._cmdBorder.CategoryName = "Main";
            this._cmdBorder.Key = "_cmdBorder";
            this._cmdBorder.Name = "_cmdBorder";
            this._cmdBorder.Text = "&Obramowanie...";
            // 
            // _cmdTextColor
            // 
            this._cmdTextColor.CategoryName = "Main";
            this._cmdTextColor.Key = "_cmdTextColor";
            this._cmdTextColor.Name = "_cmdTextColor";
            this._cmdTextColor.Text = "&Kolor tekstu...";
            // 
            // _cmdBacgroundColorFromMenu
            // 
            this._cmdBacgroundColorFromMenu.CategoryName = "Main";
            this._cmdBacgroundColorFromMenu.Key = "_cmdBacgroundColorFromMenu";
            this._cmdBacgroundColorFromMenu.Name = "_cmdBacgroundColorFromMenu";
            this._cmdBacgroundColorFromMenu.Text = "Kolor &tła...";
            // 
            // _cmdTableInsert
            // 
            this._cmdTableInsert.CategoryName = "Main";
            this._cmdTableInsert.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdTableInsertTable1,
            this.Separator17,
            this._cmdTableInsertColumnLeft1,
            this._cmdTableInsertTableRight1,
            this.Separator18,
            this._cmdTableInsertRowAbowe1,
            this._cmdTableInsertRowBelowe1});
            this._cmdTableInsert.Key = "_cmdTableInsert";
            this._cmdTableInsert.Name = "_cmdTableInsert";
            this._cmdTableInsert.Text = "&Wstaw";
            // 
            // _cmdTableInsertTable1
            // 
            this._cmdTableInsertTable1.Key = "_cmdTableInsertTable";
            this._cmdTableInsertTable1.Name = "_cmdTableInsertTable1";
            // 
            // Separator17
            // 
            this.Separator17.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator17.Key = "Separator";
            this.Separator17.Name = "Separator17";
            // 
            // _cmdTableInsertColumnLeft1
            // 
            this._cmdTableInsertColumnLeft1.Key = "_cmdTableInsertColumnLeft";
            this._cmdTableInsertColumnLeft1.Name = "_cmdTableInsertColumnLeft1";
            // 
            // _cmdTableInsertTableRight1
            // 
            this._cmdTableInsertTableRight1.Key = "_cmdTableInsertColumnRight";
            this._cmdTableInsertTableRight1.Name = "_cmdTableInsertTableRight1";
            // 
            // Separator18
            // 
            this.Separator18.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator18.Key = "Separator";
            this.Separator18.Name = "Separator18";
            // 
            // _cmdTableInsertRowAbowe1
            // 
            this._cmdTableInsertRowAbowe1.Key = "_cmdTableInsertRowAbowe";
            this._cmdTableInsertRowAbowe1.Name = "_cmdTableInsertRowAbowe1";
            // 
            // _cmdTableInsertRowBelowe1
            // 
            this._cmdTableInsertRowBelowe1.Key = "_cmdTableInsertRowBelowe";
            this._cmdTableInsertRowBelowe1.Name = "_cmdTableInsertRowBelowe1";
            // 
            // _cmdTableDelete
            // 
            this._cmdTableDelete.CategoryName = "Main";
            this._cmdTableDelete.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdDeleteTableTable1,
            this._cmdDeleteTableColumn1,
            this._cmdTableDeleteRows1});
            this._cmdTableDelete.Key = "_cmdTableDelete";
            this._cmdTableDelete.Name = "_cmdTableDelete";
            this._cmdTableDelete.Text = "&Usuń";
            // 
            // _cmdDeleteTableTable1
            // 
            this._cmdDeleteTableTable1.Key = "_cmdTableDeleteTable";
            this._cmdDeleteTableTable1.Name = "_cmdDeleteTableTable1";
            // 
            // _cmdDeleteTableColumn1
            // 
            this._cmdDeleteTableColumn1.Key = "_cmdTableDeleteColumn";
            this._cmdDeleteTableColumn1.Name = "_cmdDeleteTableColumn1";
            // 
            // _cmdTableDeleteRows1
            // 
            this._cmdTableDeleteRows1.Key = "_cmdTableDeleteRows";
            this._cmdTableDeleteRows1.Name = "_cmdTableDeleteRows1";
            // 
            // _cmdTableSelect
            // 
            this._cmdTableSelect.CategoryName = "Main";
            this._cmdTableSelect.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdSelectTableTable1,
            this._cmdSelectTableColumn1,
            this._cmdSelectTableRows1});
            this._cmdTableSelect.Key = "_cmdTableSelect";
            this._cmdTableSelect.Name = "_cmdTableSelect";
            this._cmdTableSelect.Text = "&Zaznacz";
            // 
            // _cmdSelectTableTable1
            // 
            this._cmdSelectTableTable1.Key = "_cmdTableSelectTable";
            this._cmdSelectTableTable1.Name = "_cmdSelectTableTable1";
            // 
            // _cmdSelectTableColumn1
            // 
            this._cmdSelectTableColumn1.Key = "_cmdTableSelectCell";
            this._cmdSelectTableColumn1.Name = "_cmdSelectTableColumn1";
            // 
            // _cmdSelectTableRows1
            // 
            this._cmdSelectTableRows1.Key = "_cmdTableSelectRows";
            this._cmdSelectTableRows1.Name = "_cmdSelectTableRows1";
            // 
            // _cmdProperties
            // 
            this._cmdProperties.Key = "_cmdProperties";
            this._cmdProperties.Name = "_cmdProperties";
            this._cmdProperties.Text = "Wł&aściwości";
            // 
            // _cmdTableInsertTable
            // 
            this._cmdTableInsertTable.CategoryName = "Main";
            this._cmdTableInsertTable.Key = "_cmdTableInsertTable";
            this._cmdTableInsertTable.Name = "_cmdTableInsertTable";
            this._cmdTableInsertTable.Text = "&Tabelę...";
            // 
            // _cmdTableInsertColumnLeft
            // 
            this._cmdTableInsertColumnLeft.CategoryName = "Main";
            this._cmdTableInsertColumnLeft.Key = "_cmdTableInsertColumnLeft";
            this._cmdTableInsertColumnLeft.Name = "_cmdTableInsertColumnLeft";
            this._cmdTableInsertColumnLeft.Text = "Kolumnę na &lewo";
            // 
            // _cmdTableInsertColumnRight
            // 
            this._cmdTableInsertColumnRight.CategoryName = "Main";
            this._cmdTableInsertColumnRight.Key = "_cmdTableInsertColumnRight";
            this._cmdTableInsertColumnRight.Name = "_cmdTableInsertColumnRight";
            this._cmdTableInsertColumnRight.Text = "Kolumnę na &prawo";
            // 
            // _cmdTableInsertRowAbowe
            // 
            this._cmdTableInsertRowAbowe.CategoryName = "Main";
            this._cmdTableInsertRowAbowe.Key = "_cmdTableInsertRowAbowe";
            this._cmdTableInsertRowAbowe.Name = "_cmdTableInsertRowAbowe";
            this._cmdTableInsertRowAbowe.Text = "Wiersze po&wyżej";
            // 
            // _cmdTableInsertRowBelowe
            // 
            this._cmdTableInsertRowBelowe.CategoryName = "Main";
            this._cmdTableInsertRowBelowe.Key = "_cmdTableInsertRowBelowe";
            this._cmdTableInsertRowBelowe.Name = "_cmdTableInsertRowBelowe";
            this._cmdTableInsertRowBelowe.Text = "Wiersze p&oniżej";
            // 
            // _cmdTableDeleteTable
            // 
            this._cmdTableDeleteTable.CategoryName = "Buttons";
            this._cmdTableDeleteTable.Key = "_cmdTableDeleteTable";
            this._cmdTableDeleteTable.Name = "_cmdTableDeleteTable";
            this._cmdTableDeleteTable.Text = "&Tabelę";
            // 
            // _cmdTableDeleteColumn
            // 
            this._cmdTableDeleteColumn.Key = "_cmdTableDeleteColumn";
            this._cmdTableDeleteColumn.Name = "_cmdTableDeleteColumn";
            this._cmdTableDeleteColumn.Text = "&Kolumnę";
            // 
            // _cmdTableDeleteRows
            // 
            this._cmdTableDeleteRows.CategoryName = "Main";
            this._cmdTableDeleteRows.Key = "_cmdTableDeleteRows";
            this._cmdTableDeleteRows.Name = "_cmdTableDeleteRows";
            this._cmdTableDeleteRows.Text = "&Wiersze";
            // 
            // _cmdTableSelectTable
            // 
            this._cmdTableSelectTable.CategoryName = "Main";
            this._cmdTableSelectTable.Key = "_cmdTableSelectTable";
            this._cmdTableSelectTable.Name = "_cmdTableSelectTable";
            this._cmdTableSelectTable.Text = "&Tabelę";
            // 
            // _cmdTableSelectCell
            // 
            this._cmdTableSelectCell.CategoryName = "Main";
            this._cmdTableSelectCell.Key = "_cmdTableSelectCell";
            this._cmdTableSelectCell.Name = "_cmdTableSelectCell";
            this._cmdTableSelectCell.Text = "&Komórkę";
            // 
            // _cmdTableSelectRows
            // 
            this._cmdTableSelectRows.CategoryName = "Main";
            this._cmdTableSelectRows.Key = "_cmdTableSelectRows";
            this._cmdTableSelectRows.Name = "_cmdTableSelectRows";
            this._cmdTableSelectRows.Text = "&Wiersz";
            // 
            // _cmdAbout
            // 
            this._cmdAbout.CategoryName = "Main";
            this._cmdAbout.Key = "_cmdAbout";
            this._cmdAbout.Name = "_cmdAbout";
            this._cmdAbout.Text = "&Sputnik template editro - informacje";
            // 
            // _cmdTabs
            // 
            this._cmdTabs.CategoryName = "Main";
            this._cmdTabs.Key = "_cmdTabs";
            this._cmdTabs.Name = "_cmdTabs";
            this._cmdTabs.Text = "Ta&bulatory...";
            // 
            // _cmdFastPrint
            // 
            this._cmdFastPrint.CategoryName = "Buttons";
            this._cmdFastPrint.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdFastPrint.Icon")));
            this._cmdFastPrint.Key = "_cmdFastPrint";
            this._cmdFastPrint.Name = "_cmdFastPrint";
            this._cmdFastPrint.Text = "Drukuj";
            // 
            // _cmdControlMarks
            // 
            this._cmdControlMarks.CategoryName = "Main";
            this._cmdControlMarks.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
            this._cmdControlMarks.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdControlMarks.Icon")));
            this._cmdControlMarks.IsEditableControl = Janus.Windows.UI.InheritableBoolean.True;
            this._cmdControlMarks.Key = "_cmdControlMarks";
            this._cmdControlMarks.Name = "_cmdControlMarks";
            this._cmdControlMarks.Text = "Znaki kontrolne";
            this._cmdControlMarks.ToolTipText = "Pokaż/Ukryj ¶";
            // 
            // _cmdCreateTableButton
            // 
            this._cmdCreateTableButton.CategoryName = "Buttons";
            this._cmdCreateTableButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdCreateTableButton.Icon")));
            this._cmdCreateTableButton.Key = "_cmdCreateTableButton";
            this._cmdCreateTableButton.Name = "_cmdCreateTableButton";
            this._cmdCreateTableButton.Text = "Wstaw tabelę";
            // 
            // _cmdZoomRatio
            // 
            this._cmdZoomRatio.CategoryName = "Buttons";
            this._cmdZoomRatio.CommandType = Janus.Windows.UI.CommandBars.CommandType.ComboBox;
            this._cmdZoomRatio.ControlWidth = 63;
            this._cmdZoomRatio.IsEditableControl = Janus.Windows.UI.InheritableBoolean.True;
            this._cmdZoomRatio.Key = "_cmdZoomRatio";
            this._cmdZoomRatio.Name = "_cmdZoomRatio";
            this._cmdZoomRatio.Text = "Powiększenie";
            // 
            // _cmdOpenFromDB
            // 
            this._cmdOpenFromDB.CategoryName = "Main";
            this._cmdOpenFromDB.Key = "_cmdOpenFromDB";
            this._cmdOpenFromDB.Name = "_cmdOpenFromDB";
            this._cmdOpenFromDB.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftO;
            this._cmdOpenFromDB.Text = "Otwórz z bazy...";
            // 
            // _cmdOpen22
            // 
            this._cmdOpen22.CategoryName = "Main";
            this._cmdOpen22.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdOpen4,
            this._cmdOpenFromDB2});
            this._cmdOpen22.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdOpen22.Icon")));
            this._cmdOpen22.Key = "_cmdOpen2";
            this._cmdOpen22.Name = "_cmdOpen22";
            this._cmdOpen22.Text = "Otwórz...";
            // 
            // _cmdOpen4
            // 
            this._cmdOpen4.Key = "_cmdOpen";
            this._cmdOpen4.Name = "_cmdOpen4";
            // 
            // _cmdOpenFromDB2
            // 
            this._cmdOpenFromDB2.Key = "_cmdOpenFromDB";
            this._cmdOpenFromDB2.Name = "_cmdOpenFromDB2";
            // 
            // _cmdManageTemplates
            // 
            this._cmdManageTemplates.Key = "_cmdManageTemplates";
            this._cmdManageTemplates.Name = "_cmdManageTemplates";
            this._cmdManageTemplates.Text = "Zarządzaj szablonami";
            // 
            // _cmdPageCustomSize
            // 
            this._cmdPageCustomSize.Key = "_cmdPageCustomSize";
            this._cmdPageCustomSize.Name = "_cmdPageCustomSize";
            this._cmdPageCustomSize.Text = "Własny rozmiar strony ...";
            // 
            // _cmdTextFormat
            // 
            this._cmdTextFormat.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdTextFormatUpper1,
            this._cmdTextFormatLower1,
            this._cmdTextFormatAsInSentence1});
            this._cmdTextFormat.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdTextFormat.Icon")));
            this._cmdTextFormat.Key = "_cmdTextFormat";
            this._cmdTextFormat.Name = "_cmdTextFormat";
            this._cmdTextFormat.Text = "Wielkość liter";
            // 
            // _cmdTextFormatUpper1
            // 
            this._cmdTextFormatUpper1.Key = "_cmdTextFormatUpper";
            this._cmdTextFormatUpper1.Name = "_cmdTextFormatUpper1";
            // 
            // _cmdTextFormatLower1
            // 
            this._cmdTextFormatLower1.Key = "_cmdTextFormatLower";
            this._cmdTextFormatLower1.Name = "_cmdTextFormatLower1";
            // 
            // _cmdTextFormatAsInSentence1
            // 
            this._cmdTextFormatAsInSentence1.Key = "_cmdTextFormatAsInSentence";
            this._cmdTextFormatAsInSentence1.Name = "_cmdTextFormatAsInSentence1";
            // 
            // _cmdTextFormatUpper
            // 
            this._cmdTextFormatUpper.Key = "_cmdTextFormatUpper";
            this._cmdTextFormatUpper.Name = "_cmdTextFormatUpper";
            this._cmdTextFormatUpper.Text = "WIELKIE LITERY";
            // 
            // _cmdTextFormatLower
            // 
            this._cmdTextFormatLower.Key = "_cmdTextFormatLower";
            this._cmdTextFormatLower.Name = "_cmdTextFormatLower";
            this._cmdTextFormatLower.Text = "małe litery";
            // 
            // _cmdTextFormatAsInSentence
            // 
            this._cmdTextFormatAsInSentence.Key = "_cmdTextFormatAsInSentence";
            this._cmdTextFormatAsInSentence.Name = "_cmdTextFormatAsInSentence";
            this._cmdTextFormatAsInSentence.Text = "domyślny rozmiar (dla pól szablonu)";
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this._uiCommandManager;
            this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.Size = new System.Drawing.Size(0, 0);
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this._uiCommandManager;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(0, 0);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.Size = new System.Drawing.Size(0, 0);
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this._uiMainCommandBar,
            this._uiBasicCommandBar,
            this._uiTextButtonsCommandBar});
            this.TopRebar1.CommandManager = this._uiCommandManager;
            this.TopRebar1.Controls.Add(this._uiMainCommandBar);
            this.TopRebar1.Controls.Add(this._uiBasicCommandBar);
            this.TopRebar1.Controls.Add(this._uiTextButtonsCommandBar);
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(864, 80);
            // 
            // _cmdNew2
            // 
            this._cmdNew2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdNew2.Key = "_cmdNew";
            this._cmdNew2.Name = "_cmdNew2";
            // 
            // _cmdOpen2
            // 
            this._cmdOpen2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdOpen2.Key = "_cmdOpen";
            this._cmdOpen2.Name = "_cmdOpen2";
            // 
            // _cmdSave1
            // 
            this._cmdSave1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdSave1.Key = "_cmdSave";
            this._cmdSave1.Name = "_cmdSave1";
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator1.Key = "Separator";
            this.Separator1.Name = "Separator1";
            // 
            // _cmdFastPrint1
            // 
            this._cmdFastPrint1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdFastPrint1.Key = "_cmdFastPrint";
            this._cmdFastPrint1.Name = "_cmdFastPrint1";
            // 
            // _cmdPrintingView2
            // 
            this._cmdPrintingView2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdPrintingView2.Key = "_cmdPrintingView";
            this._cmdPrintingView2.Name = "_cmdPrintingView2";
            // 
            // Separator20
            // 
            this.Separator20.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator20.Key = "Separator";
            this.Separator20.Name = "Separator20";
            // 
            // _cmdCopy3
            // 
            this._cmdCopy3.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdCopy3.Key = "_cmdCopy";
            this._cmdCopy3.Name = "_cmdCopy3";
            // 
            // _cmdCut3
            // 
            this._cmdCut3.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdCut3.Key = "_cmdCut";
            this._cmdCut3.Name = "_cmdCut3";
            // 
            // _cmdPaste3
            // 
            this._cmdPaste3.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdPaste3.Key = "_cmdPaste";
            this._cmdPaste3.Name = "_cmdPaste3";
            // 
            // Separator21
            // 
            this.Separator21.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator21.Key = "Separator";
            this.Separator21.Name = "Separator21";
            // 
            // _cmdUndo1
            // 
            this._cmdUndo1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdUndo1.Key = "_cmdUndo";
            this._cmdUndo1.Name = "_cmdUndo1";
            // 
            // _cmdRedo1
            // 
            this._cmdRedo1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdRedo1.Key = "_cmdRedo";
            this._cmdRedo1.Name = "_cmdRedo1";
            // 
            // Separator22
            // 
            this.Separator22.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator22.Key = "Separator";
            this.Separator22.Name = "Separator22";
            // 
            // _cmdCreateTableButton1
            // 
            this._cmdCreateTableButton1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdCreateTableButton1.Key = "_cmdCreateTableButton";
            this._cmdCreateTableButton1.Name = "_cmdCreateTableButton1";
            // 
            // _cmdControlMarks2
            // 
            this._cmdControlMarks2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdControlMarks2.Key = "_cmdControlMarks";
            this._cmdControlMarks2.Name = "_cmdControlMarks2";
            // 
            // _cmdZoomRatio1
            // 
            this._cmdZoomRatio1.ControlWidth = 60;
            this._cmdZoomRatio1.Key = "_cmdZoomRatio";
            this._cmdZoomRatio1.Name = "_cmdZoomRatio1";
            // 
            // _cmdChooseFont1
            // 
            this._cmdChooseFont1.Key = "_cmdChooseFont";
            this._cmdChooseFont1.Name = "_cmdChooseFont1";
            // 
            // _cmdChooseFontSize1
            // 
            this._cmdChooseFontSize1.Key = "_cmdChooseFontSize";
            this._cmdChooseFontSize1.Name = "_cmdChooseFontSize1";
            // 
            // Separator5
            // 
            this.Separator5.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator5.Key = "Separator";
            this.Separator5.Name = "Separator5";
            // 
            // _cmdBold1
            // 
            this._cmdBold1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdBold1.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdBold1.Icon")));
            this._cmdBold1.Key = "_cmdBold";
            this._cmdBold1.Name = "_cmdBold1";
            // 
            // _cmdItalic1
            // 
            this._cmdItalic1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdItalic1.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdItalic1.Icon")));
            this._cmdItalic1.Key = "_cmdItalic";
            this._cmdItalic1.Name = "_cmdItalic1";
            // 
            // _cmdUnderline1
            // 
            this._cmdUnderline1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdUnderline1.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdUnderline1.Icon")));
            this._cmdUnderline1.Key = "_cmdUnderline";
            this._cmdUnderline1.Name = "_cmdUnderline1";
            // 
            // _cmdAlignLeft1
            // 
            this._cmdAlignLeft1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdAlignLeft1.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdAlignLeft1.Icon")));
            this._cmdAlignLeft1.Key = "_cmdAlignLeft";
            this._cmdAlignLeft1.Name = "_cmdAlignLeft1";
            // 
            // _cmdAlignCenter1
            // 
            this._cmdAlignCenter1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdAlignCenter1.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdAlignCenter1.Icon")));
            this._cmdAlignCenter1.Key = "_cmdAlignCenter";
            this._cmdAlignCenter1.Name = "_cmdAlignCenter1";
            // 
            // _cmdAlignRight1
            // 
            this._cmdAlignRight1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdAlignRight1.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdAlignRight1.Icon")));
            this._cmdAlignRight1.Key = "_cmdAlignRight";
            this._cmdAlignRight1.Name = "_cmdAlignRight1";
            // 
            // _cmdAlignJustify1
            // 
            this._cmdAlignJustify1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdAlignJustify1.Icon = ((System.Drawing.Icon)(resources.GetObject("_cmdAlignJustify1.Icon")));
            this._cmdAlignJustify1.Key = "_cmdAlignJustify";
            this._cmdAlignJustify1.Name = "_cmdAlignJustify1";
            // 
            // Separator2
            // 
            this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
            // 
            // _cmdNumList1
            // 
            this._cmdNumList1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdNumList1.Key = "_cmdNumList";
            this._cmdNumList1.Name = "_cmdNumList1";
            // 
            // _cmdBulletList1
            // 
            this._cmdBulletList1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdBulletList1.Key = "_cmdBulletList";
            this._cmdBulletList1.Name = "_cmdBulletList1";
            // 
            // Separator3
            // 
            this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator3.Key = "Separator";
            this.Separator3.Name = "Separator3";
            // 
            // _cmdFontColor1
            // 
            this._cmdFontColor1.Key = "_cmdFontColor";
            this._cmdFontColor1.Name = "_cmdFontColor1";
            // 
            // _cmfFontBackground1
            // 
            this._cmfFontBackground1.Key = "_cmdFontBackground";
            this._cmfFontBackground1.Name = "_cmfFontBackground1";
            // 
            // _cmdTextFormat2
            // 
            this._cmdTextFormat2.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdTextFormat2.Key = "_cmdTextFormat";
            this._cmdTextFormat2.Name = "_cmdTextFormat2";
            // 
            // _cmdTextFormat3
            // 
            this._cmdTextFormat3.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
            this._cmdTextFormat3.Key = "_cmdTextFormat";
            this._cmdTextFormat3.Name = "_cmdTextFormat3";
            // 
            // SputnikTemplateEditor
            // 
            this.Controls.Add(this._uiMainPanel);
            this.Controls.Add(this._uiSecondPanel);
            this.Controls.Add(this.TopRebar1);
            this.Name = "SputnikTemplateEditor";
            this.Size = new System.Drawing.Size(864, 488);
            this.Load += new System.EventHandler(this.SputnikTemplateEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this._uiPanelManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._uiSecondPanel)).EndInit();
            this._uiSecondPanel.ResumeLayout(false);
            this._uiSecondPanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._uiMainPanel)).EndInit();
            this._uiMainPanel.ResumeLayout(false);
            this._uiMainPanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._uiCommandManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._uiSputnikTXContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._uiMainCommandBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._uiBasicCommandBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._uiTextButtonsCommandBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.TopRebar1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
