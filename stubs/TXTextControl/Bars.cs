// Stand-in for TX Text Control in this project: the ruler and the status bar, plain controls
// shown beside the text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TXTextControl
{
    /// <summary>A scale in millimetres or inches, starting at the left page margin.</summary>
    public class RulerBar : Control
    {
        private RulerBarScaleUnit _scaleUnit;

        public RulerBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        /// <summary>Only the designer sets it.</summary>
        public RulerBarBorderStyle BorderStyle { get; set; }

        public RulerBarScaleUnit ScaleUnit
        {
            get { return _scaleUnit; }
            set { _scaleUnit = value; Invalidate(); }
        }

        /// <summary>Left margin in pixels, set by the text control it belongs to.</summary>
        internal int Origin { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float dpi = e.Graphics.DpiX;
            float step = _scaleUnit == RulerBarScaleUnit.Millimeter ? dpi / 25.4f : dpi / 8f;
            int major = _scaleUnit == RulerBarScaleUnit.Millimeter ? 10 : 8;
            using (Pen pen = new Pen(ForeColor))
            using (Brush brush = new SolidBrush(ForeColor))
            {
                for (int i = 0; Origin + i * step < Width; i++)
                {
                    float x = Origin + i * step;
                    int tick = i % major == 0 ? Height / 2 : (i % (major / 2) == 0 ? Height / 3 : Height / 6);
                    e.Graphics.DrawLine(pen, x, Height - tick, x, Height - 1);
                    if (i % major == 0 && i > 0)
                        e.Graphics.DrawString((i / major).ToString(), Font, brush, x + 1, 0);
                }
            }
        }
    }

    /// <summary>Shows where the caret is, set by the text control it belongs to.</summary>
    public class StatusBar : System.Windows.Forms.StatusBar
    {
        internal void ShowPosition(int line, int column, int page)
        {
            Text = string.Format("Strona {0}   Wiersz {1}   Kolumna {2}", page, line, column);
        }
    }
}
