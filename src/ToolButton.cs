/*
 * Copies a ToolButton, a ToolStripSeparator subtype, into a fresh instance. Duplicate copies the
 * source's event handlers and the common ToolStripItem display and layout properties in the same
 * way MenuEntry.DeepClone does, but leaves out check, shortcut and drop-down settings.
 * MenuEntry.DeepClone calls it for children whose exact type is ToolButton.
 */
using System.Windows.Forms;

public sealed class ToolButton : ToolStripSeparator
{
    public ToolButton()
    {
    }

    /// <summary>
    /// The result has no owner or parent, so the caller must add it to a collection, as DeepClone
    /// does.
    /// </summary>
    public ToolButton Duplicate()
    {
        ToolButton retVal = new ToolButton();

        // Properties...
        retVal.Events.AddHandlers(this.Events);  // Прописываем все события...

        retVal.AccessibleDefaultActionDescription = this.AccessibleDefaultActionDescription;
        retVal.AccessibleDescription = this.AccessibleDescription;
        retVal.AccessibleName = this.AccessibleName;
        retVal.AccessibleRole = this.AccessibleRole;
        retVal.Alignment = this.Alignment;
        retVal.AllowDrop = this.AllowDrop;
        retVal.Anchor = this.Anchor;
        retVal.AutoSize = this.AutoSize;
        retVal.AutoToolTip = this.AutoToolTip;
        retVal.Available = this.Available;
        retVal.BackColor = this.BackColor;
        retVal.BackgroundImage = this.BackgroundImage;
        retVal.BackgroundImageLayout = this.BackgroundImageLayout;
        retVal.DisplayStyle = this.DisplayStyle;
        retVal.Dock = this.Dock;
        retVal.DoubleClickEnabled = this.DoubleClickEnabled;
        retVal.Enabled = this.Enabled;
        retVal.Font = this.Font;
        retVal.ForeColor = this.ForeColor;
        retVal.Height = this.Height;
        retVal.Image = this.Image;
        retVal.ImageAlign = this.ImageAlign;
        retVal.ImageIndex = this.ImageIndex;
        retVal.ImageKey = this.ImageKey;
        retVal.ImageScaling = this.ImageScaling;
        retVal.ImageTransparentColor = this.ImageTransparentColor;
        retVal.Margin = this.Margin;
        retVal.MergeAction = this.MergeAction;
        retVal.MergeIndex = this.MergeIndex;
        retVal.Name = this.Name;
        retVal.Overflow = this.Overflow;
        retVal.Padding = this.Padding;
        retVal.RightToLeft = this.RightToLeft;
        retVal.RightToLeftAutoMirrorImage = this.RightToLeftAutoMirrorImage;
        // Site is copied by reference, so both items report the same ISite.
        retVal.Site = this.Site;
        retVal.Size = this.Size;
        retVal.Tag = this.Tag;
        retVal.Text = this.Text;
        retVal.TextAlign = this.TextAlign;
        retVal.TextDirection = this.TextDirection;
        retVal.TextImageRelation = this.TextImageRelation;
        retVal.ToolTipText = this.ToolTipText;
        retVal.Width = this.Width;

        // This is written again last, so when the source does not size itself its exact size wins
        // over any value set earlier.
        if (!this.AutoSize)
            retVal.Size = this.Size;

        return retVal;
    }
}
