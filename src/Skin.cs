using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using SonarThemeEditor.Exceptions;
using SonarThemeEditor.Win32.Resources;
using SonarThemeEditor.Properties;

namespace SonarThemeEditor
{
    /// <summary>
    /// A theme: its metadata, preview image and the themed items built from the stock resource
    /// library. Changes raise Changed and set IsDirty.
    /// </summary>
    [Serializable()]
    public class Skin
    {
        #region Constants

        private static readonly UInt16 IDS_THEME_NAME = 19861;
        private static readonly UInt16 IDS_THEME_DESC = 19867;
        private static readonly UInt16 IDS_THEME_AUTHOR = 19868;
        private static readonly UInt16 IDB_THEME_IMAGE1 = 3984;
        /// <summary>
        /// Win32 predefined resource type number for bitmaps.
        /// </summary>
        private const ushort RT_BITMAP = 2;

        #endregion // Constants

        #region Resource Enumeration

        [DllImport("kernel32.dll", EntryPoint = "EnumResourceNames")]
        private static extern bool EnumResourceNames(IntPtr hModule, string lpszType, EnumResNameProcDelegate lpEnumFunc, IntPtr lParam);

        [DllImport("kernel32.dll")]
        private static extern bool EnumResourceNames(IntPtr hModule, int dwID, EnumResNameProcDelegate lpEnumFunc, IntPtr lParam);

        /// <summary>
        /// Returning true from the callback continues the enumeration; returning false stops it.
        /// </summary>
        private delegate bool EnumResNameProcDelegate(IntPtr hModule, IntPtr lpszType, IntPtr lpszName, IntPtr lParam);

        /// <summary>
        /// Property DateTime for holding when the skin was created
        /// </summary>
        public DateTime? Created { get; set; }

        /// <summary>
        /// Property DateTime for holding the last time the skin was modified
        /// </summary>
        public DateTime? Modified { get; set; }

        #endregion // Resource Enumeration

        #region Properties

        private string m_Name;

        /// <summary>
        /// Title of the theme used in FaultReporter and pulldowns
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set
            {
                // Whitespace-only input is stored as null, and an unchanged value raises no
                // Changed event.
                string val = value.TrimToNull();
                if (val == m_Name)
                {
                    return;
                }
                m_Name = val;
                SetDirty(true);
                OnChanged();
            }
        }


        private string m_Description;

        public string Description
        {
            get { return m_Description; }
            set
            {
                string val = value.TrimToNull();
                if (val == m_Description)
                {
                    return;
                }
                m_Description = val;
                SetDirty(true);
                OnChanged();
            }
        }


        private string m_Author;

        public string Author
        {
            get { return m_Author; }
            set
            {
                string val = value.TrimToNull();
                if (val == m_Author)
                {
                    return;
                }
                m_Author = val;
                SetDirty(true);
                OnChanged();
            }
        }


        private System.Drawing.Image m_Image;

        [XmlIgnore()]
        public System.Drawing.Image Image
        {
            get { return m_Image; }
            set
            {
                if (value == m_Image)
                {
                    return;
                }
                m_Image = value;
                SetDirty(true);
                OnChanged();
            }
        }


        private string m_FileName;

        [XmlIgnore()]
        public string FileName
        {
            get { return m_FileName; }
            // Setting a file name also renames the theme after the file, e.g. "C:\Themes\Dark.dll"
            // gives Name "Dark"; an empty stem gives the untitled text.
            protected set
            {
                if (value == m_FileName)
                {
                    return;
                }
                string name = Path.GetFileNameWithoutExtension(value);
                if (string.IsNullOrWhiteSpace(name))
                {
                    name = Resources.UntitledText;
                }
                Name = name;
                m_FileName = value;
            }
        }


        private Version m_SonarResourceDllVersion;

        public Version SonarResourceDllVersion
        {
            get { return m_SonarResourceDllVersion; }
        }

        #endregion // Properties

        #region Public Properties

