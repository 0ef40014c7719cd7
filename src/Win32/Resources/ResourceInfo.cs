using System;
using System.Xml.Linq;
using SonarThemeEditor.Exceptions;

namespace SonarThemeEditor.Win32.Resources
{
    /// <summary>
    /// The type and ID of a template item's resource in a resource DLL.
    /// </summary>
    public abstract class ResourceInfo
    {
        protected ResourceInfo(SkinEditorSonarResourceDll resourceDll, XElement element)
        {
            ResourceDll = resourceDll;
            ResourceType = (ResourceType)Enum.Parse(typeof(ResourceType), element.Attribute("ResourceType").Value);
            ResourceID = int.Parse(element.Attribute("ResourceID").Value);
        }

        public SkinEditorSonarResourceDll ResourceDll { get; }

        public ResourceType ResourceType { get; }

        public int ResourceID { get; }
    }

    /// <summary>
    /// A resource that must be an image, PNG or BMP.
    /// </summary>
    public class ImageResourceInfo : ResourceInfo
    {
        public ImageResourceInfo(SkinEditorSonarResourceDll resourceDll, XElement element)
            : base(resourceDll, element)
        {
            if ((ResourceType != ResourceType.PNG) && (ResourceType != ResourceType.BMP))
            {
                throw new UnknownResourceTypeException(ResourceType, (uint)ResourceID);
            }
        }
    }
}
