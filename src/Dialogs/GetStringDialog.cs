/*
 * Asks for one string in an edit box and hands it back through Name. The typed text is copied into
 * the stored name only when OK is clicked, so after Cancel, Name still returns its earlier value.
 * Setting Name beforehand puts starting text in the box.
 */
using System;
using System.Windows.Forms;

namespace PritaTec.Dialogs
{
	public class GetStringDialog : System.Windows.Forms.Form
	{
		private Janus.Windows.EditControls.UIButton _uiCancelButton;
		private Janus.Windows.EditControls.UIButton _uiOkButton;
		private Janus.Windows.GridEX.EditControls.EditBox _uiNameEditBox;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;
		private string _name = "";

		public GetStringDialog()
		{
			InitializeComponent();
			// Replaces the caption set in InitializeComponent with Utils.LibraryName.
			this.Text = Utils.LibraryName;

			_uiNameEditBox.Text = _name;
			// Focuses the box and selects its text so typing replaces it.
			_uiNameEditBox.Select();			
			_uiNameEditBox.SelectAll();			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this._uiNameEditBox = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _uiCancelButton
			// 
			this._uiCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._uiCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._uiCancelButton.Location = new System.Drawing.Point(144, 68);
			this._uiCancelButton.Name = "_uiCancelButton";
			this._uiCancelButton.Size = new System.Drawing.Size(75, 23);
			this._uiCancelButton.TabIndex = 13;
			this._uiCancelButton.Text = "&Anuluj";
			// 
			// _uiOkButton
			// 
			this._uiOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._uiOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._uiOkButton.Location = new System.Drawing.Point(64, 68);
			this._uiOkButton.Name = "_uiOkButton";
			this._uiOkButton.Size = new System.Drawing.Size(75, 23);
			this._uiOkButton.TabIndex = 12;
			this._uiOkButton.Text = "&Ok";
			this._uiOkButton.Click += new System.EventHandler(this._uiOkButton_Click);
			// 
			// _uiNameEditBox
			// 
			this._uiNameEditBox.AutoScroll = false;
			this._uiNameEditBox.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._uiNameEditBox.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._uiNameEditBox.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this._uiNameEditBox.Location = new System.Drawing.Point(16, 40);
			this._uiNameEditBox.Name = "_uiNameEditBox";
			this._uiNameEditBox.Size = new System.Drawing.Size(248, 20);
			this._uiNameEditBox.TabIndex = 14;
			this._uiNameEditBox.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 23);
			this.label1.TabIndex = 15;
			this.label1.Text = "Podaj nową nazwę dla szablonu:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// GetStringDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._uiCancelButton;
			this.ClientSize = new System.Drawing.Size(280, 96);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._uiNameEditBox);
			this.Controls.Add(this._uiCancelButton);
			this.Controls.Add(this._uiOkButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "GetStringDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SputnikTemplateEditor 2.0";
			this.ResumeLayout(false);

		}
		#endregion

		private void _uiOkButton_Click(object sender, System.EventArgs e)
		{
			_name = _uiNameEditBox.Text;
		}

		public string Name
		{
			get { return _name; }
			set
			{
				_name = value;
				_uiNameEditBox.Text = _name;
			}
		}

	}
}