        /// <summary>
        ///     Determines whether the skin doesn't contain any changes to system
        ///     resources from the stock theme.
        /// </summary>
        /// <remarks>
        ///     This doesn't mean the skin isn't 'dirty', since it can have never
        ///     been saved.
        /// </remarks>
        public bool IsEmpty
        {
            // True when no item differs from the stock resource; an unsaved theme can still be
            // empty.
            get { return (Items.Any(i => i.IsThemed) == false); }
        }

        [XmlIgnore()]
        public bool IsDirty { get; private set; }

        #endregion // Public Properties

        #region Items

        [XmlIgnore()]
        public ThemeItemCollection Items { get; private set; }

        #endregion // Items

        #region Construction

        /// <summary>
        /// Constructs a new skin object.
        /// </summary>
        private Skin()
        {
            this.m_Name = Resources.UntitledText;
            // Event handlers are attached only in Load, after the items are filled, so building
            // the collection does not mark the theme dirty.
            this.Items = new ThemeItemCollection();
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SetDirty(true);
            OnChanged();
        }

        private void Items_SkinItemChanged(object sender, SkinItemChangedEventArgs e)
        {
            SetDirty(true);
            OnChanged();
        }

        #endregion // Construction

        #region Load

        public static async Task<Skin> LoadAsync(string fileName, SkinEditorSonarResourceDll dll, bool createNewTheme)
        {
            // Runs the load on a worker thread; the caller resumes on its own context.
            return await Task.Run(() => Load(fileName, dll, createNewTheme));
        }

        public static Skin Load(string fileName, SkinEditorSonarResourceDll dll, bool createNewTheme)
        {
            //  This method is designed to produce theme file with the bare minimum amount of info required to easily 
            //  be distinguished as a theme file (.fth) and contain a reference to the basline resources from
            //  which it was derived.  As such, this page assumes that the only changes to the resource section are
            //  going to be coming from SetSelectedTheme and others in SkinEditor and as such, the theme file will only
            //  contain references to changed resource, along wtih the date created fields and whether the file is a user theme
            //  or factory theme.  (It preserves that information when reopening a factory theme so that it can be updated.)
            //  Given this design, the DLL header isn't copied, as would be typical, when the file is saved and it quickly becomes
            //  unusable.  Thus, the resource DLL being captured as an assument is captured as the base resource file to be applied
            //  when the theme file is opened.  While this seems limiting, it's actually fairly flexible if we assume that only
            //  resources are only ever modified from the baseline resources.  The theme file doesn't need to contain any project
            //  history because it is inherently part of the resource DLL itself.
            //
            //  Be aware of this design before attempting to expand the functionality to include additional details in the theme file 
            //  because the design assumptions exist in other places.

            var skin = new Skin();
            // The template version is kept so Apply can write it as TEMPLATE_VERSION.
            skin.m_SonarResourceDllVersion = dll.GetVersion();

            //  The theme is being loaded for the first time, (the fileName will be null or empty on the first pass.)
            //  Populate this object based on the information already gathered, namely the skin template dll.

            if (string.IsNullOrWhiteSpace(fileName) || (File.Exists(fileName) == false))
            {

                // A missing or nonexistent file gives a new theme holding only stock values.
                skin.Items.Load(dll, null);
            }
            else
            {
                using (var themeDll = new SkinEditorSonarResourceDll(fileName))
                {
                    //  Determine whether this is a factory theme file.  Checking for a specific value in the "THEME", "TYPE" section.
                    bool isFactoryTheme = ResourceHelper.LoadCustom(themeDll, "THEME", "TYPE") == "fth";
                    // A factory theme always loads as a new theme, so its file name and metadata
                    // are not taken over.
                    if (isFactoryTheme)
                    {
                        //  If the theme is a factory theme, it will be converted to a regular theme when loaded into the belt.
                        //  It will be valid for comparison for updates as faed as the base sonar file, but the factory theme chain ends
                        //  at this point.
                        createNewTheme = true;
                    }
                    if (createNewTheme == false)
                    {
                        //  Create the skin metadata from the theme dll file.
                        //  The theme will be considered a factory theme or changes to previous factory themes if the theme
                        //  is marked factory and createNewTheme hasn't been called.
                        skin.IsFactory = isFactoryTheme;
                        // Also sets Name from the file name; the stored theme name in the string
                        // table is not read back here.
                        skin.FileName = fileName;


                        #region Resource Section Generation 
                        //  Assuming the theme file remains minified, the only section here is "THEME"
                        //  This section is linked to the baseline resource dll and is inserted last to ensure the integrity of
                        //  the relationship. It doesn't have to be last, but it seemed to work better.

                        skin.Created = ResourceHelper.LoadDateTime(themeDll.Handle, "THEME", "CREATED");
                        skin.Modified = ResourceHelper.LoadDateTime(themeDll.Handle, "THEME", "MODIFIED");
                        // The same buffer is reused for each string; LoadString overwrites its
                        // contents.
                        var strBuilder = new StringBuilder(255);
                        ResourceHelper.LoadString(themeDll.Handle, IDS_THEME_DESC, strBuilder, 255);
                        skin.Description = strBuilder.ToString();

                        ResourceHelper.LoadString(themeDll.Handle, IDS_THEME_AUTHOR, strBuilder, 255);
                        skin.Author = strBuilder.ToString();

                        skin.Image = ResourceHelper.LoadImage(themeDll.Handle, ResourceType.PNG, IDB_THEME_IMAGE1);
                        // The property setters above each marked the theme dirty, so the flag is
                        // cleared after loading.
                        skin.IsDirty = false;
                        #endregion


                    }

                    //  This function populates the skin item collection based on the information in the theme and template dlls.
                    skin.Items.Load(dll, themeDll);
                }
            }
            //  Creates a call back on changes to the collection and the skin items
            skin.Items.CollectionChanged += skin.Items_CollectionChanged;
            // Subscribed only now, so the item loads above raise no change events on this skin.
            skin.Items.ItemChanged += skin.Items_SkinItemChanged;
            //  Returns the new skin
            return skin;
        }

