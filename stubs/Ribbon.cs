// Stand-in for Microsoft.Office.Tools.Ribbon (the VSTO runtime): setting a property stores it, and
// the events fire only when the host raises them through the Perform methods, as Office does.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public class RibbonComponentCollection<T> : Collection<T>
    {
    }

    public class RibbonControl : Component
    {
        public string Label { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;

        /// <summary>
        /// These layout methods do nothing in this stub; in VSTO they suspend, resume and run the
        /// control's layout logic.
        /// </summary>
        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public class OfficeRibbon : RibbonControl
    {
        public string RibbonType { get; set; }
        public RibbonComponentCollection<RibbonTab> Tabs { get; } = new RibbonComponentCollection<RibbonTab>();
        public event EventHandler<RibbonUIEventArgs> Load;

        public void PerformLoad()
        {
            Load?.Invoke(this, new RibbonUIEventArgs());
        }
    }

    public class RibbonTab : RibbonControl
    {
        public RibbonComponentCollection<RibbonGroup> Groups { get; } = new RibbonComponentCollection<RibbonGroup>();
    }

    public class RibbonGroup : RibbonControl
    {
        public RibbonComponentCollection<RibbonControl> Items { get; } = new RibbonComponentCollection<RibbonControl>();
    }

    public class RibbonButtonGroup : RibbonGroup
    {
    }

    public class RibbonLabel : RibbonControl
    {
    }

    public class RibbonDropDownItem : RibbonControl
    {
    }

    public class RibbonButton : RibbonControl
    {
        public event EventHandler<RibbonControlEventArgs> Click;

        public void PerformClick()
        {
            Click?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonMenu : RibbonControl
    {
        public RibbonComponentCollection<RibbonControl> Items { get; } = new RibbonComponentCollection<RibbonControl>();
        public System.Drawing.Image Image { get; set; }
        public bool ShowImage { get; set; }
        /// <summary>
        /// Enabled starts as false here, whereas VSTO's controls are enabled by default.
        /// </summary>
        public bool Enabled { get; set; }
        public bool Dynamic { get; set; }
        public RibbonControlSize ControlSize { get; set; }
    }

    public class RibbonDropDown : RibbonControl
    {
        public RibbonComponentCollection<RibbonDropDownItem> Items { get; } = new RibbonComponentCollection<RibbonDropDownItem>();
        public bool ShowLabel { get; set; }
        public int SelectedItemIndex { get; set; }
        public event EventHandler<RibbonControlEventArgs> SelectionChanged;

        public RibbonDropDownItem SelectedItem
        {
            get { return SelectedItemIndex >= 0 && SelectedItemIndex < Items.Count ? Items[SelectedItemIndex] : null; }
            set { SelectedItemIndex = Items.IndexOf(value); }
        }

        public void PerformSelectionChanged()
        {
            SelectionChanged?.Invoke(this, new RibbonControlEventArgs());
        }
    }
}
