/*
 * Carries the theme item that changed and the name of its changed property to event handlers.
 */
using System;

namespace SonarThemeEditor
{
    public class SkinItemChangedEventArgs : EventArgs
    {
        public SkinItemChangedEventArgs(ThemeItem item, string propertyName)
        {
            Item = item;
            PropertyName = propertyName;
        }

        public ThemeItem Item { get; }

        public string PropertyName { get; }
    }
}
