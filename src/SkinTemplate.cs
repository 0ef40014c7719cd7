using System.Linq;
using System.Xml.Linq;

namespace SonarThemeEditor
{
    /// <summary>
    /// The THEME_TEMPLATE XML of the stock resource DLL, which lists the categories and items of a theme.
    /// </summary>
    public static class SkinTemplate
    {
        public static XElement RootElement { get; set; }

        /// <summary>
        /// Joins the Name attributes of the SkinCategory elements from the top down to the element, e.g.
        /// "Console | Meters". The root element's name is included only when asked for, and so is the element's own.
        /// </summary>
        public static string GetElementPath(XElement element, bool includeRoot, bool includeSelf, string separator)
        {
            var path = (includeSelf ? element.AncestorsAndSelf() : element.Ancestors())
                .Where(e => (e.Parent == null) ? includeRoot : (e.Name == "SkinCategory"))
                .Select(e => ((string)e.Attribute("Name")).TrimToNull())
                .Where(name => name != null)
                .Reverse();
            return string.Join(separator, path);
        }
    }
}