        #endregion // Load

        #region Save

        /// <summary>
        /// Writes into FileName. An unchanged theme or a blank name throws; a new file is first
        /// copied from BlankTheme.dll next to the executable.
        /// </summary>
        public void Save()
        {
            if (IsDirty == false)
            {
                throw new Exception("Unable to save theme because it contains no changes.");
            }
            if (string.IsNullOrWhiteSpace(this.FileName))
            {
                throw new Exception("Unable to save theme because it has a blank or invalid file name.");
            }
            if (File.Exists(this.FileName) == false)
            {
                //  Create a blank theme from the template in the application's startup path.
                File.Copy(Path.Combine(Application.StartupPath, "BlankTheme.dll"), this.FileName);
            }
            var skinDll = new SonarResourceDll(this.FileName);
            Apply(skinDll);
            // Reached only if Apply did not throw, so a failed write leaves the theme dirty.
            IsDirty = false;
        }

        /// <summary>
        /// Save changes to the specified file.
        /// </summary>
        /// <param name="fileName"></param>
        public void SaveAs(string fileName)
        {
            // Saving to the same file is skipped when nothing changed. A new file name forces a
            // save even when clean, and also renames the theme.
            if (fileName == this.FileName)
            {
                if (this.IsDirty == false)
                {
                    return;
                }
            }
            else
            {
                this.FileName = fileName;
                this.IsDirty = true;
            }
            Save();
        }

