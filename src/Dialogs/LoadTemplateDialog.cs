/*
 * Loads all templates from TemplateWrapper.GetAllTemplates into a grid and records the chosen
 * row's tem_Id and tem_Name for the caller. The list is loaded in the constructor and again on
 * every ShowDialog call, so an instance reused through GetInstance is refreshed each time it is
 * shown. The OK click handler, also run on row double-click, copies the selection into fields read
 * through SelectedId and SelectedName. When no row is selected, it warns and keeps the form open
 * instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PritaTec.Dialogs
{
	/// <summary>
	/// Dialog służący do ładowania szablonu.
	/// </summary>
	public class LoadTemplateDialog : System.Windows.Forms.Form
	{
		private Janus.Windows.EditControls.UIButton _uiCancelButton;
		private Janus.Windows.EditControls.UIButton _uiOkButton;
		private Janus.Windows.GridEX.GridEX _uiGrid;

		private System.Data.DataTable _table;
		private Guid _selectedId;
		private String _selectedName;

		/// <summary>
		/// GetInstance creates this once and then reuses it, so SelectedId and SelectedName keep
		/// their last values until a new selection overwrites them.
		/// </summary>
		private static LoadTemplateDialog _instance = null;
		private System.ComponentModel.Container components = null;
		private TemplateWrapper _wr = TemplateWrapper.GetInstance();


		#region Konstruktory
		public LoadTemplateDialog()
		{
			InitializeComponent();
			this.Load +=new EventHandler(LoadTemplateDialog_Load);
			loadelementsToGrid();
		}

		private void LoadTemplateDialog_Load(object sender, EventArgs e)
		{
			// A null table means GetAllTemplates returned nothing to bind, so the dialog closes as
			// soon as it loads.
			if(_table == null)
				this.Close();
		}

		public static LoadTemplateDialog GetInstance()
		{
			if(_instance == null)
				_instance = new LoadTemplateDialog();
			return _instance;
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Janus.Windows.GridEX.GridEXLayout _uiGrid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LoadTemplateDialog));
			this._uiCancelButton = new Janus.Windows.EditControls.UIButton();
			this._uiOkButton = new Janus.Windows.EditControls.UIButton();
			this._uiGrid = new Janus.Windows.GridEX.GridEX();
			((System.ComponentModel.ISupportInitialize)(this._uiGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// _uiCancelButton
			// 
			this._uiCancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this._uiCancelButton.DialogResult = DialogResult.Cancel;
			this._uiCancelButton.Location = new System.Drawing.Point(638, 273);
			this._uiCancelButton.Name = "_uiCancelButton";
			this._uiCancelButton.Size = new System.Drawing.Size(75, 23);
			this._uiCancelButton.TabIndex = 7;
			this._uiCancelButton.Text = "&Anuluj";
			// 
			// _uiOkButton
			// 
			this._uiOkButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this._uiOkButton.DialogResult = DialogResult.OK;
			this._uiOkButton.Location = new System.Drawing.Point(558, 273);
			this._uiOkButton.Name = "_uiOkButton";
			this._uiOkButton.Size = new System.Drawing.Size(75, 23);
			this._uiOkButton.TabIndex = 6;
			this._uiOkButton.Text = "&Ok";
			this._uiOkButton.Click += new EventHandler(this._uiOkButton_Click);
			// 
			// _uiGrid
			// 
			this._uiGrid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this._uiGrid.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right)));
			_uiGrid_DesignTimeLayout.LayoutReferences.AddRange(new Janus.Windows.Common.Layouts.JanusLayoutReference[] {
																															new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.RootTable.Columns.Column0.Image", ((System.Drawing.Bitmap)(resources.GetObject("resource"))))});
			_uiGrid_DesignTimeLayout.LayoutString = @"<GridEXLayoutData><RootTable><Columns Collection=""true""><Column0 ID=""Icon""><Bound>False</Bound><ColumnType>Image</ColumnType><EditType>NoEdit</EditType><Image Reference=""GridEXLayoutData.RootTable.Columns.Column0.Image"" /><Key>Icon</Key><Position>0</Position><Width>20</Width></Column0><Column1 ID=""tem_Id""><Caption>ID</Caption><DataMember>tem_Id</DataMember><Key>tem_Id</Key><Position>1</Position><Visible>False</Visible></Column1><Column2 ID=""tem_Name""><Caption>Nazwa</Caption><DataMember>tem_Name</DataMember><Key>tem_Name</Key><Position>2</Position><Width>181</Width></Column2><Column3 ID=""tem_GroupName""><Caption>Grupa</Caption><DataMember>tem_GroupName</DataMember><Key>tem_GroupName</Key><Position>3</Position><Visible>False</Visible></Column3><Column4 ID=""tem_CreateDate""><Caption>Data utworzenia</Caption><DataMember>tem_CreateDate</DataMember><DefaultGroupFormatString>d</DefaultGroupFormatString><EditType>CalendarCombo</EditType><FormatString>d</FormatString><Key>tem_CreateDate</Key><Position>4</Position><Width>90</Width></Column4><Column5 ID=""tem_ModifyDate""><Caption>Data modyfikacji</Caption><DataMember>tem_ModifyDate</DataMember><DefaultGroupFormatString>d</DefaultGroupFormatString><EditType>CalendarCombo</EditType><FormatString>d</FormatString><Key>tem_ModifyDate</Key><Position>5</Position><Width>91</Width></Column5><Column6 ID=""tem_Description""><Caption>Opis</Caption><DataMember>tem_Description</DataMember><Key>tem_Description</Key><Position>6</Position><Width>200</Width></Column6><Column7 ID=""tem_Default""><Caption>Domyślna dla grupy</Caption><ColumnType>CheckBox</ColumnType><DataMember>tem_Default</DataMember><EditType>CheckBox</EditType><Key>tem_Default</Key><Position>7</Position><Width>102</Width></Column7></Columns><GridLines>RowOutline</GridLines><GridLineStyle>Solid</GridLineStyle><GroupCondition ID="""" /><GroupMode>Expanded</GroupMode><Groups Collection=""true""><Group0 ID=""Group0""><ColIndex>3</ColIndex></Group0></Groups><RowHeight>26</RowHeight><SortKeys Collection=""true""><SortKey0 ID=""SortKey0""><ColIndex>2</ColIndex></SortKey0></SortKeys></RootTable></GridEXLayoutData>";
			this._uiGrid.DesignTimeLayout = _uiGrid_DesignTimeLayout;
			this._uiGrid.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this._uiGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this._uiGrid.GroupByBoxVisible = false;
			this._uiGrid.Location = new System.Drawing.Point(8, 8);
			this._uiGrid.Name = "_uiGrid";
			this._uiGrid.Size = new System.Drawing.Size(704, 257);
			this._uiGrid.TabIndex = 8;
			this._uiGrid.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// LoadTemplateDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._uiCancelButton;
			this.ClientSize = new System.Drawing.Size(720, 304);
			this.Controls.Add(this._uiGrid);
			this.Controls.Add(this._uiCancelButton);
			this.Controls.Add(this._uiOkButton);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoadTemplateDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Zarządzanie szablonami";
			((System.ComponentModel.ISupportInitialize)(this._uiGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void _uiOkButton_Click(object sender, EventArgs e)
		{
			if(	_uiGrid.SelectedItems.Count != 0 && 
				!(_uiGrid.SelectedItems[0] == null) &&
				_uiGrid.SelectedItems[0].GetRow().DataRow != null)
			{
				// The grid is bound to a DataTable, so each row's DataRow is a DataRowView whose
				// Row holds the columns; tem_Id must hold a Guid for this cast to succeed.
				this._selectedId = (Guid)((System.Data.DataRowView)_uiGrid.SelectedItems[0].GetRow().DataRow).Row["tem_Id"];
				this._selectedName = (String)((System.Data.DataRowView)_uiGrid.SelectedItems[0].GetRow().DataRow).Row["tem_Name"];
			}
			else
			{
				MessageBox.Show("Musisz zaznaczyć jakiś element",Utils.LibraryName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				// Clearing DialogResult cancels the OK button's DialogResult.OK, so the form stays
				// open.
				this.DialogResult = DialogResult.None;
			}
		
		}

		#region metody, właściwości

		public DialogResult ShowDialog()
		{
			// Reset so that a result left on the reused instance from an earlier showing is
			// cleared before the list is reloaded.
			this.DialogResult = DialogResult.None;
			loadelementsToGrid();
			return base.ShowDialog();
		}

		private void loadelementsToGrid()
		{
			this._table = _wr.GetAllTemplates();
			if(this._table != null)
			{	
				this._uiGrid.DataSource = this._table;
				this._uiGrid.RowDoubleClick -=new Janus.Windows.GridEX.RowActionEventHandler(_uiGrid_RowDoubleClick);
				this._uiGrid.RowDoubleClick +=new Janus.Windows.GridEX.RowActionEventHandler(_uiGrid_RowDoubleClick);
				_uiGrid.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
				_uiGrid.FocusCellFormatStyle.ForeColor = Color.White;
			}
		}

		public Guid SelectedId
		{
			get { return _selectedId; }
			set { _selectedId = value; }
		}

		public String SelectedName
		{
			get{ return _selectedName; }
			set{ _selectedName = value; }
		}
		#endregion

		private void _uiGrid_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
		{
			// Clicks OK: records the row and closes, or warns and stays open.
			_uiOkButton.PerformClick();
		}

		#region Właściwości

		public Janus.Windows.EditControls.UIButton UiCancelButton
		{
			get { return _uiCancelButton; }
		}

		public Janus.Windows.EditControls.UIButton UiOkButton
		{
			get { return _uiOkButton; }
		}

		public Janus.Windows.GridEX.GridEX UiGrid
		{
			get { return _uiGrid; }
		}

		#endregion
	}
}
