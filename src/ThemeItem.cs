using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Linq;

namespace SonarThemeEditor
{
    /// <summary>
    /// One resource of the template: its stock value from the resource DLL and, when themed, the theme's value.
    /// </summary>
    [Serializable()]
    public abstract class ThemeItem : INotifyPropertyChanged
    {
        private bool m_Apply = true;

        protected ThemeItem(XElement element, ThemeCategory category, ResourceType resourceType, uint resourceID,
            string resourceName, string name)
        {
            Element = element;
            Category = category;
            ResourceType = resourceType;
            ResourceID = resourceID;
            ResourceName = resourceName;
            Name = name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public XElement Element { get; }

        public ThemeCategory Category { get; }

        public string CategoryName
        {
            get { return Category.Path; }
        }

        public ResourceType ResourceType { get; }

        public uint ResourceID { get; }

        public string ResourceName { get; }

        public string Name { get; }

        /// <summary>
        /// Themed items whose Apply is false are left out when the theme is saved.
        /// </summary>
        public bool Apply
        {
            get { return m_Apply; }
            set
            {
                if (value != m_Apply)
                {
                    m_Apply = value;
                    OnPropertyChanged(nameof(Apply));
                }
            }
        }

        public abstract bool IsThemed { get; }

        /// <summary>
        /// Makes a copy of the stock value the theme value, so that it can be edited.
        /// </summary>
        public abstract void AddTheme();

        /// <summary>
        /// Drops the theme value, so that the stock value is used again.
        /// </summary>
        public abstract void RemoveTheme();

        /// <summary>
        /// Writes the theme value (the current value when the item is not themed) or the stock value to a file.
        /// </summary>
        public abstract void Export(bool themed, string fileName);

        /// <summary>
        /// The file name an export of this item uses, e.g. "1101 IDB_TRACK_MUTE.png".
        /// </summary>
        public string GetFileName()
        {
            return string.Format("{0} {1}{2}", ResourceID, ResourceName, FileExtension).RemoveInvalidFilePathChars();
        }

        protected abstract string FileExtension { get; }

        public static T Cast<T>(ThemeItem item) where T : ThemeItem
        {
            return (T)item;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A theme item whose value is of type T; the default value of T means "no theme value".
    /// </summary>
    [Serializable()]
    public abstract class ThemeItem<T> : ThemeItem
    {
        private T m_ThemeResource;

        protected ThemeItem(XElement element, ThemeCategory category, ResourceType resourceType, uint resourceID,
            T stockResource, T themeResource, string resourceName, string name)
            : base(element, category, resourceType, resourceID, resourceName, name)
        {
            StockResource = stockResource;
            m_ThemeResource = themeResource;
        }

        public T StockResource { get; }

        /// <summary>
        /// The theme value when there is one, else the stock value. Setting it sets the theme value.
        /// </summary>
        public T Resource
        {
            get { return IsThemed ? m_ThemeResource : StockResource; }
            set
            {
                m_ThemeResource = value;
                OnPropertyChanged(nameof(Resource));
            }
        }

        public override bool IsThemed
        {
            get { return !EqualityComparer<T>.Default.Equals(m_ThemeResource, default(T)); }
        }

        public override void RemoveTheme()
        {
            if (IsThemed)
            {
                Resource = default(T);
            }
        }

        public override void Export(bool themed, string fileName)
        {
            Write(themed ? Resource : StockResource, fileName);
        }

        protected abstract void Write(T value, string fileName);
    }

    [Serializable()]
    public abstract class ImageThemeItem : ThemeItem<Image>
    {
        protected ImageThemeItem(XElement element, ThemeCategory category, ResourceType resourceType, uint resourceID,
            Image stockImage, Image themeImage, string resourceName, string name)
            : base(element, category, resourceType, resourceID, stockImage, themeImage, resourceName, name)
        {
        }

        protected abstract ImageFormat Format { get; }

        protected override string FileExtension
        {
            get { return "." + Format.ToString().ToLowerInvariant(); }
        }

        public override void AddTheme()
        {
            if (!IsThemed)
            {
                Resource = new Bitmap(StockResource);
            }
        }

        protected override void Write(Image value, string fileName)
        {
            value.Save(fileName, Format);
        }
    }

    [Serializable()]
    public class PngImageThemeItem : ImageThemeItem
    {
        public PngImageThemeItem(XElement element, ThemeCategory category, uint resourceID, Image stockImage,
            Image themeImage, string resourceName, string name)
            : base(element, category, ResourceType.PNG, resourceID, stockImage, themeImage, resourceName, name)
        {
        }

        protected override ImageFormat Format
        {
            get { return ImageFormat.Png; }
        }
    }

    [Serializable()]
    public class BmpImageThemeItem : ImageThemeItem
    {
        public BmpImageThemeItem(XElement element, ThemeCategory category, uint resourceID, Image stockImage,
            Image themeImage, string resourceName, string name)
            : base(element, category, ResourceType.BMP, resourceID, stockImage, themeImage, resourceName, name)
        {
        }

        protected override ImageFormat Format
        {
            get { return ImageFormat.Bmp; }
        }
    }

    /// <summary>
    /// A colour; exported as its RGBA text, e.g. "FF7F00FF".
    /// </summary>
    [Serializable()]
    public class ColorThemeItem : ThemeItem<Color>
    {
        public ColorThemeItem(XElement element, ThemeCategory category, uint resourceID, Color stockColor,
            Color themeColor, string resourceName, string name)
            : base(element, category, ResourceType.COLOR, resourceID, stockColor, themeColor, resourceName, name)
        {
        }

        protected override string FileExtension
        {
            get { return ".txt"; }
        }

        public override void AddTheme()
        {
            if (!IsThemed)
            {
                Resource = StockResource;
            }
        }

        protected override void Write(Color value, string fileName)
        {
            File.WriteAllText(fileName, value.ToRGBAString());
        }
    }
}
