using System.ComponentModel;

namespace SonarThemeEditor
{
    /// <summary>
    /// Kinds of theme resources. BMP has the value of RT_BITMAP, so a numeric resource type "2" parses to it.
    /// </summary>
    public enum ResourceType
    {
        [Description("None")]
        None = 0,
        [Description("Bitmap image")]
        BMP = 2,
        [Description("PNG image")]
        PNG,
        [Description("Colour")]
        COLOR
    }
}
