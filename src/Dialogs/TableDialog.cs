/*
 * Asks for the row and column counts of a new table. The constructor fills both combo boxes with 1
 * to 19 and starts both counts at 2. Each combo's Validating handler parses its typed text into
 * _rows or _columns and cancels leaving the field when the text is not a number or is below 1.
 * Callers read Rows and Columns after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PritaTec.Dialogs
{
	/// <summary>
	/// Odpowiada za wywietlenie okna do wprowadzenia parametrw nowo tworzonej tabelki.
	/// </summary>
	public class TableDialog : System.Windows.Forms.Form
	{
		private Janus.Windows.EditControls.UIButton _uiCancelButton;
		private Janus.Windows.EditControls.UIButton _uiOkButton;
		private Janus.Windows.EditControls.UIComboBox _uiColumnsCountComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Janus.Windows.EditControls.UIComboBox _uiRowsCountComboBox;

		/// <summary>
		/// Start at 2 and change only when a Validating handler parses the combo text.
		/// </summary>
		private int _rows;
		private int _columns;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Tworzy nowy obiket klasy i uzupenia wstpnie wartoci.
		/// </summary>
		public TableDialog()
		{
			//
			// Wymagane dla obsugi Projektanta formularzy
			//
			InitializeComponent();

			int i=1;
			// i<20 stops before 20, so the lists offer 1 through 19. Typing a larger number is
			// still accepted, because validation only enforces a minimum of 1.
			for(;i<20;i++)
			{
				this._uiRowsCountComboBox.Items.Add(i);
			}

			i=1;
			for(;i<20;i++)
			{
				this._uiColumnsCountComboBox.Items.Add(i);
			}
			this._uiRowsCountComboBox.SelectedValue =2;
			this._uiColumnsCountComboBox.SelectedValue =2;
			
			// The fields are set directly so Rows and Columns return 2 even if the user never
			// enters either combo and Validating never runs.
			_rows=2;
			_columns=2;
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
			this._uiColumnsCountComboBox = new Janus.Windows.EditControls.UIComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this._uiRowsCountComboBox = new Janus.Windows.EditControls.UIComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _uiCancelButton
			// 
			this._uiCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._uiCancelButton.Location = new System.Drawing.Point(88, 61);
			this._uiCancelButton.Name = "_uiCancelButton";
			this._uiCancelButton.Size = new System.Drawing.Size(75, 23);
			this._uiCancelButton.TabIndex = 7;
			this._uiCancelButton.Text = "&Anuluj";
			// 
			// _uiOkButton
			// 
			this._uiOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._uiOkButton.Location = new System.Drawing.Point(8, 61);
			this._uiOkButton.Name = "_uiOkButton";
			this._uiOkButton.Size = new System.Drawing.Size(75, 23);
			this._uiOkButton.TabIndex = 6;
			this._uiOkButton.Text = "&Ok";
			// 
			// _uiColumnsCountComboBox
			// 
			this._uiColumnsCountComboBox.Location = new System.Drawing.Point(88, 32);
			this._uiColumnsCountComboBox.Name = "_uiColumnsCountComboBox";
			this._uiColumnsCountComboBox.Size = new System.Drawing.Size(72, 20);
			this._uiColumnsCountComboBox.TabIndex = 14;
			this._uiColumnsCountComboBox.Validating += new System.ComponentModel.CancelEventHandler(this._uiColumnsCountComboBox_Validating);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 20);
			this.label1.TabIndex = 13;
			this.label1.Text = "Wierszy:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _uiRowsCountComboBox
			// 
			this._uiRowsCountComboBox.Location = new System.Drawing.Point(88, 8);
			this._uiRowsCountComboBox.Name = "_uiRowsCountComboBox";
			this._uiRowsCountComboBox.Size = new System.Drawing.Size(72, 20);
			this._uiRowsCountComboBox.TabIndex = 12;
			this._uiRowsCountComboBox.Validating += new System.ComponentModel.CancelEventHandler(this._uiRowsCountComboBox_Validating);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 20);
			this.label2.TabIndex = 15;
			this.label2.Text = "Kolumn:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TableDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._uiCancelButton;
			this.ClientSize = new System.Drawing.Size(174, 88);
			this.Controls.Add(this._uiColumnsCountComboBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._uiRowsCountComboBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this._uiCancelButton);
			this.Controls.Add(this._uiOkButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TableDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tabela";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sprawdza wprowadzon warto i pobiera j do odpowiedniej waciwoci.
		/// </summary>
		/// <param name="sender">Obiekt, ktry spowodowa wywoanie obsugi zdarzenia</param>
		/// <param name="e">Dane zdarzenia</param>
		private void _uiRowsCountComboBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Convert.ToInt32 turns "5" into 5, while text such as "abc" throws and is caught
				// below; the earlier _rows value then stays.
				_rows=Convert.ToInt32(this._uiRowsCountComboBox.Text);
			}
			catch(Exception)
			{
				MessageBox.Show("Musisz podac liczbę.",
					Utils.LibraryName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				// Cancelling the Validating event keeps focus in the combo until a valid number is
				// entered.
				e.Cancel=true;
			}
			// This runs even after a failed parse and then tests the previous value. Input "0"
			// parses, is rejected here, and still remains in _rows.
			if(_rows<1)
			{
				MessageBox.Show("Liczba wierszy nie może byc mniejsza niż 1.",
					Utils.LibraryName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				e.Cancel=true;
			}
		}

		/// <summary>
		/// Sprawdza wprowadzon warto i pobiera j do odpowiedniej waciwoci.
		/// </summary>
		/// <param name="sender">Obiekt, ktry spowodowa wywoanie obsugi zdarzenia</param>
		/// <param name="e">Dane zdarzenia</param>
		private void _uiColumnsCountComboBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Same parsing as for rows: "3" gives 3, and text that is not a number keeps the
				// previous _columns.
				_columns=Convert.ToInt32(this._uiColumnsCountComboBox.Text);
			}
			catch(Exception)
			{
				MessageBox.Show("Musisz podac liczbę.",
					Utils.LibraryName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				e.Cancel=true;
			}
			// Rejects counts below 1, such as "0" or "-2", by cancelling validation and keeping
			// focus in the combo.
			if(_columns<1)
			{
				MessageBox.Show("Liczba kolumn nie może byc mniejsza niż 1.",
					Utils.LibraryName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				e.Cancel=true;
			}
		}

		/// <summary>
		/// Pobiera liczb wierszy
		/// </summary>
		public int Rows
		{
			// Returns the last value parsed by validation, or 2 if the user never left the combo.
			get{return _rows;}
		}

		/// <summary>
		/// Pobiera liczba kolumn.
		/// </summary>
		public int Columns
		{
			get{return _columns;}
		}
	}
}
