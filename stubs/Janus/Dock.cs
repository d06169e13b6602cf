// Stand-in for the Janus WinForms suite (Janus.Windows.UI.Dock) in this project:
// panels placed by plain WinForms docking.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.Dock
{
    public enum PanelDockStyle { Left, Right, Top, Bottom, Fill }
    public enum CaptionDoubleClickAction { None, AutoHideAndActivateNext }
    public enum PanelVisualStyle { Standard }

    public class UIPanelCollection
    {
        private readonly List<UIPanel> _list = new List<UIPanel>();
        public void Add(UIPanel panel) { _list.Add(panel); }
        internal UIPanel Find(Guid id) { return _list.Find(p => p.Id == id); }
    }

    // Docks each panel as its dock info says (Fill, or a side at the given width or height).
    public class UIPanelManager : Component, ISupportInitialize
    {
        private readonly List<KeyValuePair<Guid, KeyValuePair<PanelDockStyle, Size>>> _dockInfo =
            new List<KeyValuePair<Guid, KeyValuePair<PanelDockStyle, Size>>>();

        public UIPanelManager(IContainer container)
        {
            if (container != null) container.Add(this);
            Panels = new UIPanelCollection();
        }

        public Color BackColorGradientAutoHideStrip { get; set; }
        public Control ContainerControl { get; set; }
        public UIPanelCollection Panels { get; private set; }

        public void BeginPanelInfo() { _dockInfo.Clear(); }

        /// <summary>
        /// The visible argument is ignored, so every listed panel stays shown, while Janus hides a
        /// panel listed as not visible.
        /// </summary>
        public void AddDockPanelInfo(Guid id, PanelDockStyle dockStyle, Size size, bool visible)
        {
            _dockInfo.Add(new KeyValuePair<Guid, KeyValuePair<PanelDockStyle, Size>>(id, new KeyValuePair<PanelDockStyle, Size>(dockStyle, size)));
        }

        /// <summary>
        /// Floating panel info is dropped in this stub, so such a panel keeps its designer docking,
        /// whereas Janus floats it at this location and size.
        /// </summary>
        public void AddFloatingPanelInfo(Guid id, Point location, Size size, bool visible) { }

        public void EndPanelInfo()
        {
            foreach (var info in _dockInfo)
            {
                UIPanel panel = Panels.Find(info.Key);
                if (panel == null) continue;
                Size size = info.Value.Value;
                switch (info.Value.Key)
                {
                    case PanelDockStyle.Fill: panel.Dock = DockStyle.Fill; break;
                    case PanelDockStyle.Left: panel.Dock = DockStyle.Left; panel.Width = size.Width; break;
                    case PanelDockStyle.Right: panel.Dock = DockStyle.Right; panel.Width = size.Width; break;
                    case PanelDockStyle.Top: panel.Dock = DockStyle.Top; panel.Height = size.Height; break;
                    case PanelDockStyle.Bottom: panel.Dock = DockStyle.Bottom; panel.Height = size.Height; break;
                }
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    // A panel with a caption line (its Text) above its inner container.
    public class UIPanel : Panel, ISupportInitialize
    {
        private readonly Label _caption;
        private UIPanelInnerContainer _innerContainer;

        public UIPanel()
        {
            _caption = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
            Controls.Add(_caption);
            CaptionFormatStyle = new UIFormatStyle();
            InnerContainerFormatStyle = new UIFormatStyle();
        }

        public Guid Id { get; set; }
        /// <summary>
        /// The drag, drop, auto-hide and close settings are only stored here, so users cannot move,
        /// hide or close these panels as they can with Janus panels.
        /// </summary>
        public InheritableBoolean AllowPanelDrag { get; set; }
        public InheritableBoolean AllowPanelDrop { get; set; }
        public InheritableBoolean AutoHideButtonVisible { get; set; }
        public InheritableBoolean CloseButtonVisible { get; set; }
        public CaptionDoubleClickAction CaptionDoubleClickAction { get; set; }
        public UIFormatStyle CaptionFormatStyle { get; private set; }
        public UIFormatStyle InnerContainerFormatStyle { get; private set; }

        private InheritableBoolean _captionVisible;
        public InheritableBoolean CaptionVisible
        {
            get { return _captionVisible; }
            set { _captionVisible = value; _caption.Visible = value != InheritableBoolean.False; }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; _caption.Text = value; }
        }

        public UIPanelInnerContainer InnerContainer
        {
            get { return _innerContainer; }
            set
            {
                _innerContainer = value;
                value.Dock = DockStyle.Fill;
                Controls.Add(value);
                value.BringToFront();
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UIPanelInnerContainer : Panel { }
}