        /// <summary>
        /// Apply the theme to the target sonar resource file.
        /// </summary>
        /// <param name="sonarResourceDll">Sonar resource file.</param>
        internal void Apply(SonarResourceDll sonarResourceDll)
        {
            var hUpdateRes = IntPtr.Zero;
            try
            {
                // The second argument true deletes all existing resources in the file. Every
                // section, string and item must therefore be rewritten on each save.
                hUpdateRes = ResourceHelper.BeginUpdateResource(sonarResourceDll.FileName, true);
                if (hUpdateRes == IntPtr.Zero)
                {
                    throw new Exception(String.Format("BeginUpdateResource() call failed (error code {0}).", Marshal.GetLastWin32Error()));
                }

                //  Create the theme metadata segment of the theme dll.
                //  This will be used in the update on this theme and to identify the file when opening with a dialog.

                if (IsFactory)
                {
                    ResourceHelper.WriteCustom(hUpdateRes, "THEME", "TYPE", Settings.Default.FactoryExtension);
                }
                else
                {
                    ResourceHelper.WriteCustom(hUpdateRes, "THEME", "TYPE", Settings.Default.UserExtension);
                }
                ResourceHelper.WriteCustom(hUpdateRes, "THEME", "EDITOR_VERSION", Application.ProductVersion);
                ResourceHelper.WriteCustom(hUpdateRes, "THEME", "TEMPLATE_VERSION", m_SonarResourceDllVersion.ToString());
                //  Record the last modified and created dates in the "THEME" section.
                if (!Created.HasValue)
                {
                    // The first save sets Created; later saves update Modified only.
                    Created = DateTime.Now;
                }
                else
                {
                    Modified = DateTime.Now;
                }
                // Dates are stored as 8-byte UTC FILETIME values, read back through LoadDateTime.
                ResourceHelper.WriteCustom(hUpdateRes, "THEME", "CREATED", BitConverter.GetBytes(Created.Value.ToFileTimeUtc()));
                if (Modified.HasValue)
                {
                    ResourceHelper.WriteCustom(hUpdateRes, "THEME", "MODIFIED", BitConverter.GetBytes(Modified.Value.ToFileTimeUtc()));
                }

                //  Create the string table segment for the description, name, and file name

                //  Add user strings.

                var strTableWriter = new StringTableWriter(hUpdateRes);
                strTableWriter.Add(IDS_THEME_NAME, this.Name);
                strTableWriter.Add(IDS_THEME_DESC, this.Description);
                strTableWriter.Add(IDS_THEME_AUTHOR, this.Author);
                // The string table is written as a whole once all three entries are added.
                strTableWriter.Write();


                //  Add preview image.

                if (Image != null)
                {
                    //  Sizes
                    //  2993: 53x80
                    //  2994: 38x59
                    //  2995: 24x38
                    //  3983: 84x111
                    //  3984: 64x90

                    var imageBytes = ImageHelper.GetBytes(this.Image, ImageFormat.Png);
                    // The preview always goes to resource 3984; the other sizes listed above are
                    // not written.
                    if (ResourceHelper.UpdateResource(hUpdateRes, "PNG", IDB_THEME_IMAGE1, 0, imageBytes, (uint)imageBytes.Length) == false)
                    {
                        throw new Exception(String.Format("UpdateResource() call failed (resource type = PNG, resource ID = IDB_THEME_IMAGE1, error code = {0}).", Marshal.GetLastWin32Error()));
                    }
                }

                //  Add the modified resources here.

                foreach (var themeItem in this.Items.Where(i => i.IsThemed))
                {
                    // Themed items with Apply set to false are left out of the saved file.
                    if (themeItem.Apply == false)
                    {
                        continue;
                    }
                    switch (themeItem.ResourceType)
                    {
                        case ResourceType.PNG:
                            var imageBytes = ImageHelper.GetBytes(ThemeItem.Cast<ImageThemeItem>(themeItem).Resource, ImageFormat.Png);
                            if (ResourceHelper.UpdateResource(hUpdateRes, "PNG", (ushort)themeItem.ResourceID, 0, imageBytes, (uint)imageBytes.Length) == false)
                            {
                                throw new Exception(String.Format("UpdateResource() call failed (resource type = PNG, resource ID = {0}, error code = {1}).", themeItem.ResourceID, Marshal.GetLastWin32Error()));
                            }
                            break;

                        case ResourceType.BMP:
                            // Saved as BMP without its file header, to match the RT_BITMAP layout.
                            var bitmapBytes = ImageHelper.GetBytes(ThemeItem.Cast<ImageThemeItem>(themeItem).Resource, ImageFormat.Bmp);
                            if (ResourceHelper.UpdateResource(hUpdateRes, RT_BITMAP, (ushort)themeItem.ResourceID, 0, bitmapBytes, (uint)bitmapBytes.Length) == false)
                            {
                                throw new Exception(String.Format("UpdateResource() call failed (resource type = RT_BITMAP, resource ID = {0}, error code = {1}).", themeItem.ResourceID, Marshal.GetLastWin32Error()));
                            }
                            break;

                        case ResourceType.COLOR:
                            var colorItem = ThemeItem.Cast<ColorThemeItem>(themeItem);
                            // Colours are four bytes in R, G, B, A order, the same as ToRGBABytes.
                            ResourceHelper.WriteCustom(hUpdateRes, "COLOR", (ushort)themeItem.ResourceID, new byte[] { colorItem.Resource.R, colorItem.Resource.G, colorItem.Resource.B, colorItem.Resource.A });
                            break;

                        default:
                            throw new Exception(String.Format("Invalid resource type '{0}' (resource ID = {1}).", themeItem.ResourceType.ToString(), themeItem.ResourceID));
                    }
                }
                if (ResourceHelper.EndUpdateResource(hUpdateRes, false))
                {
                    // Clearing the handle stops the finally block from ending the update a second
                    // time.
                    hUpdateRes = IntPtr.Zero;
                }
                else
                {
                    int lastError = Marshal.GetLastWin32Error();
                    string errorMessage = String.Format("EndUpdateResource() call failed (error code {0}).", lastError);
                    // Access denied gets its own exception type so callers can tell a permission
                    // problem from other failures.
                    if (lastError == ResourceHelper.ERROR_ACCESS_DENIED)
                    {
                        throw new UnauthorizedAccessException(errorMessage);
                    }
                    else
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
            finally
            {
                // A handle that is still set here means a step failed; true discards every pending
                // write, so the file is left as it was.
                if (hUpdateRes != IntPtr.Zero)
                {
                    // Discard changes on error.
                    ResourceHelper.EndUpdateResource(hUpdateRes, true);
                }
            }
        }

        public void SetDirty(bool isDirty = true)
        {
            this.IsDirty = isDirty;
        }

        #endregion // Save

        #region Import

        /// <summary>
        /// Batches all imported item changes into a single Reset notification on EndUpdate.
        /// </summary>
        internal async Task ImportAsync(string fileName, SkinEditorSonarResourceDll dll)
        {
            BeginUpdate();
            try
            {
                await Task.Run(() => Import(fileName, dll));
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Imports resources from a Sonar resource DLL.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="originalDll">Provides the original stock Sonar resource DLL.</param>
        private void Import(string fileName, SkinEditorSonarResourceDll originalDll)
        {
            using (var skinDll = new SkinEditorSonarResourceDll(fileName))
            {
                Import(skinDll, originalDll);
            }
        }


        /// <summary>
        /// Imports resources from a Sonar resource DLL.
        /// </summary>
        /// <param name="importDll">Provides information about the imported skin DLL.</param>
        /// <param name="originalDll">Provides the original stock Sonar resource DLL.</param>
        private void Import(SkinEditorSonarResourceDll importDll, SkinEditorSonarResourceDll originalDll)
        {
            // The handle lets the native callback get the stock DLL object back from lParam; it
            // must be freed after enumeration.
            var callBackHandle = GCHandle.Alloc(originalDll, GCHandleType.Normal);
            try
            {
                var callbackPointer = GCHandle.ToIntPtr(callBackHandle);
                // RT_BITMAP is passed as a number. "PNG" and "COLOR" are custom type names.
                EnumResourceNames(importDll.Handle, RT_BITMAP, EnumResourceNamesCallback, callbackPointer);
                EnumResourceNames(importDll.Handle, "PNG", EnumResourceNamesCallback, callbackPointer);
                EnumResourceNames(importDll.Handle, "COLOR", EnumResourceNamesCallback, callbackPointer);
            }
            finally
            {
                callBackHandle.Free();
            }
        }

        #endregion // Import

        //  Used to toggle if the update to the list is atomic or individual.

        public void BeginUpdate()
        {
            this.Items.BeginUpdate();
        }

        public void EndUpdate()
        {
            this.Items.EndUpdate();
        }

        /// <summary>
        /// Callback used when importing resources from Sonar resource DLLs.
        /// </summary>
        /// <param name="hModule"></param>
        /// <param name="lpszType"></param>
        /// <param name="lpszName"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        private bool EnumResourceNamesCallback(IntPtr hModule, IntPtr lpszType, IntPtr lpszName, IntPtr lParam)
        {
            // Runs for each resource of the imported DLL. Only resources that match an existing
            // item by type and ID are taken over; everything else is skipped.
            var rcType = ResourceHelper.GET_RESOURCE_NAME(lpszType);
            var resourceID = (ushort)ResourceHelper.GET_RESOURCE_ID(lpszName);
            var resourceType = ResourceType.None;
            if ((Enum.TryParse(rcType, out resourceType) == false) || (resourceType == ResourceType.None))
            {
                // An unrecognised resource type aborts the import.
                throw new UnknownResourceTypeException(resourceType, resourceID);
            }

            var existingItem = Items.SingleOrDefault(i => (i.ResourceType == resourceType) && (i.ResourceID == resourceID));
            if (existingItem == null)
            {
                return true;
            }
            if (resourceType == ResourceType.COLOR)
            {
                var colorThemeItem = ThemeItem.Cast<ColorThemeItem>(existingItem);
                var color = ResourceHelper.LoadColor(hModule, resourceID);
                if (color != colorThemeItem.Resource)
                {
                    colorThemeItem.Resource = color;
                }
            }
            else
            {
                var imageThemeItem = ThemeItem.Cast<ImageThemeItem>(existingItem);
                var currentImage = imageThemeItem.Resource;
                var importedImage = ResourceHelper.LoadImage(hModule, resourceType, resourceID);
                if (importedImage == null)
                {
                    return true;
                }
                // Images whose size differs from the stock image are skipped rather than imported.
                if ((importedImage.Width != currentImage.Width) || (importedImage.Height != currentImage.Height))
                {
                    return true;
                }
                // Assigns only when the pixels differ, so identical images do not mark the theme
                // changed.
                if (ImageHelper.CompareBitmaps((Bitmap)importedImage, (Bitmap)currentImage) == false)
                {
                    imageThemeItem.Resource = importedImage;
                }
            }
            return true;
        }

        #region Export

        /// <summary>
        /// Writes the .sthx XML, the preview PNG and the themed resources into an existing folder;
        /// nothing happens if the folder does not exist.
        /// </summary>
        internal void Export(string path, bool createCategoryFolders)
        {
            if (Directory.Exists(path) == false)
            {
                return;
            }
            //  Save skin (.sthx) file
            string fileName = (this.Name ?? string.Empty).RemoveInvalidFilePathChars();
            // Falls back to the file stem and then the untitled text when there is no usable name.
            if (string.IsNullOrWhiteSpace(this.Name))
            {
                fileName = Path.GetFileNameWithoutExtension(this.FileName);
            }
            if (string.IsNullOrWhiteSpace(fileName))
            {
                fileName = Resources.UntitledText;
            }
            fileName += ".sthx";
            fileName = Path.Combine(path, fileName);
            using (var fs = new FileStream(fileName, FileMode.Create))
            {
                var serializer = new XmlSerializer(typeof(Skin));
                serializer.Serialize(fs, this);
            }
            if (this.Image != null)
            {
                //  Save skin preview (PNG) image
                this.Image.Save(Path.Combine(path, "ThemePreview.png"), ImageFormat.Png);
            }

            //  Save resources.
            path = Path.Combine(path, "Resources");
            // Only themed items are exported; stock resources are not written.
            Directory.CreateDirectory(path);
            foreach (var item in Items.Where(i => i.IsThemed))
            {
                item.Export(true, Path.Combine(path, item.GetFileName()));
            }
        }

        #endregion // Export

        #region Event Handling

        /// <summary>
        /// Raised when the 'Changed' event has been raised.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Raises the 'Changed' event.
        /// </summary>
        protected void OnChanged()
        {
            // The handler list is read and invoked on the same thread as the setter that changed
            // the value.
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }

        #endregion // Event Handling

        #region allows factory themes
        private bool m_isFactory = false;
        public bool IsFactory
        {
            get
            {
                return m_isFactory;
            }
            set
            {
                m_isFactory = value;
            }
        }

        #endregion // allows factory themes
    }
}
