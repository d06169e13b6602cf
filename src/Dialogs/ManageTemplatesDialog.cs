/*
 * Lets the user review templates loaded from TemplateWrapper in an editable grid, rename or delete
 * them and mark one default per group. All edits are written back in one call when OK is pressed.
 * GetInstance hands out a single shared instance and reloads the table each time it is called.
 * Every button handler edits rows of the same DataTable that is bound to the grid, so changes stay
 * in memory until the OK handler passes that table to UpdateTable. Cancel closes the dialog
 * without saving.
 */
namespace PritaTec.Dialogs
{
    using System;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog do zarządzania szablonami.
    /// </summary>
    public class ManageTemplatesDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Bound to _table; the design-time layout groups rows by the hidden group-name column,
        /// sorts them by name and shows the default flag as a checkbox.
        /// </summary>
        private Janus.Windows.GridEX.GridEX _uiGrid;
        private Janus.Windows.EditControls.UIButton _uiChangeNameButton;
        private Janus.Windows.EditControls.UIButton _uiDeleteButton;
        private Janus.Windows.EditControls.UIButton _uiSetDefaultButton;
        private Janus.Windows.EditControls.UIButton _uiCancelButton;
        private Janus.Windows.EditControls.UIButton _uiOkButton;
        private TemplateWrapper _wr;
        private DataTable _table;
        /// <summary>
        /// Shared instance reused across GetInstance calls; the form is not recreated while this
        /// reference is set.
        /// </summary>
        private static ManageTemplatesDialog _instance;
// ReSharper disable FieldCanBeMadeReadOnly.Local
        System.ComponentModel.Container components = null;
// ReSharper restore FieldCanBeMadeReadOnly.Local

