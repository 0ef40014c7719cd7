/*
 * Builds the theme items from the skin template XML. For each SkinItem element it loads the stock
 * resource from the base DLL and, when a theme DLL is given, that theme's override, then wraps
 * both in a typed item. A single m_IsUpdating flag set by BeginUpdate and cleared by EndUpdate
 * silences both CollectionChanged and ItemChanged; EndUpdate then raises one Reset. Skin.Load
 * subscribes only after Load returns, so the initial Reset doesn't mark a new skin dirty. A Reset
 * at the end of ImportAsync does mark it dirty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Specialized;
using SonarThemeEditor.Win32.Resources;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SonarThemeEditor
{
    [Serializable()]
    public sealed class ThemeItemCollection : ObservableCollection<ThemeItem>
    {
        #region Loading

        /// <summary>
        /// themeDll may be null, as for a new theme; every item then has a null theme image or an
        /// empty theme color. Returns false only when the template has no root.
        /// </summary>
        public bool Load(SkinEditorSonarResourceDll resourceDll, SkinEditorSonarResourceDll themeDll)
        {
            try
            {
                // Called inside the try, so the finally clears the flag and raises Reset on every
                // exit, including the early false return and thrown exceptions.
                this.BeginUpdate();

                var root = SkinTemplate.RootElement;
                if (root == null)
                {
                    return false;
                }

                // The categories are copied to a list first, so removing a SkinItem element
                // further down doesn't disturb this enumeration.
                foreach (var skinCategory in root.Descendants("SkinCategory").ToList())
                {
                    var skinItemElements = skinCategory.Elements("SkinItem").ToList();
                    if (skinItemElements.Count == 0)
                    {
                        continue;
                    }
                    // Categories whose path is empty or whitespace are skipped along with all
                    // their items.
                    var categoryPath = SkinTemplate.GetElementPath(skinCategory, false, true, " | ").TrimToNull();
                    if (categoryPath == null)
                    {
                        continue;
                    }
                    var category = new ThemeCategory(skinCategory, categoryPath);
                    foreach (var itemElement in skinItemElements)
                    {
                        var itemResourceType = ResourceType.None;
                        uint itemResourceID = 0;
                        string itemResourceName = null;
                        string itemName = null;

                        XAttribute attr = itemElement.Attribute("ResourceType");
                        if (attr != null)
                        {
                            Enum.TryParse(attr.Value, out itemResourceType);
                        }
                        attr = itemElement.Attribute("ResourceID");
                        if (attr != null)
                        {
                            // A failed parse sets the ID to 0, which the check below rejects.
                            uint.TryParse(attr.Value, out itemResourceID);
                        }
                        attr = itemElement.Attribute("ResourceName");
                        if (attr != null)
                        {
                            itemResourceName = attr.Value.TrimToNull();
                        }
                        attr = itemElement.Attribute("Name");
                        if (attr != null)
                        {
                            itemName = attr.Value.TrimToNull();
                        }
                        // Elements missing a type, a nonzero ID or a name are skipped silently;
                        // for example ResourceType="PNG" with ResourceID="0" adds nothing.
                        if ((itemResourceType != ResourceType.None) && (itemResourceID != 0) && (itemName != null))
                        {
                            ThemeItem themeItem = null;
                            switch (itemResourceType)
                            {
                            case ResourceType.BMP:
                                var bmpImage = ResourceHelper.LoadResourceImageBytes(resourceDll, itemElement);
                                // If the stock bitmap can't be loaded, themeItem stays null and
                                // the element is removed from the template below.
                                if (bmpImage != null)
                                {
                                    System.Drawing.Image themeImage = null;
                                    if (themeDll != null)
                                    {
                                        themeImage = ResourceHelper.LoadResourceImageBytes(themeDll, itemElement);
                                    }
                                    themeItem = new BmpImageThemeItem(itemElement, category, itemResourceID,
                                        bmpImage, themeImage, itemResourceName, itemName);
                                }
                                break;
                            case ResourceType.PNG:
                                {
                                    //  Load bitmap
                                    var sonarImage = ResourceHelper.LoadResourceImageBytes(resourceDll, itemElement);
                                    if (sonarImage != null)
                                    {
                                        //  Load custom theme
                                        System.Drawing.Image themeImage = null;
                                        if (themeDll != null)
                                        {
                                            themeImage = ResourceHelper.LoadResourceImageBytes(themeDll, itemElement);
                                        }
                                        themeItem = new PngImageThemeItem(itemElement, category, itemResourceID,
                                            sonarImage, themeImage, itemResourceName, itemName);
                                    }
                                    break;
                                }
                            case ResourceType.COLOR:
                                {
                                    var sonarColor = Color.Empty;
                                    // IDs below 5000 take their stock color from the template's
                                    // Color attribute as RGBA hex; for example Color="FF7F00FF"
                                    // gives R 255, G 127, B 0, A 255. Higher IDs read the color
                                    // from the base DLL.
                                    if (itemResourceID < 5000)  // 4000-series has color index in sthx file
                                    {
                                        attr = itemElement.Attribute("Color");
                                        if (attr != null)
                                        {
                                            var hexColor = attr.Value.TrimToNull();
                                            if (hexColor != null)
                                            {
                                                sonarColor = hexColor.RGBAStringToColor();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        sonarColor = ResourceHelper.LoadColor(resourceDll, itemElement);
                                    }
                                    // Unlike images, a missing or unparseable stock color aborts
                                    // the whole load with an exception rather than dropping the
                                    // item.
                                    if (sonarColor != Color.Empty)
                                    {
                                        var themeColor = Color.Empty;
                                        if (themeDll != null)
                                        {
                                            // Without a theme DLL the theme color stays
                                            // Color.Empty.
                                            themeColor = ResourceHelper.LoadColor(themeDll, itemElement);
                                        }
                                        themeItem = new ColorThemeItem(itemElement, category, itemResourceID,
                                            sonarColor, themeColor, itemResourceName, itemName);
                                    }
                                    else
                                    {
                                        throw new Exception(string.Format("Invalid preset color definition encountered in theme template (resource ID {0}).", itemResourceID));
                                    }
                                    break;
                                }
                            // A parsed type other than BMP, PNG or COLOR throws, ending the load;
                            // items already added remain in the collection.
                            default:
                                throw new Exception(string.Format("Invalid resource type (ResourceType={0}, ResourceID={1}, ResourceName={2}, Name={3}).",
                                    itemResourceType.ToString(), itemResourceID,
                                    itemResourceName, itemName));
                            }
                            if (themeItem != null)
                            {
                                // Add raises no CollectionChanged here because the update flag is
                                // set. The PropertyChanged subscription routes later edits on the
                                // item to ItemChanged.
                                Add(themeItem);
                                themeItem.PropertyChanged += ThemeItem_PropertyChanged;
                            }
                            else
                            {
                                // Only reached for BMP or PNG items whose stock image was null,
                                // since the color and default branches either create an item or
                                // throw.
                                itemElement.Remove();
                            }
                        }
                    }

                }

                return true;
            }
            finally
            {
                this.EndUpdate();
            }
        }

        #endregion // Loading

        #region Change Notifications

        private void ThemeItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // If the sender isn't a ThemeItem, the event args carry a null item.
            this.OnSkinItemChanged(new SkinItemChangedEventArgs(sender as ThemeItem, e.PropertyName));
        }

        #endregion // Change Notifications

        #region Update Management

        /// <summary>
        /// Single flag, not a counter: one EndUpdate clears it however many BeginUpdate calls came
        /// before.
        /// </summary>
        private bool m_IsUpdating;

        /// <summary>
        /// Raised when a property of an item changes while no update is in progress.
        /// </summary>
        public event EventHandler<SkinItemChangedEventArgs> ItemChanged;

        public void BeginUpdate()
        {
            m_IsUpdating = true;
        }   

        public void EndUpdate()
        {
            m_IsUpdating = false;
            // The flag is cleared first so the override passes this Reset to the base class; it is
            // raised even when nothing changed.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void OnSkinItemChanged(SkinItemChangedEventArgs e)
        {
            // Item changes made during an update are dropped, not queued; the Reset from EndUpdate
            // stands in for them.
            if (m_IsUpdating == false)
            {
                ItemChanged?.Invoke(this, e);
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // The items are still added or removed; only the notification is withheld while
            // updating.
            if (m_IsUpdating == false)
            {
                base.OnCollectionChanged(e);
            }
        }      
        #endregion // Update Management                      
    }
}
