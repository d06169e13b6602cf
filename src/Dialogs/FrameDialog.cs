/*
 * Shows a fixed-size form for a paragraph border and converts between its controls and the values
 * a caller works with: Frame flags for sides and merging, FrameStyle for single or double lines,
 * and point numbers for line width and distance from text. A caller sets the properties before
 * showing the form, then reads them back afterwards. Each getter rebuilds its value from the
 * current controls; a width or distance with no item chosen keeps the value last set. The
 * constructor fills the combo boxes first, so that setting a width or distance can find a
 * matching item.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TXTextControl;
using Janus.Windows.EditControls;

namespace PritaTec.Dialogs
{
	public class FrameDialog : System.Windows.Forms.Form
	{
		private Janus.Windows.EditControls.UIButton _uiCancelButton;
		private Janus.Windows.EditControls.UIButton _uiOkButton;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
		private Janus.Windows.EditControls.UICheckBox _uiLeftCheckBox;
		private Janus.Windows.EditControls.UICheckBox _uiMergeFramesCheckBox;
		private Janus.Windows.EditControls.UICheckBox _uiUpCheckBox;
		private Janus.Windows.EditControls.UICheckBox _uiRightCheckBox;
		private Janus.Windows.EditControls.UICheckBox _uiDownCheckBox;
		private Frame _frameVal;
		private Janus.Windows.EditControls.UICheckBox _uiDoubleLineCheckBox;
		private TXTextControl.FrameStyle _frameStyle;
		private Janus.Windows.EditControls.UIComboBox _uiLineWidthComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Janus.Windows.EditControls.UIComboBox _uiLineDistanceComboBox;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox3;
		private int _lineDistance;
		private int _lineWidth;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrameDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Each item shows its size as text and carries the integer as its value, 1 through 19,
			// so SelectedValue reads and writes plain point numbers; for example, the item "5 pt"
			// has value 5.
			for(int i = 1; i < 20; i++)
			{
				_uiLineWidthComboBox.Items.Add(i + " pt", i);
			}

			for(int i = 1; i < 20; i++)
			{
				_uiLineDistanceComboBox.Items.Add(i + " pt", i);
			}
			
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
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this._uiDownCheckBox = new Janus.Windows.EditControls.UICheckBox();
			this._uiRightCheckBox = new Janus.Windows.EditControls.UICheckBox();
			this._uiUpCheckBox = new Janus.Windows.EditControls.UICheckBox();
			this._uiLeftCheckBox = new Janus.Windows.EditControls.UICheckBox();
			this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
			this._uiDoubleLineCheckBox = new Janus.Windows.EditControls.UICheckBox();
			this._uiMergeFramesCheckBox = new Janus.Windows.EditControls.UICheckBox();
			this._uiLineWidthComboBox = new Janus.Windows.EditControls.UIComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this._uiLineDistanceComboBox = new Janus.Windows.EditControls.UIComboBox();
			this.uiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
			this.uiGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).BeginInit();
			this.uiGroupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// _uiCancelButton
			// 
			this._uiCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._uiCancelButton.Location = new System.Drawing.Point(176, 208);
			this._uiCancelButton.Name = "_uiCancelButton";
			this._uiCancelButton.Size = new System.Drawing.Size(75, 23);
			this._uiCancelButton.TabIndex = 5;
			this._uiCancelButton.Text = "&Anuluj";
			// 
			// _uiOkButton
			// 
			this._uiOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._uiOkButton.Location = new System.Drawing.Point(96, 208);
			this._uiOkButton.Name = "_uiOkButton";
			this._uiOkButton.Size = new System.Drawing.Size(75, 23);
			this._uiOkButton.TabIndex = 4;
			this._uiOkButton.Text = "&Ok";
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.Controls.Add(this._uiDownCheckBox);
			this.uiGroupBox1.Controls.Add(this._uiRightCheckBox);
			this.uiGroupBox1.Controls.Add(this._uiUpCheckBox);
			this.uiGroupBox1.Controls.Add(this._uiLeftCheckBox);
			this.uiGroupBox1.Location = new System.Drawing.Point(6, 0);
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.Size = new System.Drawing.Size(250, 72);
			this.uiGroupBox1.TabIndex = 6;
			this.uiGroupBox1.Text = "Linie";
			// 
			// _uiDownCheckBox
			// 
			this._uiDownCheckBox.Location = new System.Drawing.Point(136, 42);
			this._uiDownCheckBox.Name = "_uiDownCheckBox";
			this._uiDownCheckBox.Size = new System.Drawing.Size(104, 23);
			this._uiDownCheckBox.TabIndex = 3;
			this._uiDownCheckBox.Text = "&Dół";
			// 
			// _uiRightCheckBox
			// 
			this._uiRightCheckBox.Location = new System.Drawing.Point(16, 42);
			this._uiRightCheckBox.Name = "_uiRightCheckBox";
			this._uiRightCheckBox.Size = new System.Drawing.Size(104, 23);
			this._uiRightCheckBox.TabIndex = 2;
			this._uiRightCheckBox.Text = "&Prawa";
			// 
			// _uiUpCheckBox
			// 
			this._uiUpCheckBox.Location = new System.Drawing.Point(136, 19);
			this._uiUpCheckBox.Name = "_uiUpCheckBox";
			this._uiUpCheckBox.Size = new System.Drawing.Size(104, 23);
			this._uiUpCheckBox.TabIndex = 1;
			this._uiUpCheckBox.Text = "&Góra";
			// 
			// _uiLeftCheckBox
			// 
			this._uiLeftCheckBox.Location = new System.Drawing.Point(16, 19);
			this._uiLeftCheckBox.Name = "_uiLeftCheckBox";
			this._uiLeftCheckBox.Size = new System.Drawing.Size(104, 23);
			this._uiLeftCheckBox.TabIndex = 0;
			this._uiLeftCheckBox.Text = "&Lewa";
			// 
			// uiGroupBox2
			// 
			this.uiGroupBox2.Controls.Add(this._uiDoubleLineCheckBox);
			this.uiGroupBox2.Controls.Add(this._uiMergeFramesCheckBox);
			this.uiGroupBox2.Location = new System.Drawing.Point(6, 77);
			this.uiGroupBox2.Name = "uiGroupBox2";
			this.uiGroupBox2.Size = new System.Drawing.Size(250, 46);
			this.uiGroupBox2.TabIndex = 7;
			this.uiGroupBox2.Text = "Styl";
			this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Standard;
			// 
			// _uiDoubleLineCheckBox
			// 
			this._uiDoubleLineCheckBox.Location = new System.Drawing.Point(136, 16);
			this._uiDoubleLineCheckBox.Name = "_uiDoubleLineCheckBox";
			this._uiDoubleLineCheckBox.Size = new System.Drawing.Size(104, 23);
			this._uiDoubleLineCheckBox.TabIndex = 1;
			this._uiDoubleLineCheckBox.Text = "Podwójna linia";
			// 
			// _uiMergeFramesCheckBox
			// 
			this._uiMergeFramesCheckBox.Location = new System.Drawing.Point(16, 16);
			this._uiMergeFramesCheckBox.Name = "_uiMergeFramesCheckBox";
			this._uiMergeFramesCheckBox.Size = new System.Drawing.Size(112, 23);
			this._uiMergeFramesCheckBox.TabIndex = 0;
			this._uiMergeFramesCheckBox.Text = "Ramki połączone";
			// 
			// _uiLineWidthComboBox
			// 
			this._uiLineWidthComboBox.Location = new System.Drawing.Point(136, 16);
			this._uiLineWidthComboBox.Name = "_uiLineWidthComboBox";
			this._uiLineWidthComboBox.Size = new System.Drawing.Size(96, 20);
			this._uiLineWidthComboBox.TabIndex = 8;
			this._uiLineWidthComboBox.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(14, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 20);
			this.label1.TabIndex = 9;
			this.label1.Text = "Szerokość linii:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(14, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 20);
			this.label2.TabIndex = 11;
			this.label2.Text = "Odległość od tekstu :";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _uiLineDistanceComboBox
			// 
			this._uiLineDistanceComboBox.Location = new System.Drawing.Point(136, 40);
			this._uiLineDistanceComboBox.Name = "_uiLineDistanceComboBox";
			this._uiLineDistanceComboBox.Size = new System.Drawing.Size(96, 20);
			this._uiLineDistanceComboBox.TabIndex = 10;
			this._uiLineDistanceComboBox.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// uiGroupBox3
			// 
			this.uiGroupBox3.Controls.Add(this._uiLineDistanceComboBox);
			this.uiGroupBox3.Controls.Add(this.label1);
			this.uiGroupBox3.Controls.Add(this._uiLineWidthComboBox);
			this.uiGroupBox3.Controls.Add(this.label2);
			this.uiGroupBox3.Location = new System.Drawing.Point(6, 128);
			this.uiGroupBox3.Name = "uiGroupBox3";
			this.uiGroupBox3.Size = new System.Drawing.Size(250, 69);
			this.uiGroupBox3.TabIndex = 8;
			this.uiGroupBox3.Text = "Obramowanie";
			// 
			// FrameDialog
			// 
			this.AcceptButton = this._uiOkButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._uiCancelButton;
			this.ClientSize = new System.Drawing.Size(258, 235);
			this.Controls.Add(this.uiGroupBox1);
			this.Controls.Add(this._uiCancelButton);
			this.Controls.Add(this._uiOkButton);
			this.Controls.Add(this.uiGroupBox2);
			this.Controls.Add(this.uiGroupBox3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrameDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Obramowanie akapitu";
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
			this.uiGroupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).EndInit();
			this.uiGroupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public Frame Frame
		{
			get
			{
				// Starts from no flags so sides unticked since the last read are dropped; a ticked
				// merge box turns on all four sides plus Merge, so merge with only Left ticked
				// still yields all four sides and Merge.
				_frameVal = 0;

				if(_uiLeftCheckBox.Checked) _frameVal |= Frame.Left;
				if(_uiRightCheckBox.Checked) _frameVal |= Frame.Right;
				if(_uiUpCheckBox.Checked) _frameVal |= Frame.Top;
				if(_uiDownCheckBox.Checked) _frameVal |= Frame.Bottom;
				if(_uiMergeFramesCheckBox.Checked) _frameVal |= Frame.Left | Frame.Right | Frame.Top | Frame.Bottom | Frame.Merge;

				return _frameVal;
			}
			set
			{
				// Boxes are only ever turned on here, so a flag absent from the value leaves its
				// box as it was; merge is ticked only when all four sides and Merge are present
				// together.
				_frameVal = value;

				if ((_frameVal & Frame.Left) == Frame.Left)
					_uiLeftCheckBox.Checked = true;
				if ((_frameVal & Frame.Right) == Frame.Right)
					_uiRightCheckBox.Checked = true;
				if ((_frameVal & Frame.Top) == Frame.Top)
					_uiUpCheckBox.Checked = true;
				if ((_frameVal & Frame.Bottom) == Frame.Bottom)
					_uiDownCheckBox.Checked = true;
				if ((_frameVal & (Frame.Left | Frame.Right | Frame.Top | Frame.Bottom | Frame.Merge)) == (Frame.Left | Frame.Right | Frame.Top | Frame.Bottom | Frame.Merge))
					_uiMergeFramesCheckBox.Checked = true;

			}
		}

		public TXTextControl.FrameStyle FrameStyle
		{
			get
			{
				if(_uiDoubleLineCheckBox.Checked)
					_frameStyle = TXTextControl.FrameStyle.Double;
				else
					_frameStyle = TXTextControl.FrameStyle.Single;
				
				return _frameStyle;
			}
			set
			{
				_frameStyle = value;
				if(_frameStyle == TXTextControl.FrameStyle.Double)
					_uiDoubleLineCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
				else
					_uiDoubleLineCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
			}
		}

		public int LineDistance
		{
			get
			{
				// Returns the integer stored with the chosen item by the constructor loop, so a
				// selection of "3 pt" gives 3; with no item chosen the value last set stays.
				if(_uiLineDistanceComboBox.SelectedValue != null)
					_lineDistance = (int)_uiLineDistanceComboBox.SelectedValue;
				return _lineDistance;
			}
			set
			{
				_lineDistance = value;

				// Values below 1 are raised to 1, the first list item, so a distance of 0 or less
				// selects "1 pt".
				if(_lineDistance < 1)
					_lineDistance = 1;
				_uiLineDistanceComboBox.SelectedValue = _lineDistance;
			}
		}

		public int LineWidth
		{
			get
			{
				if(_uiLineWidthComboBox.SelectedValue != null)
					_lineWidth = (int)_uiLineWidthComboBox.SelectedValue;
				return _lineWidth;
			}
			set
			{
				_lineWidth = value;

				// Same lower bound as LineDistance: a width of 0 becomes 1 pt.
				if(_lineWidth < 1)
					_lineWidth = 1;
				_uiLineWidthComboBox.SelectedValue = _lineWidth;
			}
		}
	}
}
