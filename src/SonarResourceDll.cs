/*
 * Wraps a resource DLL file: the base type only keeps its file name, while the derived type loads
 * the file through LoadLibraryEx as a data file, keeps the module handle for reading resources and
 * frees it in Dispose. A failed load throws a Win32Exception, so a constructed object holds a
 * non-zero handle until it is disposed. GetVersion reads the version by file path and does not use
 * the handle.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SonarThemeEditor
{
    /// <summary>
    /// A resource DLL on disk, named by its file.
    /// </summary>
    public class SonarResourceDll
    {
        public SonarResourceDll(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }
    }

    /// <summary>
    /// A resource DLL loaded as a data file, so that its resources can be read through Handle.
    /// </summary>
    public class SkinEditorSonarResourceDll : SonarResourceDll, IDisposable
    {
        private const uint LOAD_LIBRARY_AS_DATAFILE = 0x00000002;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, uint dwFlags);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);

        public SkinEditorSonarResourceDll(string fileName)
            : base(fileName)
        {
            Handle = LoadLibraryEx(fileName, IntPtr.Zero, LOAD_LIBRARY_AS_DATAFILE);
            if (Handle == IntPtr.Zero)
            {
                // GetLastWin32Error returns the load's error code because the import sets
                // SetLastError.
                throw new Win32Exception(Marshal.GetLastWin32Error(), string.Format("Unable to load '{0}'.", fileName));
            }
        }

        public IntPtr Handle { get; private set; }

        public Version GetVersion()
        {
            var info = FileVersionInfo.GetVersionInfo(FileName);
            return new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
        }

        public void Dispose()
        {
            if (Handle != IntPtr.Zero)
            {
                FreeLibrary(Handle);
                // Zeroing the handle makes a second Dispose do nothing.
                Handle = IntPtr.Zero;
            }
        }
    }
}
