/*
 * Asks the user how many rows to add, offering 1 to 19 in a combo box, and returns the accepted
 * count through the read-only Rows property. The combo's Validating handler parses the picked or
 * typed text into _rows. It rejects non-numbers and values below 1 by cancelling validation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.EditControls;

namespace PritaTec.Dialogs
{
	/// <summary>
	/// Summary description for RowDialog.
	/// </summary>
	public class RowDialog : System.Windows.Forms.Form
	{
		#region Controls

		private Janus.Windows.EditControls.UIButton _uiCancelButton;
		private Janus.Windows.EditControls.UIButton _uiOkButton;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.EditControls.UIComboBox _uiRowsCountComboBox;

		#endregion
		#region Private variables

		private int _rows;

		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RowDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			for (int i=1;i<20;i++)
				_uiRowsCountComboBox.Items.Add(i);
			
			_uiRowsCountComboBox.SelectedValue	= 2;
			// Set directly because Validating has not run if the user accepts the preselected 2
			// without editing.
			_rows                               = 2;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this._uiCancelButton = new Janus.Windows.EditControls.UIButton();
			this._uiOkButton = new Janus.Windows.EditControls.UIButton();
			this.label1 = new System.Windows.Forms.Label();
			this._uiRowsCountComboBox = new Janus.Windows.EditControls.UIComboBox();
			this.SuspendLayout();
			// 
			// _uiCancelButton
			// 
			this._uiCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._uiCancelButton.Location = new System.Drawing.Point(104, 40);
			this._uiCancelButton.Name = "_uiCancelButton";
			this._uiCancelButton.Size = new System.Drawing.Size(75, 23);
			this._uiCancelButton.TabIndex = 7;
			this._uiCancelButton.Text = "&Anuluj";
			// 
			// _uiOkButton
			// 
			this._uiOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._uiOkButton.Location = new System.Drawing.Point(24, 40);
			this._uiOkButton.Name = "_uiOkButton";
			this._uiOkButton.Size = new System.Drawing.Size(75, 23);
			this._uiOkButton.TabIndex = 6;
			this._uiOkButton.Text = "&Ok";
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
			this._uiRowsCountComboBox.Size = new System.Drawing.Size(88, 20);
			this._uiRowsCountComboBox.TabIndex = 12;
			this._uiRowsCountComboBox.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this._uiRowsCountComboBox.Validating += new System.ComponentModel.CancelEventHandler(this._uiRowsCountComboBox_Validating);
			// 
			// RowDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._uiCancelButton;
			this.ClientSize = new System.Drawing.Size(186, 71);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._uiRowsCountComboBox);
			this.Controls.Add(this._uiCancelButton);
			this.Controls.Add(this._uiOkButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RowDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Liczba wierszy do dodania";
			this.ResumeLayout(false);

		}
		#endregion

		#region Controls events

		private void _uiRowsCountComboBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				_rows = Convert.ToInt32(_uiRowsCountComboBox.Text);			
			}
			catch( Exception)
			{
				MessageBox.Show( "Musisz podac liczbę." , Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				e.Cancel = true;
				// Returning skips the range check, because after a failed parse _rows still holds
				// its previous value.
				return;
			}
			// Only a lower bound is enforced: 0 or -3 is rejected, while 50 passes even though the
			// list stops at 19.
			if ( _rows < 1 )
			{
				MessageBox.Show( "Liczba wierszy nie może byc mniejsza niż 1." , Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				e.Cancel = true;
			}
		}
		#endregion

		#region Properties

		public int Rows
		{
			get
			{
				return _rows;
			}
		}
		#endregion
	}
}
