/*
 * Edits a template's name, description, group and default flag in a fixed dialog. The values live
 * in private fields, and loadOptions binds the group list from TemplateWrapper and copies those
 * fields into the controls. Clicking OK checks that a group is chosen and copies the controls back
 * into the fields. The public properties write both the field and its control. GetInstance hands
 * out one shared form and refreshes its groups on every call, so values kept in the fields carry
 * over from one use to the next.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PritaTec.Dialogs
{
	/// <summary>
	/// Odpowiada za wywietlenie formularza, na ktrym w czytelny sposb mona przedstawi waciwoci szablonu SPT, W nim te mona je zmienia.
	/// </summary>
	public class SaveTemplateDialog : System.Windows.Forms.Form
	{
		private Janus.Windows.EditControls.UIButton _uiCancelButton;
		private Janus.Windows.EditControls.UIButton _uiOkButton;
		private Janus.Windows.GridEX.EditControls.EditBox _uiTemplateNameEditBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private Janus.Windows.GridEX.EditControls.EditBox _uiDescritptionEditBox;
		private Janus.Windows.EditControls.UICheckBox _uiDefaultCheckBox;
		private Janus.Windows.EditControls.UIComboBox _uiGroupComboBox;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Wrapper taken once when the form is built; loadOptions asks it for the group list on
		/// every refresh.
		/// </summary>
		private TemplateWrapper _wr = TemplateWrapper.GetInstance();
		/// <summary>
		/// Created on the first GetInstance call and returned by every later call, so the fields
		/// below keep the last accepted values between showings.
		/// </summary>
		private static SaveTemplateDialog _instance=null;

		/// <summary>
		/// The fields hold the last accepted values: the property setters write them, and
		/// mapFormToFields writes them when OK succeeds. mapFieldsToForm pushes them back into the
		/// controls.
		/// </summary>
		private string _name="";
		private string _description="";
		private System.Guid _grpId=System.Guid.Empty;
		private bool _isDefalut=false;

		/// <summary>
		/// Tworzy nowy obiket klasy.
		/// </summary>
		public SaveTemplateDialog()
		{
			//
			// Wymagane dla obsugi Projektanta formularzy
			//
			
			InitializeComponent();
			// The handler runs when the form first loads and closes the form at once if no groups
			// were bound.
			this.Load+=new EventHandler(SaveTemplateDialog_Load);
			// The shared form is never closed for good, and under Mono the warning box stays owned
			// by it. It is disposed as the program ends: left to the finalizers, taking the box off
			// would lay the form out again after its fonts are gone, and the program would crash.
			Application.ApplicationExit+=delegate { Dispose(); };
			
			// The constructor already binds the groups, and GetInstance calls loadOptions again
			// afterwards, so a brand-new instance binds twice.
			loadOptions();
		}

		/// <summary>
		/// Zamyka okno, jeśli nie znaleziono żadnych grup.
		/// </summary>
		/// <param name="sender">Obiekt, ktry spowodowa wywoanie obsugi zdarzenia</param>
		/// <param name="e">Dane zdarzenia</param>
		private void SaveTemplateDialog_Load(object sender, EventArgs e)
		{
			// A null DataSource means GetGroups gave nothing to choose from, and a template cannot
			// be saved without a group, so the form closes as it loads.
			if(this._uiGroupComboBox.DataSource==null)
				this.Close();
		}

		/// <summary>
		/// Tworzy now instancj klasy.
		/// </summary>
		/// <returns>Obiekt klasy <code>SaveTemplateDialog</code></returns>
		public static SaveTemplateDialog GetInstance()
		{
			if(_instance==null) _instance=new SaveTemplateDialog();
			// Runs on every call, so the group list is rebound and the stored fields overwrite
			// whatever the controls held, which drops edits from a showing that was cancelled.
			_instance.loadOptions();
			return _instance;
		}

		/// <summary>
		/// Usuwa wszystkie wykorzystywane zasoby.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Wymagana metoda obsugi projektanta - nie naley modyfikowa
		/// zawarto tej metody z edytorem kodu.
		/// </summary>
		private void InitializeComponent()
		{
			this._uiCancelButton = new Janus.Windows.EditControls.UIButton();
			this._uiOkButton = new Janus.Windows.EditControls.UIButton();
			this._uiTemplateNameEditBox = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this._uiDescritptionEditBox = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label3 = new System.Windows.Forms.Label();
			this._uiGroupComboBox = new Janus.Windows.EditControls.UIComboBox();
			this._uiDefaultCheckBox = new Janus.Windows.EditControls.UICheckBox();
			this.SuspendLayout();
			// 
			// _uiCancelButton
			// 
			this._uiCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._uiCancelButton.Location = new System.Drawing.Point(224, 176);
			this._uiCancelButton.Name = "_uiCancelButton";
			this._uiCancelButton.Size = new System.Drawing.Size(75, 23);
			this._uiCancelButton.TabIndex = 5;
			this._uiCancelButton.Text = "&Anuluj";
			// 
			// _uiOkButton
			// 
			this._uiOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._uiOkButton.Location = new System.Drawing.Point(144, 176);
			this._uiOkButton.Name = "_uiOkButton";
			this._uiOkButton.Size = new System.Drawing.Size(75, 23);
			this._uiOkButton.TabIndex = 4;
			this._uiOkButton.Text = "&Ok";
			this._uiOkButton.Click += new EventHandler(_uiOkButton_Click);
			// 
			// _uiTemplateNameEditBox
			// 
			this._uiTemplateNameEditBox.AutoScroll = false;
			this._uiTemplateNameEditBox.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._uiTemplateNameEditBox.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._uiTemplateNameEditBox.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this._uiTemplateNameEditBox.Location = new System.Drawing.Point(80, 16);
			this._uiTemplateNameEditBox.MaxLength = 100;
			this._uiTemplateNameEditBox.Name = "_uiTemplateNameEditBox";
			this._uiTemplateNameEditBox.Size = new System.Drawing.Size(216, 20);
			this._uiTemplateNameEditBox.TabIndex = 0;
			this._uiTemplateNameEditBox.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 20);
			this.label1.TabIndex = 14;
			this.label1.Text = "Nazwa:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 20);
			this.label2.TabIndex = 16;
			this.label2.Text = "Opis:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _uiDescritptionEditBox
			// 
			this._uiDescritptionEditBox.AutoScroll = false;
			this._uiDescritptionEditBox.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._uiDescritptionEditBox.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._uiDescritptionEditBox.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this._uiDescritptionEditBox.Location = new System.Drawing.Point(80, 40);
			this._uiDescritptionEditBox.MaxLength = 2000;
			this._uiDescritptionEditBox.Multiline = true;
			this._uiDescritptionEditBox.Name = "_uiDescritptionEditBox";
			this._uiDescritptionEditBox.Size = new System.Drawing.Size(216, 84);
			this._uiDescritptionEditBox.TabIndex = 1;
			this._uiDescritptionEditBox.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 128);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 20);
			this.label3.TabIndex = 18;
			this.label3.Text = "Grupa:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _uiGroupComboBox
			// 
			this._uiGroupComboBox.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this._uiGroupComboBox.Location = new System.Drawing.Point(80, 128);
			this._uiGroupComboBox.Name = "_uiGroupComboBox";
			this._uiGroupComboBox.Size = new System.Drawing.Size(216, 20);
			this._uiGroupComboBox.TabIndex = 2;
			// 
			// _uiDefaultCheckBox
			// 
			this._uiDefaultCheckBox.Location = new System.Drawing.Point(80, 152);
			this._uiDefaultCheckBox.Name = "_uiDefaultCheckBox";
			this._uiDefaultCheckBox.Size = new System.Drawing.Size(216, 23);
			this._uiDefaultCheckBox.TabIndex = 3;
			this._uiDefaultCheckBox.Text = "Domyślny szablon w danej grupie";
			// 
			// SaveTemplateDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._uiCancelButton;
			this.ClientSize = new System.Drawing.Size(306, 207);
			this.Controls.Add(this.label3);
			this.Controls.Add(this._uiGroupComboBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this._uiDescritptionEditBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._uiTemplateNameEditBox);
			this.Controls.Add(this._uiCancelButton);
			this.Controls.Add(this._uiOkButton);
			this.Controls.Add(this._uiDefaultCheckBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveTemplateDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zapisz szablon";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Mapuje waciwoci na kontrolki formularza.
		/// </summary>
		private void mapFieldsToForm()
		{
			this._uiTemplateNameEditBox.Text=_name;
			this._uiDescritptionEditBox.Text=_description;
			this._uiGroupComboBox.SelectedValue=_grpId;
			this._uiDefaultCheckBox.Checked=_isDefalut;
		}

		/// <summary>
		/// Mapuje kontrolki formularza na waciwoci.
		/// </summary>
		private void mapFormToFields()
		{
			this._name=_uiTemplateNameEditBox.Text;
			this._description=_uiDescritptionEditBox.Text;
			// The cast needs a non-null Guid; _uiOkButton_Click calls this only after checking
			// exactly that.
			this._grpId=(System.Guid)this._uiGroupComboBox.SelectedValue;
			this._isDefalut=_uiDefaultCheckBox.Checked;
		}

		/// <summary>
		/// Sprawdza wprowadzone parametry.
		/// </summary>
		/// <param name="sender">Obiekt, ktry spowodowa wywoanie obsugi zdarzenia</param>
		/// <param name="e">Dane zdarzenia</param>
		private void _uiOkButton_Click(object sender, EventArgs e)
		{
			// Both a cleared selection (null) and Guid.Empty count as no group chosen.
			if(this._uiGroupComboBox.SelectedValue==null 
				|| (System.Guid)this._uiGroupComboBox.SelectedValue==System.Guid.Empty)
			{
				MessageBox.Show("Musisz wybrać jakąś grupę",
					Utils.LibraryName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				// The button's DialogResult is OK, which would close the form; resetting it to
				// None keeps the dialog open so the user can pick a group.
				this.DialogResult=DialogResult.None;
			}
			else
				mapFormToFields();
		}

		/// <summary>
		/// Pobiera opcje do formularza.
		/// </summary>
		private void loadOptions()
		{
			this._uiGroupComboBox.DataSource=this._wr.GetGroups();
			if(this._uiGroupComboBox.DataSource!=null)
			{
				// The list shows group names and yields group ids, so SelectedValue and _grpId are
				// both Guids.
				this._uiGroupComboBox.DisplayMember=TemplateWrapper.GroupNames.Name;
				this._uiGroupComboBox.ValueMember=TemplateWrapper.GroupNames.Id;

				mapFieldsToForm();
				// With _grpId still at Guid.Empty, as on a first showing, the selection is cleared
				// so no group appears chosen, and OK then forces the user to pick one.
				if(this._uiGroupComboBox.SelectedValue==null || ((System.Guid)this._uiGroupComboBox.SelectedValue)==System.Guid.Empty) this._uiGroupComboBox.SelectedValue=null;
			}
		}

		/// <summary>
		/// Pobiera lub ustawia nazw szablonu.
		/// </summary>
		public string TamplateName
		{
			get{return _name;}
			set
			{
				_name=value;
				// The setter also writes the control so the new value shows at once; the same
				// pattern holds for the other setters.
				this._uiTemplateNameEditBox.Text=_name;
			}
		}

		/// <summary>
		/// Pobiera lub ustawia opis szablonu.
		/// </summary>
		public string Description
		{
			get{return _description;}
			set
			{
				_description=value;
				this._uiDescritptionEditBox.Text=_description;
			}
		}

		/// <summary>
		/// Pobiera lub ustawia identyfikator grupy.
		/// </summary>
		public System.Guid GrpId
		{
			get{return _grpId;}
			set
			{
				_grpId=value;
				// Selects the group whose id (the ValueMember) equals the given Guid.
				this._uiGroupComboBox.SelectedValue=_grpId;
			}
		}

		/// <summary>
		/// Pobiera lub ustawia, czy szablon ma by szablonem domylnym.
		/// </summary>
		public bool IsDefalut
		{
			get{return _isDefalut;}
			set
			{
				_isDefalut=value;
				this._uiDefaultCheckBox.Checked=_isDefalut;
			}
		}

		/// <summary>
		/// Pobiera przycisk anulowania.
		/// </summary>
		public Janus.Windows.EditControls.UIButton UiCancelButton
		{
			// The exposed controls can be changed directly by callers; such changes reach the
			// fields only through mapFormToFields when OK is clicked.
			get{return _uiCancelButton;}
		}

		/// <summary>
		/// Pobiera przycisk OK.
		/// </summary>
		public Janus.Windows.EditControls.UIButton UiOkButton
		{
			get{return _uiOkButton;}
		}

		/// <summary>
		/// Pobiera pole tekstowe do wprowadzenia nazwy szablonu.
		/// </summary>
		public Janus.Windows.GridEX.EditControls.EditBox UiTemplateNameEditBox
		{
			get{return _uiTemplateNameEditBox;}
		}

		/// <summary>
		/// Pobiera pole tekstowe do wprowadzenia opisu szablonu.
		/// </summary>
		public Janus.Windows.GridEX.EditControls.EditBox UiDescritptionEditBox
		{
			get{return _uiDescritptionEditBox;}
		}

		/// <summary>
		/// Pobiera pole zaznaczenia, czy szablon ma by szablonem domylnym.
		/// </summary>
		public Janus.Windows.EditControls.UICheckBox UiDefaultCheckBox
		{
			get{return _uiDefaultCheckBox;}
		}

		/// <summary>
		/// Pobiera pole wyboru grupy.
		/// </summary>
		public Janus.Windows.EditControls.UIComboBox UiGroupComboBox
		{
			get{return _uiGroupComboBox;}
		}
	}
}
