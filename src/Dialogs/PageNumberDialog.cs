/*
 * Shows a modal dialog where the user chooses header or footer placement for page numbers, a
 * numbering style and a starting number, and hands these back through read-only properties once it
 * closes. Each radio button's CheckedChanged handler writes one TXTextControl value into _place or
 * _style. The combo's Validating handler parses its text into _startNumber. The OK button re-runs
 * validation, so a bad start number keeps the dialog open instead of returning OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.EditControls;

namespace PritaTec.Dialogs
{
	public class PageNumberDialog : System.Windows.Forms.Form
	{
		#region Controls

		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
		private Janus.Windows.EditControls.UIRadioButton _uiHeaderRadioButton;
		private Janus.Windows.EditControls.UIRadioButton _uiFooterRadioButton;
		private Janus.Windows.EditControls.UIRadioButton _uiArabicRadioButton;
		private Janus.Windows.EditControls.UIRadioButton _uiLettersRadioButton;
		private Janus.Windows.EditControls.UIRadioButton _uiSmallRomanRadioButton;
		private Janus.Windows.EditControls.UIRadioButton _uiCapitalLettersRadioButton;
		private Janus.Windows.EditControls.UIRadioButton _uiRomanRadioButton;
		private Janus.Windows.EditControls.UIButton _uiOkButton;
		private Janus.Windows.EditControls.UIButton _uiCancelButton;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.EditControls.UIComboBox _uiStartNumberComboBox;

		#endregion
		#region Private variables

		private TXTextControl.HeaderFooterType _place;
		private TXTextControl.NumberFormat _style;
		/// <summary>
		/// Starting page number; stays 1, matching the combo's initial selection, until some text
		/// passes validation.
		/// </summary>
		private int _startNumber = 1;

		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PageNumberDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			for (int i=1;i<16;i++)
				_uiStartNumberComboBox.Items.Add(i.ToString(), i);

			_uiStartNumberComboBox.SelectedValue	= 1;
			// Footer and ArabicNumbers reach _place and _style through the CheckedChanged handlers
			// these assignments trigger.
			_uiFooterRadioButton.Checked			= true;
			_uiArabicRadioButton.Checked			= true;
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
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this._uiFooterRadioButton = new Janus.Windows.EditControls.UIRadioButton();
			this._uiHeaderRadioButton = new Janus.Windows.EditControls.UIRadioButton();
			this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
			this._uiRomanRadioButton = new Janus.Windows.EditControls.UIRadioButton();
			this._uiCapitalLettersRadioButton = new Janus.Windows.EditControls.UIRadioButton();
			this._uiSmallRomanRadioButton = new Janus.Windows.EditControls.UIRadioButton();
			this._uiLettersRadioButton = new Janus.Windows.EditControls.UIRadioButton();
			this._uiArabicRadioButton = new Janus.Windows.EditControls.UIRadioButton();
			this._uiStartNumberComboBox = new Janus.Windows.EditControls.UIComboBox();
			this._uiOkButton = new Janus.Windows.EditControls.UIButton();
			this._uiCancelButton = new Janus.Windows.EditControls.UIButton();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
			this.uiGroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.Controls.Add(this._uiFooterRadioButton);
			this.uiGroupBox1.Controls.Add(this._uiHeaderRadioButton);
			this.uiGroupBox1.Location = new System.Drawing.Point(6, -1);
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.Size = new System.Drawing.Size(250, 57);
			this.uiGroupBox1.TabIndex = 0;
			this.uiGroupBox1.Text = "Miejsce osadzenia";
			// 
			// _uiFooterRadioButton
			// 
			this._uiFooterRadioButton.Location = new System.Drawing.Point(136, 24);
			this._uiFooterRadioButton.Name = "_uiFooterRadioButton";
			this._uiFooterRadioButton.Size = new System.Drawing.Size(104, 23);
			this._uiFooterRadioButton.TabIndex = 3;
			this._uiFooterRadioButton.Text = "Stopka";
			this._uiFooterRadioButton.CheckedChanged += new System.EventHandler(this._uiFooterRadioButton_CheckedChanged);
			// 
			// _uiHeaderRadioButton
			// 
			this._uiHeaderRadioButton.Location = new System.Drawing.Point(16, 24);
			this._uiHeaderRadioButton.Name = "_uiHeaderRadioButton";
			this._uiHeaderRadioButton.Size = new System.Drawing.Size(104, 23);
			this._uiHeaderRadioButton.TabIndex = 2;
			this._uiHeaderRadioButton.Text = "Nagłówek";
			this._uiHeaderRadioButton.CheckedChanged += new System.EventHandler(this._uiHeaderRadioButton_CheckedChanged);
			// 
			// uiGroupBox2
			// 
			this.uiGroupBox2.Controls.Add(this._uiRomanRadioButton);
			this.uiGroupBox2.Controls.Add(this._uiCapitalLettersRadioButton);
			this.uiGroupBox2.Controls.Add(this._uiSmallRomanRadioButton);
			this.uiGroupBox2.Controls.Add(this._uiLettersRadioButton);
			this.uiGroupBox2.Controls.Add(this._uiArabicRadioButton);
			this.uiGroupBox2.Location = new System.Drawing.Point(6, 59);
			this.uiGroupBox2.Name = "uiGroupBox2";
			this.uiGroupBox2.Size = new System.Drawing.Size(250, 93);
			this.uiGroupBox2.TabIndex = 1;
			this.uiGroupBox2.Text = "Styl";
			// 
			// _uiRomanRadioButton
			// 
			this._uiRomanRadioButton.Location = new System.Drawing.Point(136, 16);
			this._uiRomanRadioButton.Name = "_uiRomanRadioButton";
			this._uiRomanRadioButton.Size = new System.Drawing.Size(104, 23);
			this._uiRomanRadioButton.TabIndex = 7;
			this._uiRomanRadioButton.Text = "I, II, III ...";
			this._uiRomanRadioButton.CheckedChanged += new System.EventHandler(this._uiRomanRadioButton_CheckedChanged);
			// 
			// _uiCapitalLettersRadioButton
			// 
			this._uiCapitalLettersRadioButton.Location = new System.Drawing.Point(16, 40);
			this._uiCapitalLettersRadioButton.Name = "_uiCapitalLettersRadioButton";
			this._uiCapitalLettersRadioButton.Size = new System.Drawing.Size(104, 23);
			this._uiCapitalLettersRadioButton.TabIndex = 6;
			this._uiCapitalLettersRadioButton.Text = "A, B, C ...";
			this._uiCapitalLettersRadioButton.CheckedChanged += new System.EventHandler(this._uiCapitalLettersRadioButton_CheckedChanged);
			// 
			// _uiSmallRomanRadioButton
			// 
			this._uiSmallRomanRadioButton.Location = new System.Drawing.Point(136, 40);
			this._uiSmallRomanRadioButton.Name = "_uiSmallRomanRadioButton";
			this._uiSmallRomanRadioButton.Size = new System.Drawing.Size(104, 23);
			this._uiSmallRomanRadioButton.TabIndex = 5;
			this._uiSmallRomanRadioButton.Text = "i, ii, iii ...";
			this._uiSmallRomanRadioButton.CheckedChanged += new System.EventHandler(this._uiSmallRomanRadioButton_CheckedChanged);
			// 
			// _uiLettersRadioButton
			// 
			this._uiLettersRadioButton.Location = new System.Drawing.Point(16, 64);
			this._uiLettersRadioButton.Name = "_uiLettersRadioButton";
			this._uiLettersRadioButton.Size = new System.Drawing.Size(104, 23);
			this._uiLettersRadioButton.TabIndex = 4;
			this._uiLettersRadioButton.Text = "a, b, c ...";
			this._uiLettersRadioButton.CheckedChanged += new System.EventHandler(this._uiLettersRadioButton_CheckedChanged);
			// 
			// _uiArabicRadioButton
			// 
			this._uiArabicRadioButton.Location = new System.Drawing.Point(16, 16);
			this._uiArabicRadioButton.Name = "_uiArabicRadioButton";
			this._uiArabicRadioButton.Size = new System.Drawing.Size(104, 23);
			this._uiArabicRadioButton.TabIndex = 3;
			this._uiArabicRadioButton.Text = "1, 2, 3 ...";
			this._uiArabicRadioButton.CheckedChanged += new System.EventHandler(this._uiArabicRadioButton_CheckedChanged);
			// 
			// _uiStartNumberComboBox
			// 
			this._uiStartNumberComboBox.Location = new System.Drawing.Point(176, 160);
			this._uiStartNumberComboBox.Name = "_uiStartNumberComboBox";
			this._uiStartNumberComboBox.Size = new System.Drawing.Size(72, 20);
			this._uiStartNumberComboBox.TabIndex = 0;
			this._uiStartNumberComboBox.Validating += new System.ComponentModel.CancelEventHandler(this._uiStartNumberComboBox_Validating);
			// 
			// _uiOkButton
			// 
			this._uiOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._uiOkButton.Click += new System.EventHandler(this._uiOkButton_Click);
			this._uiOkButton.Location = new System.Drawing.Point(100, 196);
			this._uiOkButton.Name = "_uiOkButton";
			this._uiOkButton.Size = new System.Drawing.Size(75, 23);
			this._uiOkButton.TabIndex = 2;
			this._uiOkButton.Text = "&Ok";
			// 
			// _uiCancelButton
			// 
			this._uiCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._uiCancelButton.Location = new System.Drawing.Point(180, 196);
			this._uiCancelButton.Name = "_uiCancelButton";
			this._uiCancelButton.Size = new System.Drawing.Size(75, 23);
			this._uiCancelButton.TabIndex = 3;
			this._uiCancelButton.Text = "&Anuluj";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 160);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 20);
			this.label1.TabIndex = 4;
			this.label1.Text = "Numeracje zacznij od:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PageNumberDialog
			// 
			this.AcceptButton = this._uiOkButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._uiCancelButton;
			this.ClientSize = new System.Drawing.Size(261, 223);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._uiCancelButton);
			this.Controls.Add(this._uiOkButton);
			this.Controls.Add(this.uiGroupBox2);
			this.Controls.Add(this.uiGroupBox1);
			this.Controls.Add(this._uiStartNumberComboBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageNumberDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Styl numerowania stron";
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
			this.uiGroupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Controls events

		/// <summary>
		/// Each placement and style handler below assigns its value whenever that button's Checked
		/// state changes, so the field holds whatever the last handler to run wrote.
		/// </summary>
		private void _uiHeaderRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			_place = TXTextControl.HeaderFooterType.Header;
		}

		private void _uiFooterRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			_place = TXTextControl.HeaderFooterType.Footer;
		}

		private void _uiArabicRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			_style = TXTextControl.NumberFormat.ArabicNumbers;
		}

		private void _uiCapitalLettersRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			_style = TXTextControl.NumberFormat.CapitalLetters;
		}

		private void _uiLettersRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			_style = TXTextControl.NumberFormat.Letters;
		}

		private void _uiRomanRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			_style = TXTextControl.NumberFormat.CapitalRomanNumbers;
		}

		private void _uiSmallRomanRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			_style = TXTextControl.NumberFormat.RomanNumbers;
		}

		private void _uiStartNumberComboBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Any text that parses as a 32-bit integer is accepted, including numbers outside
				// the listed 1 to 15, such as 0 or 40.
				_startNumber = Convert.ToInt32(_uiStartNumberComboBox.Text);
			}
			catch( Exception ex)
			{
				// For text like "abc" the exception's details are appended to the warning;
				// cancelling keeps focus in the combo and leaves _startNumber unchanged.
				MessageBox.Show( "Musis podac liczbę, albo nacisnąc ESC" + ex, Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Setting DialogResult back to None keeps the form open when any child control fails
		/// validation.
		/// </summary>
		private void _uiOkButton_Click(object sender, System.EventArgs e)
		{
			// Enter closes the dialog with the focus still in the combo, so it is validated here.
			if (!ValidateChildren()) DialogResult = DialogResult.None;
		}
		#endregion

		#region Properties

		public TXTextControl.HeaderFooterType Place
		{
			get
			{
				return _place;
			}
		}

		public TXTextControl.NumberFormat Style
		{
			get
			{
				return _style;
			}
		}

		/// <summary>
		/// Meant to be read after the dialog returns OK; holds the last text that passed
		/// validation, or 1.
		/// </summary>
		public int StartNumber
		{
			get
			{
				return _startNumber;
			}
		}
		#endregion
	}
}
