using System.Xml.Linq;

namespace SonarThemeEditor
{
    /// <summary>
    /// A SkinCategory element of the theme template, with its path of category names.
    /// </summary>
    [System.Serializable()]
    public class ThemeCategory
    {
        public ThemeCategory(XElement element, string path)
        {
            Element = element;
            Path = path;
        }

        public XElement Element { get; }

        public string Path { get; }

        public string Name
        {
            get { return (string)Element.Attribute("Name"); }
        }
    }
}
