// Stand-in for TX Text Control in this project: the enums the editor uses (tables, headers,
// footers and images have theirs in the part-2 files).
namespace TXTextControl
{
    public enum StreamType { RichTextFormat, HTMLFormat, MSWord, InternalFormat, InternalUnicodeFormat, PlainText, AdobePDF }

    public enum StringStreamType { RichTextFormat }

    public enum InsertionMode { Insert, OverType }

    public enum EditMode { Edit, ReadOnly }

    public enum ViewMode { PageView, Draft, Print }

    public enum RulerBarBorderStyle { None = 0 }

    public enum RulerBarScaleUnit { Millimeter, Inch }

    public enum FontUnderlineStyle { None, Single }

    public enum HorizontalAlignment { Left, Center, Right, Justify }

    public enum ListType { None, Bulleted, Numbered }

    [System.Flags]
    public enum Frame { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, Merge = 16 }

    public enum FrameStyle { Single, Double }
}

namespace TXTextControl.Tools
{
    /// <summary>Placeholder: the namespace is imported but nothing in it is used.</summary>
    internal static class Placeholder { }
}

namespace TXTextControl.Windows.Forms
{
    /// <summary>Placeholder: the namespace is imported but nothing in it is used.</summary>
    internal static class Placeholder { }
}

namespace TXTextControl.FormatSkins2003
{
    /// <summary>Placeholder: the namespace is imported but nothing in it is used.</summary>
    internal static class Placeholder { }
}
