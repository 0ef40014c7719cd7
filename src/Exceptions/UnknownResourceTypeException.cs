/*
 * Exception that carries the resource type and numeric resource ID that could not be handled, and
 * puts both values into its message.
 */
using System;

namespace SonarThemeEditor.Exceptions
{
    public class UnknownResourceTypeException : Exception
    {
        public UnknownResourceTypeException(ResourceType resourceType, uint resourceID)
            : base(string.Format("Unknown resource type '{0}' (resource ID = {1}).", resourceType, resourceID))
        {
            ResourceType = resourceType;
            ResourceID = resourceID;
        }

        public ResourceType ResourceType { get; }

        public uint ResourceID { get; }
    }
}
