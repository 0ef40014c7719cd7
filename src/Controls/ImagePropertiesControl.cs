/*
 * Displays a read-only text summary of one theme item in a label that fills the control. While an
 * item is assigned, the control listens to that item's PropertyChanged event so the text stays
 * current. Assigning a new item moves that subscription from the old item to the new one. The
 * static text builder is also used by the editor form for its tooltips.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SonarThemeEditor.Controls
{
    /// <summary>
    /// Shows the properties of one theme item: names, ID, type, image size or colour, and whether it is themed.
    /// </summary>
    public class ImagePropertiesControl : UserControl
    {
        private readonly Label m_Label;
        private ThemeItem m_Item;

        public ImagePropertiesControl()
        {
            m_Label = new Label { Dock = DockStyle.Fill };
            Controls.Add(m_Label);
        }

        /// <summary>
        /// Hidden from the designer's property grid and kept out of generated designer code,
        /// because the item is only assigned at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ThemeItem Item
        {
            get { return m_Item; }
            set
            {
                // The handler is detached from the previous item first, so a replaced item can no
                // longer rewrite this label when it changes.
                if (m_Item != null)
                {
                    m_Item.PropertyChanged -= Item_PropertyChanged;
                }
                m_Item = value;
                if (m_Item != null)
                {
                    m_Item.PropertyChanged += Item_PropertyChanged;
                }
                // Assigning null clears the label, because GetText returns an empty string for
                // null.
                m_Label.Text = GetText(m_Item);
            }
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            m_Label.Text = GetText(m_Item);
        }

        /// <summary>
        /// The lines shown for an item; the tooltips of the form use the same text.
        /// </summary>
        internal static string GetText(ThemeItem item)
        {
            if (item == null)
            {
                return string.Empty;
            }
            string value;
            // Any item that is not a colour item is handled as an image item, and its resource's
            // pixel size is shown instead of a colour.
            if (item is ColorThemeItem colorItem)
            {
                value = "Colour: " + colorItem.Resource.ToRGBAString();
            }
            else
            {
                Size size = ThemeItem.Cast<ImageThemeItem>(item).Resource.Size;
                value = string.Format("Size: {0} x {1}", size.Width, size.Height);
            }
            return string.Format("Name: {0}\nResource: {1}\nID: {2}\nType: {3}\n{4}\nThemed: {5}", item.Name,
                item.ResourceName, item.ResourceID, item.ResourceType.GetDescription(), value, item.IsThemed ? "Yes" : "No");
        }
    }
}
