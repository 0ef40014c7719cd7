/*
 * Reads resources out of a loaded module through Win32 P/Invoke and writes custom resources into a
 * file being updated. Most readers follow the same sequence: FindResource locates an entry,
 * SizeofResource gives its byte length, and LoadResource gives a pointer to its data. The bytes
 * are then copied out, or read as ANSI text, before being turned into XML, a timestamp, an image,
 * a colour or a string. A missing resource usually gives null or Color.Empty rather than an
 * exception. Writers need a handle from BeginUpdateResource, and their changes are only committed
 * when EndUpdateResource is called with fDiscard false.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;

namespace SonarThemeEditor.Win32.Resources
{
    static class ResourceHelper
    {
        /// <summary>
        /// Numeric ID of the XML theme template inside the resource module, looked up under the
        /// custom type below.
        /// </summary>
        private const int ThemeTemplateResourceId = 3986;
        private const string ThemeTemplateResourceType = "THEME_TEMPLATE";
        /// <summary>
        /// Win32 error code for access denied, for comparison with values from
        /// Marshal.GetLastWin32Error.
        /// </summary>
        internal const int ERROR_ACCESS_DENIED = 5;

        #region DLL Imports

        /// <summary>
        /// The FindResource overloads let integer IDs and string names be mixed for the name and
        /// type arguments; an int is passed as an integer resource ID in place of a string pointer.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern IntPtr FindResource(
            IntPtr hModule, IntPtr lpName, IntPtr lpType
            );

        [DllImport("kernel32.dll")]
        internal static extern IntPtr FindResource(
            IntPtr hModule, int lpName, int lpType
            );

        [DllImport("kernel32.dll")]
        internal static extern IntPtr FindResource(
            IntPtr hModule, int lpName, string lpType
            );

        [DllImport("kernel32.dll")]
        internal static extern IntPtr FindResource(
            IntPtr hModule, string lpName, int lpType
            );

        /// <summary>
        /// Only this overload sets SetLastError, so GetLastWin32Error is meaningful after a failed
        /// name-and-type lookup.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern IntPtr FindResource
        (IntPtr hModule, string lpName, string lpType);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern IntPtr LoadResource(
            IntPtr hModule, IntPtr hResInfo
            );

        [DllImport("kernel32.dll")]
        internal static extern IntPtr LockResource(
            IntPtr hResData
            );

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern uint SizeofResource(
            IntPtr hModule, IntPtr hResInfo
            );

        [DllImport("user32.dll")]
        internal static extern int LoadString(
            IntPtr hInstance,
            uint uID,
            StringBuilder lpBuffer,
            int nBufferMax
            );

        [DllImport("user32.dll")]
        internal static extern IntPtr LoadBitmap(
            IntPtr hInstance,
            string resourceName
            );

        [DllImport("user32.dll")]
        internal static extern IntPtr LoadBitmap(
            IntPtr hInstance,
            int resourceID
            );

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr BeginUpdateResource(
            string pFileName,
            bool bDeleteExistingResources);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool UpdateResource(IntPtr hUpdate,
            string lpType,
            string lpName, ushort wLanguage,
            byte[] lpData, uint cbData);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool UpdateResource(IntPtr hUpdate,
            string lpType,
            ushort lpName, ushort wLanguage,
            byte[] lpData, uint cbData);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool UpdateResource(IntPtr hUpdate,
            ushort lpType,
            ushort lpName, ushort wLanguage,
            byte[] lpData, uint cbData);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool EndUpdateResource(IntPtr hUpdate, bool fDiscard);

        #endregion DLL Imports

        /// <summary>
        /// A pointer-sized value whose bits above the low 16 are all zero is an integer resource ID
        /// rather than a string pointer: 3986 passes, a real string address above 0xFFFF does not.
        /// </summary>
        internal static bool IS_INTRESOURCE(IntPtr value)
        {
            return value.ToInt64() >> 16 == 0;
        }

        internal static uint GET_RESOURCE_ID(IntPtr value)
        {
            if (IS_INTRESOURCE(value))
                return (uint)value;

            throw new NotSupportedException("value is not an ID!");
        }
        /// <summary>
        /// IDs are formatted as decimal text, for example 3986 becomes "3986"; any other value is
        /// treated as a pointer to a null-terminated ANSI string.
        /// </summary>
        internal static string GET_RESOURCE_NAME(IntPtr value)
        {
            return IS_INTRESOURCE(value) ? value.ToString() : Marshal.PtrToStringAnsi(value);
        }

        #region Theme Template Resource Methods

        /// <summary>
        /// Reads exactly resSize bytes as ANSI text and parses them as XML, so the text does not
        /// need a terminator. It returns null when the resource is missing, empty or cannot be
        /// loaded, but malformed XML makes XElement.Parse throw.
        /// </summary>
        internal static XElement LoadThemeTemplate(SkinEditorSonarResourceDll resourceDll)
        {
            IntPtr resHandle = FindResource(resourceDll.Handle, ThemeTemplateResourceId, ThemeTemplateResourceType);
            if (resHandle != IntPtr.Zero)
            {
                uint resSize = SizeofResource(resourceDll.Handle, resHandle);
                if (resSize > 0)
                {
                    var ptr = LoadResource(resourceDll.Handle, resHandle);
                    if (ptr != IntPtr.Zero)
                        return XElement.Parse(Marshal.PtrToStringAnsi(ptr, (int)resSize));
                }
            }
            return null;
        }

        #endregion Theme Template Resource Methods

        /// <summary>
        /// Only an 8-byte resource is accepted; it is read as a Windows FILETIME (100-nanosecond
        /// ticks since 1601, UTC). Any other size, or a failed lookup or load, returns null.
        /// </summary>
        internal static DateTime? LoadDateTime(IntPtr dllHandle, string resType, string resName)
        {
            IntPtr resHandle = FindResource(dllHandle, resName, resType);
            if (resHandle == IntPtr.Zero)
                return null;

            uint resSize = SizeofResource(dllHandle, resHandle);
            if (resSize == 8)
            {
                IntPtr ptr = LoadResource(dllHandle, resHandle);
                if (ptr == IntPtr.Zero)
                    return null;

                byte[] data = new byte[resSize];
                Marshal.Copy(ptr, data, 0, (int)resSize);
                // BitConverter uses the machine's byte order, so the value is read little-endian
                // on x86 and x64.
                return DateTime.FromFileTimeUtc(BitConverter.ToInt64(data, 0));
            }

            return null;
        }

        #region Image Helper Methods

        /// <summary>
        /// The finally block releases the GDI bitmap handle once FromHbitmap has built the Image,
        /// and also when FromHbitmap throws.
        /// </summary>
        internal static Image LoadBmp(IntPtr moduleHandle, int resourceID)
        {
            IntPtr resHandle = IntPtr.Zero;

            try
            {
                resHandle = LoadBitmap(moduleHandle, resourceID);
                return resHandle == IntPtr.Zero ? null : Image.FromHbitmap(resHandle);
            }
            finally
            {
                if (resHandle != IntPtr.Zero)
                    DeleteObject(resHandle);
            }
        }

        /// <summary>
        /// Unlike LoadBmp, a missing PNG returns null but a found PNG with zero size throws.
        /// </summary>
        internal static Image LoadPng(IntPtr moduleHandle, int resourceID)
        {
            IntPtr resHandle = FindResource(moduleHandle, resourceID, "PNG");
            if (resHandle == IntPtr.Zero)
                return null;

            uint resSize = SizeofResource(moduleHandle, resHandle);
            if (resSize == 0)
                throw new Exception(string.Format("Unable to get size of PNG resource ({0}).", resourceID));

            IntPtr ptr = LoadResource(moduleHandle, resHandle);
            byte[] resData = new byte[resSize];
            Marshal.Copy(ptr, resData, 0, (int)resSize);
            // The bytes are copied out of the module before decoding, so the stream does not
            // point into memory owned by the module. The stream stays open, since GDI+ reads it
            // for as long as the image lives.
            return Image.FromStream(new MemoryStream(resData));
        }

        /// <summary>
        /// The XML element is resolved into an ID and type by ImageResourceInfo. BMP entries go
        /// through LoadBitmap; every other type is looked up by the enum member's name as the
        /// resource type string and decoded from its raw bytes.
        /// </summary>
        public static Image LoadResourceImageBytes(SkinEditorSonarResourceDll resourceDll, XElement element)
        {
            ResourceInfo resInfo = new ImageResourceInfo(resourceDll, element);

            var resHandle = IntPtr.Zero;
            uint resSize;
            byte[] bytes;

            if (resInfo.ResourceType == ResourceType.BMP)
            {
                try
                {
                    resHandle = LoadBitmap(resourceDll.Handle, resInfo.ResourceID);
                    if (resHandle == IntPtr.Zero)
                    {
                        Trace.WriteLine(string.Format("Unable to load BMP resource ID {0}.", resInfo.ResourceID));
                        return null;
                    }
                    return Image.FromHbitmap(resHandle);
                }
                catch (Exception ex)
                {
                    // Any failure while building the bitmap is rethrown with the resource ID
                    // attached, and the original exception is kept as the inner exception.
                    throw new Exception(
                        string.Format("LoadResourceImageBytes() failed to load bitmap ID {0}.", resInfo.ResourceID), ex);
                }
                finally
                {
                    // Runs on success, on failure and after the null return, so the bitmap handle
                    // is released on every path.
                    DeleteObject(resHandle);
                }
            }
            else
            {
                resHandle = FindResource(resourceDll.Handle, resInfo.ResourceID, resInfo.ResourceType.ToString());
                if (resHandle == IntPtr.Zero)
                    return null;

                resSize = SizeofResource(resourceDll.Handle, resHandle);
                var ptr = LoadResource(resourceDll.Handle, resHandle);

                bytes = new byte[resSize];
                Marshal.Copy(ptr, bytes, 0, (int) resSize);
                // The stream stays open, since GDI+ reads it for as long as the image lives.
                return Image.FromStream(new MemoryStream(bytes));
            }
        }

        /// <summary>
        /// Looks the ID up under RT_BITMAP (type 2) and returns a managed copy of the raw resource
        /// bytes.
        /// </summary>
        public static byte[] LoadResourceImageBytes(SkinEditorSonarResourceDll resourceDll, int resourceId)
        {
            var resHandle = FindResource(resourceDll.Handle, resourceId, 2);
            var resSize = SizeofResource(resourceDll.Handle, resHandle);
            var loaded = LoadResource(resourceDll.Handle, resHandle);

            var data = new byte[resSize];
            Marshal.Copy(loaded, data, 0, (int)resSize);
            using (var stream = new MemoryStream(data))
            {
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Returns the pointer from LoadResource directly, without copying, so the caller reads the
        /// module's memory and must not use it after the module is unloaded.
        /// </summary>
        public static IntPtr LoadResource(SkinEditorSonarResourceDll resourceDll, int resourceId)
        {
            var resHandle = FindResource(resourceDll.Handle, resourceId, 2);
            return LoadResource(resourceDll.Handle, resHandle);
        }

        /// <summary>
        /// Parses the ResourceType attribute and reads the colour using only the ResourceID
        /// attribute. A missing attribute, a name that is not a ResourceType member, or an ID
        /// outside 0..65535 throws.
        /// </summary>
        internal static Color LoadColor(SkinEditorSonarResourceDll resourceDll, XElement element)
        {
            ResourceType resourceType = (ResourceType) Enum.Parse(typeof (ResourceType), element.Attribute("ResourceType").Value);
            ushort resourceId = ushort.Parse(element.Attribute("ResourceID").Value);

            return LoadColor(resourceDll.Handle, resourceId);
        }

        /// <summary>
        /// Byte order in the COLOR resource is R, G, B, A: bytes 10, 20, 30, 255 give A=255, R=10,
        /// G=20, B=30. Color.Empty means the resource was not found.
        /// </summary>
        internal static Color LoadColor(IntPtr hModule, ushort resourceId)
        {
            IntPtr resHandle = FindResource(hModule, resourceId, "COLOR");
            if (resHandle != IntPtr.Zero)
            {
                uint resSize = SizeofResource(hModule, resHandle);

                IntPtr resPtr = LoadResource(hModule, resHandle);
                byte[] resData = new byte[resSize];
                Marshal.Copy(resPtr, resData, 0, (int) resSize);
                return Color.FromArgb(resData[3], resData[0], resData[1], resData[2]);
            }

            return Color.Empty;
        }

        /// <summary>
        /// Dispatches on the resource type; only BMP and PNG are supported, and any other type
        /// throws.
        /// </summary>
        internal static Image LoadImage(IntPtr handle, ResourceType resourceType, int resourceID)
        {
            switch (resourceType)
            {
                case ResourceType.BMP:
                    return LoadBmp(handle, resourceID);
                case ResourceType.PNG:
                    return LoadPng(handle, resourceID);
                default:
                    throw new InvalidOperationException(string.Format("Invalid image resource type ({0}).", resourceType));
            }
        }
        /// <summary>
        /// Looks the resource up by string name or by numeric ID, then shares the read logic below.
        /// </summary>
        internal static string LoadCustom(SkinEditorSonarResourceDll resDll, string resType, string resName)
        {
            return LoadCustom(resDll.Handle, FindResource(resDll.Handle, resName, resType));
        }
        internal static string LoadCustom(SkinEditorSonarResourceDll resDll, string resType, ushort resId)
        {
            return LoadCustom(resDll.Handle, FindResource(resDll.Handle, resId, resType));
        }
        /// <summary>
        /// The whole resource is read as ANSI text of resSize bytes. A failed load or a zero size
        /// gives null.
        /// </summary>
        internal static string LoadCustom(IntPtr dllHandle, IntPtr resHandle)
        {
            uint resSize = SizeofResource(dllHandle, resHandle);
            IntPtr ptr = LoadResource(dllHandle, resHandle);

            if (ptr == IntPtr.Zero || resSize == 0)
                return null;

            return Marshal.PtrToStringAnsi(ptr, (int) resSize);
        }

        #endregion Image Helper Methods

        #region Resource Writer Methods

        /// <summary>
        /// All WriteCustom overloads write with language 0 (neutral). A failed write throws with
        /// the Win32 error code, which is available because UpdateResource is declared with
        /// SetLastError.
        /// </summary>
        public static void WriteCustom(IntPtr hUpdate, string typeName, ushort resourceId, byte[] data)
        {
            if (!UpdateResource(
                hUpdate,
                typeName,
                resourceId,
                0,
                data,
                (uint)data.Length))
                throw new Exception(
                    string.Format("UpdateResource() call failed (resource type = {0}, resource ID = {1}, error code = {2}).",
                        typeName, resourceId, Marshal.GetLastWin32Error()));
        }

        public static void WriteCustom(IntPtr hUpdate, string typeName, string resourceId, byte[] data)
        {
            if (!UpdateResource(
                hUpdate,
                typeName,
                resourceId,
                0,
                data,
                (uint)data.Length))
                throw new Exception(
                    string.Format("UpdateResource() call failed (resource type = {0}, resource ID = {1}, error code = {2}).",
                        typeName, resourceId, Marshal.GetLastWin32Error()));
        }

        /// <summary>
        /// The string is stored as ASCII with no terminator. Encoding.ASCII replaces any character
        /// above 127 with '?'.
        /// </summary>
        public static void WriteCustom(IntPtr hUpdate, string typeName, ushort resourceId, string str)
        {
            var data = Encoding.ASCII.GetBytes(str);

            if (!UpdateResource(
                hUpdate,
                typeName,
                resourceId,
                0,
                data,
                (uint)data.Length))
                throw new Exception(
                    string.Format("UpdateResource() call failed (resource type = {0}, resource ID = {1}, error code = {2}).",
                        typeName, resourceId, Marshal.GetLastWin32Error()));
        }

        public static void WriteCustom(IntPtr hUpdate, string typeName, string resourceId, string str)
        {
            var data = Encoding.ASCII.GetBytes(str);

            if (!UpdateResource(
                hUpdate,
                typeName,
                resourceId,
                0,
                data,
                (uint)data.Length))
                throw new Exception(
                    string.Format("UpdateResource() call failed (resource type = {0}, resource ID = {1}, error code = {2}).",
                        typeName, resourceId, Marshal.GetLastWin32Error()));
        }

        #endregion Resource Writer Methods
    }
}