        public ManageTemplatesDialog()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout _uiGrid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.Resources.ResourceManager tResources = new System.Resources.ResourceManager(typeof(ManageTemplatesDialog));
            this._uiGrid = new Janus.Windows.GridEX.GridEX();
            this._uiChangeNameButton = new Janus.Windows.EditControls.UIButton();
            this._uiDeleteButton = new Janus.Windows.EditControls.UIButton();
            this._uiSetDefaultButton = new Janus.Windows.EditControls.UIButton();
            this._uiCancelButton = new Janus.Windows.EditControls.UIButton();
            this._uiOkButton = new Janus.Windows.EditControls.UIButton();
            ((System.ComponentModel.ISupportInitialize)(this._uiGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // _uiGrid
            // 
            this._uiGrid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
            this._uiGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            _uiGrid_DesignTimeLayout.LayoutReferences.AddRange(new Janus.Windows.Common.Layouts.JanusLayoutReference[] {
            new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.RootTable.Columns.Column0.Image", ((System.Drawing.Bitmap)(tResources.GetObject("resource"))))});
            _uiGrid_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"Icon\"><Bound" +
                ">False</Bound><ColumnType>Image</ColumnType><EditType>NoEdit</EditType><Image Re" +
                "ference=\"GridEXLayoutData.RootTable.Columns.Column0.Image\" /><Key>Icon</Key><Pos" +
                "ition>0</Position><Width>20</Width></Column0><Column1 ID=\"tem_Id\"><Caption>ID</Ca" +
                "ption><DataMember>tem_Id</DataMember><Key>tem_Id</Key><Position>1</Position><Vis" +
                "ible>False</Visible></Column1><Column2 ID=\"tem_Name\"><Caption>Nazwa</Caption><Data" +
                "Member>tem_Name</DataMember><Key>tem_Name</Key><Position>2</Position><Width>156</" +
                "Width></Column2><Column3 ID=\"tem_GroupName\"><Caption>Grupa</Caption><DataMember>tem_" +
                "GroupName</DataMember><Key>tem_GroupName</Key><Position>3</Position><Visible>Fal" +
                "se</Visible></Column3><Column4 ID=\"tem_CreateDate\"><Caption>Data utworzenia</Caption>" +
                "<DataMember>tem_CreateDate</DataMember><DefaultGroupFormatString>d</DefaultGroupF" +
                "ormatString><EditType>CalendarCombo</EditType><FormatString>d</FormatString><Key" +
                ">tem_CreateDate</Key><Position>4</Position><Width>90</Width></Column4><Column5 ID" +
                "=\"tem_ModifyDate\"><Caption>Data modyfikacji</Caption><DataMember>tem_ModifyDate</Da" +
                "taMember><DefaultGroupFormatString>d</DefaultGroupFormatString><EditType>Calenda" +
                "rCombo</EditType><FormatString>d</FormatString><Key>tem_ModifyDate</Key><Position" +
                ">5</Position><Width>91</Width></Column5><Column6 ID=\"tem_Description\"><Caption>Opis</" +
                "Caption><DataMember>tem_Description</DataMember><Key>tem_Description</Key><Pos" +
                "ition>6</Position><Width>148</Width></Column6><Column7 ID=\"tem_Default\"><Caption" +
                ">Domyślna dla grupy</Caption><ColumnType>CheckBox</ColumnType><DataMember>tem_Defau" +
                "lt</DataMember><EditType>CheckBox</EditType><Key>tem_Default</Key><Position>7</P" +
                "osition><Width>108</Width></Column7></Columns><GridLines>RowOutline</GridLines><" +
                "GridLineStyle>Solid</GridLineStyle><GroupCondition ID=\"\" /><GroupMode>Expanded</Grou" +
                "pMode><Groups Collection=\"true\"><Group0 ID=\"Group0\"><ColIndex>3</ColIndex></Group" +
                "0></Groups><RowHeight>26</RowHeight><SortKeys Collection=\"true\"><SortKey0 ID=\"Sort" +
                "Key0\"><ColIndex>2</ColIndex></SortKey0></SortKeys></RootTable></GridEXLayoutData" +
                ">";
            this._uiGrid.DesignTimeLayout = _uiGrid_DesignTimeLayout;
            this._uiGrid.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this._uiGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._uiGrid.GroupByBoxVisible = false;
            this._uiGrid.Location = new System.Drawing.Point(8, 8);
            this._uiGrid.Name = "_uiGrid";
            this._uiGrid.Size = new System.Drawing.Size(648, 248);
            this._uiGrid.TabIndex = 9;
            this._uiGrid.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            // 
            // _uiChangeNameButton
            // 
            this._uiChangeNameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._uiChangeNameButton.Location = new System.Drawing.Point(8, 264);
            this._uiChangeNameButton.Name = "_uiChangeNameButton";
            this._uiChangeNameButton.Size = new System.Drawing.Size(75, 23);
            this._uiChangeNameButton.TabIndex = 12;
            this._uiChangeNameButton.Text = "&Zmień nazwę";
            this._uiChangeNameButton.Click += new System.EventHandler(this._uiChangeNameButton_Click);
            // 
            // _uiDeleteButton
            // 
            this._uiDeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._uiDeleteButton.Location = new System.Drawing.Point(88, 264);
            this._uiDeleteButton.Name = "_uiDeleteButton";
            this._uiDeleteButton.Size = new System.Drawing.Size(75, 23);
            this._uiDeleteButton.TabIndex = 13;
            this._uiDeleteButton.Text = "&Usuń";
            this._uiDeleteButton.Click += new System.EventHandler(this._uiDeleteButton_Click);
            // 
            // _uiSetDefaultButton
            // 
            this._uiSetDefaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._uiSetDefaultButton.Location = new System.Drawing.Point(168, 264);
            this._uiSetDefaultButton.Name = "_uiSetDefaultButton";
            this._uiSetDefaultButton.Size = new System.Drawing.Size(96, 23);
            this._uiSetDefaultButton.TabIndex = 14;
            this._uiSetDefaultButton.Text = "U&staw domyślny";
            this._uiSetDefaultButton.Click += new System.EventHandler(this._uiSetDefaultButton_Click);
            // 
            // _uiCancelButton
            // 
            this._uiCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._uiCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._uiCancelButton.Location = new System.Drawing.Point(584, 264);
            this._uiCancelButton.Name = "_uiCancelButton";
            this._uiCancelButton.Size = new System.Drawing.Size(75, 23);
            this._uiCancelButton.TabIndex = 11;
            this._uiCancelButton.Text = "&Anuluj";
            // 
            // _uiOkButton
            // 
            this._uiOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._uiOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._uiOkButton.Location = new System.Drawing.Point(504, 264);
            this._uiOkButton.Name = "_uiOkButton";
            this._uiOkButton.Size = new System.Drawing.Size(75, 23);
            this._uiOkButton.TabIndex = 10;
            this._uiOkButton.Text = "&Ok";
            this._uiOkButton.Click += new System.EventHandler(this._uiOkButton_Click);
            // 
            // ManageTemplatesDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this._uiCancelButton;
            this.ClientSize = new System.Drawing.Size(664, 293);
            this.Controls.Add(this._uiSetDefaultButton);
            this.Controls.Add(this._uiDeleteButton);
            this.Controls.Add(this._uiChangeNameButton);
            this.Controls.Add(this._uiCancelButton);
            this.Controls.Add(this._uiOkButton);
            this.Controls.Add(this._uiGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageTemplatesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Usuń";
            ((System.ComponentModel.ISupportInitialize)(this._uiGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Metoda statyczna zwracająca instancję okna (singleton).
        /// </summary>
        /// <returns>Dialog.</returns>
        public static ManageTemplatesDialog GetInstance()
        {
            if (_instance == null) _instance = new ManageTemplatesDialog();
            // Initialize runs on every call, not only when the form is created, so each request
            // reloads the templates and rebinds the grid.
            _instance.Initialize();
            return _instance;
        }

        private void Initialize()
        {
            _wr = TemplateWrapper.GetInstance();
            _table = _wr.GetAllTemplates();
            if (_table != null)
            {
                _uiGrid.DataSource = _table;

                foreach (DataRow row in _table.Rows)
                {
                    // Null flags become false so the checkbox column always has a value; rows
                    // changed here count as modified in the table and are sent with the next
                    // UpdateTable.
                    if (row["tem_Default"] == DBNull.Value) row["tem_Default"] = false;
                }

                _uiGrid.FocusCellFormatStyle.BackColor = SystemColors.Highlight;
                _uiGrid.FocusCellFormatStyle.ForeColor = Color.White;
            }
        }

        private void _uiChangeNameButton_Click(object sender, System.EventArgs e)
        {
            if (_uiGrid.SelectedItems != null && _uiGrid.SelectedItems.Count > 0 && _uiGrid.SelectedItems[0].GetRow().DataRow != null)
            {
                DataRow row = ((DataRowView) _uiGrid.SelectedItems[0].GetRow().DataRow).Row;
                GetStringDialog dlg = new GetStringDialog();
                // The current name goes into the dialog and comes back through its Name property;
                // the row changes only when the user confirms with OK.
                dlg.Name = row["tem_Name"].ToString();

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    row["tem_Name"] = dlg.Name;
                }
                // Forms shown with ShowDialog are not disposed when they close, hence the explicit
                // call.
                dlg.Dispose();
            }
        }

        private void _uiDeleteButton_Click(object sender, System.EventArgs e)
        {
            if (_uiGrid.SelectedItems != null && _uiGrid.SelectedItems.Count > 0 && _uiGrid.SelectedItems[0].GetRow().DataRow != null)
            {
                // Only Yes deletes; No and Cancel both leave the row in place. Delete only marks
                // the row, so the removal reaches storage through UpdateTable when OK is pressed.
                if (MessageBox.Show("Czy na pewno chcesz usunąć?", Utils.LibraryName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ((DataRowView)_uiGrid.SelectedItems[0].GetRow().DataRow).Row.Delete();
                }
            }
        }

        private void _uiSetDefaultButton_Click(object sender, System.EventArgs e)
        {
            if (_uiGrid.SelectedItems != null && _uiGrid.SelectedItems.Count > 0 && _uiGrid.SelectedItems[0].GetRow().DataRow != null)
            {
                DataRow selectedRow = ((DataRowView)_uiGrid.SelectedItems[0].GetRow().DataRow).Row;
                string groupName = selectedRow["tem_GroupName"].ToString();

                foreach (DataRow othersRow in _table.Rows)
                {
                    // Deleted rows are skipped because reading their fields throws. Group names
                    // are compared as strings, so for a group with rows X (default) and Y,
                    // choosing Y clears X and then sets Y, leaving one default in that group.
                    if (othersRow.RowState != DataRowState.Deleted && othersRow["tem_GroupName"].ToString() == groupName)
                    {
                        othersRow["tem_Default"] = false;
                    }
                }

                selectedRow["tem_Default"] = true;
            }
        }

        private void _uiOkButton_Click(object sender, System.EventArgs e)
        {
            // Runs before the form closes with the OK result set on the button; edits made before
            // pressing Cancel are not saved here.
            if (_table != null) _wr.UpdateTable(_table);
        }

        /// <summary>
        /// Read-only accessors that expose the dialog's controls to callers.
        /// </summary>
        public Janus.Windows.GridEX.GridEX UiGrid
        {
            get { return _uiGrid; }
        }

        public Janus.Windows.EditControls.UIButton UiChangeNameButton
        {
            get { return _uiChangeNameButton; }
        }

        public Janus.Windows.EditControls.UIButton UiDeleteButton
        {
            get { return _uiDeleteButton; }
        }

        public Janus.Windows.EditControls.UIButton UiSetDefaultButton
        {
            get { return _uiSetDefaultButton; }
        }

        public Janus.Windows.EditControls.UIButton UiCancelButton
        {
            get { return _uiCancelButton; }
        }

        public Janus.Windows.EditControls.UIButton UiOkButton
        {
            get { return _uiOkButton; }
        }
    }
}
