/*
 * Lets the user edit page height, width and four margins. The caller sets the properties in
 * hundredths of an inch before showing the form. OnLoad converts them to whole millimetres for the
 * spin boxes. The OK handler converts the boxes back and writes the properties, which the caller
 * reads after the dialog closes. Cancel never reaches that handler, so the properties keep their
 * input values.
 */
using System.Windows.Forms;

namespace PritaTec
{
    public partial class PageFormSettings : Form
    {
        public PageFormSettings()
        {
            InitializeComponent();
            Load += OnLoad;
        }

        private double _pageHeight;
        private double _pageWidth;
        private double _marginTop;
        private double _marginBottom;
        private double _marginLeft;
        private double _marginRight;

        public double PageHeight
        {
            get { return _pageHeight; }
            set { _pageHeight = value; }
        }

        public double PageWidth
        {
            get { return _pageWidth; }
            set { _pageWidth = value; }
        }

        public double MarginTop
        {
            get { return _marginTop; }
            set { _marginTop = value; }
        }

        public double MarginBottom
        {
            get { return _marginBottom; }
            set { _marginBottom = value; }
        }

        public double MarginLeft
        {
            get { return _marginLeft; }
            set { _marginLeft = value; }
        }

        public double MarginRight
        {
            get { return _marginRight; }
            set { _marginRight = value; }
        }

        /// <summary>
        /// One hundredth of an inch is 0.254 mm, so a page height of 1169 becomes 296.926 and is
        /// shown as 297 mm. The properties must be set before Load fires.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs eventArgs)
        {
            _uiHeight.Value = Round(PageHeight*0.254);
            _uiWidth.Value = Round(PageWidth*0.254);
            _uiTop.Value = Round(MarginTop*0.254);
            _uiBottom.Value = Round(MarginBottom*0.254);
            _uiLeft.Value = Round(MarginLeft*0.254);
            _uiRight.Value = Round(MarginRight*0.254);
        }

        /// <summary>
        /// Uses banker's rounding, so a value exactly halfway, such as 2.5, rounds to the even
        /// neighbour, 2.
        /// </summary>
        private int Round(double value)
        {
            return (int)System.Math.Round(value, System.MidpointRounding.ToEven);
        }

        /// <summary>
        /// Runs before the form closes with DialogResult.OK. 297 mm / 0.254 = 1169.29, which is
        /// stored as 1169, so a millimetre round trip can shift a value by up to one hundredth.
        /// </summary>
        private void _uiOkButton_Click(object sender, System.EventArgs e)
        {
            PageHeight = Round(_uiHeight.Value/0.254);
            PageWidth = Round(_uiWidth.Value/0.254);
            MarginTop = Round(_uiTop.Value / 0.254);
            MarginBottom = Round(_uiBottom.Value / 0.254);
            MarginLeft = Round(_uiLeft.Value / 0.254);
            MarginRight = Round(_uiRight.Value / 0.254);
        }
    }
}
