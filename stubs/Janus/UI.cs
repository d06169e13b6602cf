// Stand-in for the Janus WinForms suite (Janus.Windows.UI) in this project: shared enums and format styles.
using System.Drawing;

namespace Janus.Windows.UI
{
    public enum InheritableBoolean { Default, False, True }
    public enum VisualStyle { Standard, Office2003, Office2007 }
    public enum AlphaMode { Opaque, UseAlpha }
    public enum BackgroundGradientMode { Solid, Vertical, Horizontal, Diagonal }
    public enum Appearance { Normal, Flat }

    public class UIFormatStyle
    {
        public Color BackColor { get; set; }
        public Color BackColorGradient { get; set; }
        public AlphaMode BackColorAlphaMode { get; set; }
        public BackgroundGradientMode BackgroundGradientMode { get; set; }
        public int Alpha { get; set; }
    }

    public class UIStateStyles
    {
        public UIFormatStyle FormatStyle { get; } = new UIFormatStyle();
        public UIFormatStyle HotFormatStyle { get; } = new UIFormatStyle();
        public UIFormatStyle PressedFormatStyle { get; } = new UIFormatStyle();
        public UIFormatStyle SelectedFormatStyle { get; } = new UIFormatStyle();
    }
}

namespace Janus.Windows.UI.Tab
{
    // The project imports this namespace but uses none of its types.
    public class UITab : System.Windows.Forms.TabControl { }
}
