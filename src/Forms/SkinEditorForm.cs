/*
 * Main editor window. On load it asks for a host program folder until one verifies, opens that
 * folder's stock resource library and the category template read from it, then loads the theme
 * named on the command line or a new one. The template drives a virtual tree of theme, categories
 * and items. The focused tree node sets m_FocusedCategory, which together with the filter check
 * items and m_FindColor decides which rows the item grid shows. Each theme Changed event refreshes
 * the title, grid, tree and previews. Items are edited through a colour dialog, the clipboard,
 * image files, or a temporary PNG opened in another program and read back when the form is
 * activated again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using SonarThemeEditor.Controls;
using SonarThemeEditor.Controls.Preferences;
using SonarThemeEditor.Properties;
using SonarThemeEditor.Win32.Resources;

namespace SonarThemeEditor.Forms
{
    public partial class SkinEditorForm
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarButtonItem addImageBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup appearanceRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
        private DevExpress.XtraBars.BarButtonItem applySkinAndOpenSonarBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem applySkinBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem applySkinPopupMenuBarButtonItem;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colApply;
        private DevExpress.XtraGrid.Columns.GridColumn colApply1;
        private DevExpress.XtraGrid.Columns.GridColumn colCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colCategory1;
        private DevExpress.XtraGrid.Columns.GridColumn colCategoryName;
        private DevExpress.XtraGrid.Columns.GridColumn colCategoryName1;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colName1;
        private DevExpress.XtraGrid.Columns.GridColumn colResourceID;
        private DevExpress.XtraGrid.Columns.GridColumn colResourceID1;
        private DevExpress.XtraGrid.Columns.GridColumn colResourceName;
        private DevExpress.XtraGrid.Columns.GridColumn colResourceName1;
        private DevExpress.XtraGrid.Columns.GridColumn colResourceType;
        private DevExpress.XtraGrid.Columns.GridColumn colResourceType1;
        private DevExpress.XtraBars.BarButtonItem copyImageBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem darkAppearanceBarButtonItem;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController;
        private DevExpress.XtraBars.RibbonGalleryBarItem devExpressSkinGalleryBarItem;
        private DevExpress.XtraBars.BarButtonItem editImageBarButtonItem;
        private DevExpress.XtraEditors.SimpleButton exitButton;
        private DevExpress.XtraBars.BarButtonItem exportImageBarButtonItem;
        private DevExpress.XtraBars.PopupMenu exportImagePopupMenu;
        private DevExpress.XtraBars.BarButtonItem exportOriginalImageBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem exportSkinBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem exportSkinnedImageBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem exportTemplateBarButtonItem;
        private DevExpress.XtraBars.BarStaticItem filterAppliedbarStaticItem;
        private DevExpress.XtraBars.BarCheckItem filterColorsBarCheckItem;
        private DevExpress.XtraBars.BarCheckItem filterImagesBarCheckItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup filterRibbonPageGroup;
        private DevExpress.XtraBars.BarCheckItem filterThemedBarCheckItem;
        private DevExpress.XtraBars.BarCheckItem filterToggleBarCheckItem;
        private DevExpress.XtraBars.BarCheckItem filterUnthemedBarCheckItem;
        private DevExpress.XtraBars.BarButtonItem findColorBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem helpBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup helpRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPage homeRibbonPage;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private SonarThemeEditor.Controls.ImagePropertiesControl imagePropertiesControl1;
        private DevExpress.XtraEditors.GroupControl imagePropertiesGroupControl;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup imageRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem importImageBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem importSkinBarButtonItem;
        private DevExpress.XtraBars.PopupMenu itemPopupMenu;
        private System.Windows.Forms.BindingSource itemsBindingSource;
        private DevExpress.XtraGrid.GridControl itemsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView itemsGridView;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView itemsWinExplorerView;
        private DevExpress.XtraBars.BarButtonItem lightAppearanceBarButtonItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn nameColumn;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItem2;
        private DevExpress.XtraNavBar.NavBarItem navBarItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItem4;
        private DevExpress.XtraBars.BarButtonItem newSkinBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem openSkinBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem openSonarBarButtonItem;
        private DevExpress.XtraEditors.PictureEdit originalImagePictureEdit;
        private DevExpress.XtraEditors.GroupControl originalResourcePreviewGroupControl;
        private DevExpress.XtraBars.BarButtonItem pastImageBarButtonItem;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem preferencesBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem removeImageBarButtonItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repositoryItemZoomTrackBar1;
        private DevExpress.XtraBars.BarButtonItem restoreBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem revertBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.BarButtonItem saveSkinAsBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem saveSkinBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem setupWizardBarButtonItem;
        private DevExpress.XtraNavBar.NavBarGroup skinExplorerNavBarGroup;
        private DevExpress.XtraEditors.PictureEdit skinImagePictureEdit;
        private DevExpress.XtraBars.BarStaticItem skinModifiedBarStaticItem;
        private DevExpress.XtraTreeList.TreeList skinTreeList;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraBars.BarStaticItem statusBarStaticItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraBars.BarButtonItem themePropertiesBarButtonItem;
        private DevExpress.XtraEditors.GroupControl themeResourcePreviewGroupControl;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup themeRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup toolsTemplateRibbonPageGroup;
        private DevExpress.XtraBars.BarStaticItem versionBarStaticItem;
        private DevExpress.XtraBars.RibbonGalleryBarItem viewLayoutRibbonGalleryBarItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup viewLayoutRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPage viewRibbonPage;

        /// <summary>
        /// File name of the stock resource library, combined with the configured host folder in
        /// OpenSonarResourceDll.
        /// </summary>
        private const string SonarResourceDllFileName = "TTSImage.dll";
        /// <summary>
        /// Look-and-feel skin names passed to UserLookAndFeel.SetSkinStyle by the light and dark
        /// appearance buttons.
        /// </summary>
        private const string LightSkinName = "Office 2016 Colorful";
        private const string DarkSkinName = "Office 2016 Black";
        /// <summary>
        /// Custom clipboard format name. Copy stores a PNG stream under it, and paste looks for it
        /// before falling back to the standard image format.
        /// </summary>
        private const string PngClipboardFormat = "PNG";

        // Indexes of the tree's state images in imageCollection1.
        private const int SkinImageIndex = 0;
        private const int FolderImageIndex = 1;
        private const int FolderOpenImageIndex = 2;
        private const int ImageDisabledImageIndex = 3;
        private const int ImageImageIndex = 4;
        private const int ColorDisabledImageIndex = 5;
        private const int ColorImageIndex = 6;

        /// <summary>
        /// Command-line arguments; only the first is used, as the theme file to open on load.
        /// </summary>
        private readonly string[] m_Args;
        /// <summary>
        /// Source of every user-facing string through GetLocString. Its language is set in the
        /// constructor, before UpdateFilter first reads a localized caption.
        /// </summary>
        private readonly LocalizedString m_LocalizedString = new LocalizedString();
        /// <summary>
        /// Colour swatch bitmaps keyed by ARGB value, so each distinct colour is drawn once and
        /// reused whenever any item of any theme asks for it again.
        /// </summary>
        private readonly Dictionary<int, Bitmap> m_Swatches = new Dictionary<int, Bitmap>();
        // Images opened in another program, by temporary file, with the write time last read back.
        private readonly Dictionary<string, (ImageThemeItem Item, DateTime WriteTime)> m_EditedFiles =
            new Dictionary<string, (ImageThemeItem Item, DateTime WriteTime)>();
        /// <summary>
        /// Stock resources of the current host folder. Each time the folder is opened again, the
        /// old instance is disposed before it is replaced.
        /// </summary>
        private SkinEditorSonarResourceDll m_SonarResourceDll;
        /// <summary>
        /// The theme being edited; SetSkin is the only place it is assigned.
        /// </summary>
        private Skin m_Skin;
        /// <summary>
        /// Template category element the grid is limited to. Null lets items of every category
        /// through, as IsInCategory treats null as matching all.
        /// </summary>
        private XElement m_FocusedCategory;
        /// <summary>
        /// Colour that the find-colour filter matches; Color.Empty means no colour search is
        /// active.
        /// </summary>
        private Color m_FindColor = Color.Empty;
        /// <summary>
        /// Guards UpdateFilter against re-entry while it changes the Checked state of the filter
        /// check items.
        /// </summary>
        private bool m_UpdatingFilter;
        /// <summary>
        /// Bold font for themed tree nodes. It is created from the tree's font on first use and
        /// disposed with the form.
        /// </summary>
        private Font m_BoldFont;

        #endregion // Fields

        #region Construction

        public SkinEditorForm(string[] args)
        {
            // InitializeComponent must run first, because the lines below use the views, columns
            // and tree it creates.
            InitializeComponent();
            m_Args = args;
            m_LocalizedString.setLanguage();
            // Items are grouped by category; the tree and the filters decide which rows are shown.
            itemsWinExplorerView.ColumnSet.GroupColumn = colCategory1;
            itemsWinExplorerView.CustomRowFilter += itemsWinExplorerView_CustomRowFilter;
            skinTreeList.FilterNode += skinTreeList_FilterNode;
            // Brings the toggle item and the applied-filter status in line with the check items'
            // starting state. Nothing is lifted because no find colour exists yet.
            UpdateFilter(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the designer components, the resource library and the lazily created
                // bold font.
                components?.Dispose();
                m_SonarResourceDll?.Dispose();
                m_BoldFont?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion // Construction

        #region Theme

        /// <summary>
        /// Current theme for callers outside the form; read-only, so the theme is replaced only
        /// through SetSkin.
        /// </summary>
        internal Skin Skin
        {
            get { return m_Skin; }
        }

        /// <summary>
        /// As an async void handler, it returns to the message loop at the first await, and the
        /// theme appears once loading ends.
        /// </summary>
        private async void SkinEditorForm_Load(object sender, EventArgs e)
        {
            // The host's folder is asked for until it verifies; Cancel ends the program.
            while (!SonarPreferencesControl.VerifySonarInstallationFolder(Settings.Default.SonarFolderPath))
            {
                if (!ShowPreferences())
                {
                    Close();
                    return;
                }
            }
            // The library and template must be open before any theme loads, because Skin.LoadAsync
            // reads against the library and the tree is built from the template.
            OpenSonarResourceDll();
            // The file named by the first argument is tried first, with its error already shown on
            // failure; then a new theme is opened. With no argument the first call already opens a
            // new theme, and the second runs only if that fails.
            if (!await OpenSkinAsync((m_Args.Length > 0) ? m_Args[0] : null))
            {
                await OpenSkinAsync(null);
            }
        }

        private void OpenSonarResourceDll()
        {
            // The previous library is disposed before being replaced. The shared
            // SkinTemplate.RootElement is then reloaded from the new library, so tree and
            // categories follow the folder in use.
            m_SonarResourceDll?.Dispose();
            m_SonarResourceDll = new SkinEditorSonarResourceDll(Path.Combine(Settings.Default.SonarFolderPath, SonarResourceDllFileName));
            SkinTemplate.RootElement = ResourceHelper.LoadThemeTemplate(m_SonarResourceDll);
        }

        /// <summary>
        /// Loads a theme file, or a new theme when fileName is null, and shows it; an error is shown as a message.
        /// </summary>
        internal async Task<bool> OpenSkinAsync(string fileName)
        {
            try
            {
                // Any exception from loading, such as a missing or unreadable file, is shown and
                // turned into false. The current theme then stays, because SetSkin is not reached.
                SetSkin(await Skin.LoadAsync(fileName, m_SonarResourceDll, false));
                return true;
            }
            catch (Exception ex)
            {
                ShowMessage(string.Format(GetLocString("OpenErrorMessage"), fileName, ex.Message), MessageBoxIcon.Error);
                return false;
            }
        }

        private void SetSkin(Skin skin)
        {
            // The Changed handler moves from the old theme to the new one, so only the displayed
            // theme refreshes the window.
            if (m_Skin != null)
            {
                m_Skin.Changed -= Skin_Changed;
            }
            m_Skin = skin;
            m_Skin.Changed += Skin_Changed;
            // Category focus starts over, so the new theme's grid first shows items of every
            // category.
            m_FocusedCategory = null;
            itemsBindingSource.DataSource = m_Skin.Items;
            // Assigning the tree's data source rebuilds the virtual tree, whose nodes come from
            // m_Skin through VirtualTreeGetChildNodes. That is why m_Skin is set first.
            skinTreeList.DataSource = SkinTemplate.RootElement;
            skinTreeList.ExpandAll();
            versionBarStaticItem.Caption = string.Format(GetLocString("VersionText"), Application.ProductVersion, m_Skin.SonarResourceDllVersion);
            UpdateTitle();
            ShowFocusedItem();
        }

        /// <summary>
        /// On each change of the theme, the title's dirty marker, the grid values, the tree's fonts
        /// and icons, and the previews are all refreshed.
        /// </summary>
        private void Skin_Changed(object sender, EventArgs e)
        {
            UpdateTitle();
            itemsGridControl.RefreshDataSource();
            skinTreeList.Refresh();
            ShowFocusedItem();
        }

        private void UpdateTitle()
        {
            // Example: a modified theme named Blue gives "Blue* - " followed by the product name;
            // a theme with no name shows the untitled text instead.
            Text = string.Format("{0}{1} - {2}", m_Skin.Name ?? Resources.UntitledText, m_Skin.IsDirty ? "*" : string.Empty, Application.ProductName);
            skinModifiedBarStaticItem.Visibility = m_Skin.IsDirty ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Asks whether to save unsaved changes. True when the caller may go on: saved, or not to be saved.
        /// </summary>
        private bool ConfirmDiscardChanges()
        {
            // Nothing can be lost when there is no theme yet or it has no unsaved changes.
            if ((m_Skin == null) || !m_Skin.IsDirty)
            {
                return true;
            }
            switch (ShowMessage(string.Format(GetLocString("SaveChangesMessage"), m_Skin.Name), MessageBoxIcon.Question, MessageBoxButtons.YesNoCancel))
            {
                // Yes lets the caller go on only if the save succeeds; a cancelled save dialog or
                // a failed save stops it.
                case DialogResult.Yes:
                    return SaveSkin(false);
                case DialogResult.No:
                    return true;
                // Cancel, or any other result such as closing the box, stops the caller.
                default:
                    return false;
            }
        }

        private string ThemeFileFilter
        {
            // The user and factory extensions from settings fill the two placeholders of the
            // localized filter text.
            get { return string.Format(GetLocString("ThemeFileFilter"), Settings.Default.UserExtension, Settings.Default.FactoryExtension); }
        }

        /// <summary>
        /// Saves to the theme's file, asking for one first for Save As or a theme that has none.
        /// </summary>
        private bool SaveSkin(bool saveAs)
        {
            string fileName = m_Skin.FileName;
            // A theme without a file name is handled like Save As, so a save always has a
            // destination.
            if (saveAs || string.IsNullOrWhiteSpace(fileName))
            {
                // The dialog proposes the theme's name and the user extension.
                using (var dialog = new SaveFileDialog { Filter = ThemeFileFilter, DefaultExt = Settings.Default.UserExtension, FileName = m_Skin.Name })
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return false;
                    }
                    fileName = dialog.FileName;
                }
            }
            // Errors are shown and reported as false, so callers such as ConfirmDiscardChanges and
            // ApplySkin do not go on after a failed save.
            try
            {
                SaveSkin(fileName);
                return true;
            }
            catch (Exception ex)
            {
                ShowMessage(string.Format(GetLocString("SaveErrorMessage"), ex.Message), MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Saves the theme under fileName; Skin's exceptions reach the caller.
        /// </summary>
        internal void SaveSkin(string fileName)
        {
            try
            {
                // Saving to the theme's own file uses Save; any other name goes through SaveAs.
                if (fileName == m_Skin.FileName)
                {
                    m_Skin.Save();
                }
                else
                {
                    m_Skin.SaveAs(fileName);
                }
            }
            finally
            {
                // The title is updated in finally, so the name and dirty marker match what the
                // save left behind, even when it throws.
                UpdateTitle();
            }
        }

        private async void newSkinBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ConfirmDiscardChanges())
            {
                await OpenSkinAsync(null);
            }
        }

        /// <summary>
        /// Unsaved changes are settled before the file dialog appears; cancelling either one leaves
        /// the current theme open.
        /// </summary>
        private async void openSkinBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!ConfirmDiscardChanges())
            {
                return;
            }
            using (var dialog = new OpenFileDialog { Filter = ThemeFileFilter })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    await OpenSkinAsync(dialog.FileName);
                }
            }
        }

        private void saveSkinBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveSkin(false);
        }

        private void saveSkinAsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveSkin(true);
        }

        private async void revertBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // File.Exists is false for a null or empty name, so a theme that was never saved gets
            // the information message instead of a reload.
            if (!File.Exists(m_Skin.FileName))
            {
                ShowMessage(GetLocString("RevertNotSavedMessage"), MessageBoxIcon.Information);
            }
            else if (ShowMessage(string.Format(GetLocString("RevertConfirmMessage"), m_Skin.Name), MessageBoxIcon.Question, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The file is read again from disk, which drops every in-memory change of the
                // theme.
                await OpenSkinAsync(m_Skin.FileName);
            }
        }

        private async void importSkinBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The import works on the current theme through ImportAsync rather than opening a new
            // one, so no discard confirmation is asked.
            using (var dialog = new OpenFileDialog { Filter = string.Format(GetLocString("ImportFileFilter"), Settings.Default.UserExtension, Settings.Default.FactoryExtension) })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    // Import errors are shown, and the theme is left in whatever state ImportAsync
                    // reached.
                    await m_Skin.ImportAsync(dialog.FileName, m_SonarResourceDll);
                }
                catch (Exception ex)
                {
                    ShowMessage(string.Format(GetLocString("ImportErrorMessage"), dialog.FileName, ex.Message), MessageBoxIcon.Error);
                }
            }
        }

        private void exportSkinBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    m_Skin.Export(dialog.SelectedPath, false);
                }
                catch (Exception ex)
                {
                    ShowMessage(string.Format(GetLocString("ExportErrorMessage"), dialog.SelectedPath, ex.Message), MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Builds a one-off three-column dialog. Each row holds a caption, an editor, and either
        /// the browse button (preview row) or an empty label as filler, so every row fills all
        /// three cells.
        /// </summary>
        private void themePropertiesBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var nameTextBox = new TextBox { Text = m_Skin.Name, Dock = DockStyle.Fill };
            var descriptionTextBox = new TextBox { Text = m_Skin.Description, Dock = DockStyle.Fill, Multiline = true, Height = 60 };
            var authorTextBox = new TextBox { Text = m_Skin.Author, Dock = DockStyle.Fill };
            var previewPictureEdit = new PictureEdit { Image = m_Skin.Image, Dock = DockStyle.Fill, Height = 96 };
            var browseButton = new SimpleButton { Text = "...", AutoSize = true };
            browseButton.Click += (s, args) =>
            {
                using (var dialog = new OpenFileDialog { Filter = GetLocString("PngFileFilter") })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The chosen file only replaces the dialog's preview; the theme itself
                        // changes only when the dialog ends with OK.
                        previewPictureEdit.Image = LoadImageFile(dialog.FileName);
                    }
                }
            };
            // Disposing the panel also disposes the editors it holds, so their values are copied
            // into the theme inside the using block.
            using (var panel = new TableLayoutPanel { ColumnCount = 3, Size = new Size(420, 200) })
            {
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                var rows = new (string Caption, Control Editor)[] { ("Name", nameTextBox), ("Description", descriptionTextBox), ("Author", authorTextBox), ("Preview", previewPictureEdit) };
                foreach (var row in rows)
                {
                    panel.Controls.Add(new Label { Text = row.Caption, AutoSize = true });
                    panel.Controls.Add(row.Editor);
                    panel.Controls.Add((row.Editor == previewPictureEdit) ? (Control)browseButton : new Label());
                }
                // Cancel leaves all four theme properties untouched.
                if (XtraDialog.Show(this, panel, GetLocString("ThemePropertiesTitle"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    m_Skin.Name = nameTextBox.Text;
                    m_Skin.Description = descriptionTextBox.Text;
                    m_Skin.Author = authorTextBox.Text;
                    m_Skin.Image = previewPictureEdit.Image;
                }
            }
        }

        private void SkinEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled when the user cancels the save prompt or the save fails.
            if (!ConfirmDiscardChanges())
            {
                e.Cancel = true;
                return;
            }
            // Settings are saved only when the form really closes.
            Settings.Default.Save();
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the unsaved-changes prompt applies here too.
            Close();
        }

        #endregion // Theme

        #region Navigation Tree

        private void skinTreeList_VirtualTreeGetChildNodes(object sender, VirtualTreeGetChildNodesInfo e)
        {
            // The template's root holds the theme, the theme the top categories, and a category its
            // sub-categories, then its items.
            switch (e.Node)
            {
                // The check for the root must come before the general XElement case, because the
                // root is also an XElement.
                case XElement root when root == SkinTemplate.RootElement:
                    e.Children = new[] { m_Skin };
                    break;
                case Skin skin:
                    // The theme's children are the template's top-level categories, not its own
                    // items.
                    e.Children = SkinTemplate.RootElement.Elements("SkinCategory").ToList();
                    break;
                case XElement category:
                    // Sub-categories come first, then the items whose category element is this
                    // exact element. Items of deeper categories appear under their own node
                    // instead.
                    e.Children = category.Elements("SkinCategory").Cast<object>()
                        .Concat(m_Skin.Items.Where(i => i.Category.Element == category)).ToList();
                    break;
                default:
                    // Items, and any other record, have no children and show as leaves.
                    e.Children = new object[0];
                    break;
            }
        }

        private void skinTreeList_VirtualTreeGetCellValue(object sender, VirtualTreeGetCellValueInfo e)
        {
            switch (e.Node)
            {
                case Skin skin:
                    e.CellData = skin.Name ?? Resources.UntitledText;
                    break;
                case XElement category:
                    // A missing Name attribute casts to null, which gives an empty cell.
                    e.CellData = (string)category.Attribute("Name");
                    break;
                case ThemeItem item:
                    e.CellData = item.Name;
                    break;
            }
        }

        private void skinTreeList_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            // ColorThemeItem is tested before ThemeItem, so colour items get the colour icons and
            // every other item gets the image icons.
            switch (skinTreeList.GetDataRecordByNode(e.Node))
            {
                case Skin skin:
                    e.NodeImageIndex = SkinImageIndex;
                    break;
                case XElement category:
                    // Category folders are drawn open or closed according to the node's expanded
                    // state.
                    e.NodeImageIndex = e.Node.Expanded ? FolderOpenImageIndex : FolderImageIndex;
                    break;
                case ColorThemeItem colorItem:
                    e.NodeImageIndex = colorItem.IsThemed ? ColorImageIndex : ColorDisabledImageIndex;
                    break;
                case ThemeItem item:
                    e.NodeImageIndex = item.IsThemed ? ImageImageIndex : ImageDisabledImageIndex;
                    break;
            }
        }

        private void skinTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (IsThemed(skinTreeList.GetDataRecordByNode(e.Node)))
            {
                // The font is created once, on first use, and reused for every themed node after
                // that.
                e.Appearance.Font = m_BoldFont ?? (m_BoldFont = new Font(skinTreeList.Font, FontStyle.Bold));
            }
        }

        /// <summary>
        /// A tree node is themed when it is a themed item, or holds one.
        /// </summary>
        private bool IsThemed(object node)
        {
            switch (node)
            {
                case ThemeItem item:
                    return item.IsThemed;
                case XElement category:
                    // A category counts as themed when any themed item lies in it or in any
                    // category below it.
                    return m_Skin.Items.Any(i => i.IsThemed && IsInCategory(i, category));
                default:
                    // The theme node, and any other record, is bold whenever the theme is not
                    // empty.
                    return !m_Skin.IsEmpty;
            }
        }

        private static bool IsInCategory(ThemeItem item, XElement category)
        {
            // A null category matches every item. Otherwise the item's own category element, or
            // one of its ancestors, must be the category. Example: an item of B, where B is inside
            // A, matches A and B but not a sibling C.
            return (category == null) || item.Category.Element.AncestorsAndSelf().Contains(category);
        }

        private void skinTreeList_AfterFocusNode(object sender, NodeEventArgs e)
        {
            // The grid shows the focused category with its sub-categories; an item node shows its category.
            object node = skinTreeList.GetDataRecordByNode(e.Node);
            var item = node as ThemeItem;
            m_FocusedCategory = (item != null) ? item.Category.Element : node as XElement;
            // RefreshData runs CustomRowFilter again with the new category.
            itemsWinExplorerView.RefreshData();
            if (item != null)
            {
                // The item is focused after the refresh, so its row already passes the new
                // category filter.
                FocusItem(item);
            }
        }

        private ThemeItem GetItemAt(Point location)
        {
            var node = skinTreeList.CalcHitInfo(location).Node;
            // Empty space, the theme node and category nodes all give null.
            return (node == null) ? null : skinTreeList.GetDataRecordByNode(node) as ThemeItem;
        }

        private void skinTreeList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var item = GetItemAt(e.Location);
            if (item != null)
            {
                FocusItem(item);
                EditItem(item);
            }
        }

        private void skinTreeList_MouseUp(object sender, MouseEventArgs e)
        {
            var item = GetItemAt(e.Location);
            // Right-clicking an item focuses it first, so the popup's commands act on that item.
            if ((e.Button == MouseButtons.Right) && (item != null))
            {
                FocusItem(item);
                itemPopupMenu.ShowPopup(skinTreeList.PointToScreen(e.Location));
            }
        }

        private void skinTreeList_FilterNode(object sender, FilterNodeEventArgs e)
        {
            string text = buttonEdit1.Text.Trim();
            string name = e.Node.GetDisplayText(nameColumn) ?? string.Empty;
            // Nodes match on a case-insensitive substring of the name column, and blank text shows
            // every node; for example "back" matches "Background". Setting Handled replaces the
            // tree's own filtering.
            e.Node.Visible = (text.Length == 0) || (name.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0);
            e.Handled = true;
        }

        private void buttonEdit1_EditValueChanged(object sender, EventArgs e)
        {
            skinTreeList.FilterNodes();
        }

        private void buttonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the clear button empties the text; any other button applies the filter again.
            if (e.Button.Kind == ButtonPredefines.Clear)
            {
                buttonEdit1.Text = string.Empty;
            }
            else
            {
                skinTreeList.FilterNodes();
            }
        }

        private void navBarControl1_NavPaneStateChanged(object sender, EventArgs e)
        {
            // The splitter is shown only while the navigation pane is expanded.
            splitterControl1.Visible = navBarControl1.OptionsNavPane.NavPaneState == NavPaneState.Expanded;
        }

        #endregion // Navigation Tree

        #region Items Grid

        private void itemsWinExplorerView_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            // ListSourceRow is used as an index into m_Skin.Items, the list that SetSkin gives to
            // itemsBindingSource. Handled replaces the grid's own filter result.
            e.Visible = IsItemShown(m_Skin.Items[e.ListSourceRow]);
            e.Handled = true;
        }

        /// <summary>
        /// An item is shown when it lies in the focused category and passes every filter that is down.
        /// </summary>
        private bool IsItemShown(ThemeItem item)
        {
            // Each checked filter hides the opposite kind: Colours hides images, Images hides
            // colours, Themed hides unthemed items and Unthemed hides themed ones. With both
            // filters of a pair checked, nothing passes. A find colour keeps only colour items
            // whose ARGB value is exactly equal to it.
            bool isColor = item.ResourceType == ResourceType.COLOR;
            return IsInCategory(item, m_FocusedCategory)
                && !(filterColorsBarCheckItem.Checked && !isColor)
                && !(filterImagesBarCheckItem.Checked && isColor)
                && !(filterThemedBarCheckItem.Checked && !item.IsThemed)
                && !(filterUnthemedBarCheckItem.Checked && item.IsThemed)
                && (m_FindColor.IsEmpty || (isColor && (ThemeItem.Cast<ColorThemeItem>(item).Resource.ToArgb() == m_FindColor.ToArgb())));
        }

        private void itemsWinExplorerView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only the unbound image column is filled here, and only when a value is read, never
            // when one is written.
            if (e.IsGetData && (e.Column == colImage))
            {
                e.Value = GetImage(m_Skin.Items[e.ListSourceRowIndex], true);
            }
        }

        /// <summary>
        /// The current (themed) or stock value of an item as an image; a colour gives a swatch.
        /// </summary>
        private Image GetImage(ThemeItem item, bool themed)
        {
            if (item is ColorThemeItem colorItem)
            {
                Color color = themed ? colorItem.Resource : colorItem.StockResource;
                // Swatches are keyed by ToArgb, so two colours with the same ARGB value share one
                // bitmap.
                if (!m_Swatches.TryGetValue(color.ToArgb(), out Bitmap swatch))
                {
                    // A 48 by 48 bitmap filled entirely with the colour.
                    swatch = new Bitmap(48, 48);
                    using (var graphics = Graphics.FromImage(swatch))
                    {
                        graphics.Clear(color);
                    }
                    m_Swatches.Add(color.ToArgb(), swatch);
                }
                return swatch;
            }
            var imageItem = ThemeItem.Cast<ImageThemeItem>(item);
            return themed ? imageItem.Resource : imageItem.StockResource;
        }

        private void itemsWinExplorerView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column == colCategory1)
            {
                // Categories keep the order of the template.
                e.Result = XNode.DocumentOrderComparer.Compare(((ThemeCategory)e.Value1).Element, ((ThemeCategory)e.Value2).Element);
                e.Handled = true;
            }
        }

        private void itemsWinExplorerView_CustomDrawItem(object sender, WinExplorerViewCustomDrawItemEventArgs e)
        {
            if (e.ItemInfo.Row is ColorThemeItem colorItem)
            {
                // The default drawing paints the swatch first. The RGBA text is then drawn centred
                // over it in the colour that Invert returns, and Handled stops a second default
                // pass. Other items are drawn entirely by default.
                e.DefaultDraw();
                Color color = colorItem.Resource;
                using (var brush = new SolidBrush(color.Invert()))
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    e.Cache.Graphics.DrawString(color.ToRGBAString(), itemsGridControl.Font, brush, e.ItemInfo.ImageContentBounds, format);
                }
                e.Handled = true;
            }
        }

        private void itemsWinExplorerView_CustomDrawGroupItem(object sender, WinExplorerViewCustomDrawGroupItemEventArgs e)
        {
            if (itemsWinExplorerView.GetGroupRowValue(e.ItemInfo.RowHandle) is ThemeCategory category)
            {
                // Group headers show the category's Path instead of the default group text.
                e.ItemInfo.Text = category.Path;
            }
        }

        private void itemsWinExplorerView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ShowFocusedItem();
        }

        private void itemsWinExplorerView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            ShowFocusedItem();
        }

        private void itemsWinExplorerView_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            if (e.MouseInfo.Button == MouseButtons.Right)
            {
                // MousePosition is in screen coordinates, which ShowPopup takes.
                itemPopupMenu.ShowPopup(MousePosition);
            }
        }

        private void itemsWinExplorerView_ItemDoubleClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            if (e.ItemInfo.Row is ThemeItem item)
            {
                EditItem(item);
            }
        }

        private ThemeItem FocusedItem
        {
            // Null when nothing is focused or the focused row is not a theme item.
            get { return itemsWinExplorerView.GetFocusedRow() as ThemeItem; }
        }

        internal List<ThemeItem> GetSelectedItems()
        {
            // Selected row handles are turned into rows, and anything that is not a ThemeItem,
            // including null, is dropped.
            return itemsWinExplorerView.GetSelectedRows().Select(h => itemsWinExplorerView.GetRow(h)).OfType<ThemeItem>().ToList();
        }

        /// <summary>
        /// Focuses and selects the item's row alone.
        /// </summary>
        internal void FocusItem(ThemeItem item)
        {
            // The list index is turned into a row handle, because handles and list indexes differ
            // once the view groups and sorts its rows.
            int rowHandle = itemsWinExplorerView.GetRowHandle(m_Skin.Items.IndexOf(item));
            // The selection is cleared first, so only this one row stays selected.
            itemsWinExplorerView.ClearSelection();
            itemsWinExplorerView.FocusedRowHandle = rowHandle;
            itemsWinExplorerView.SelectRow(rowHandle);
            ShowFocusedItem();
        }

        /// <summary>
        /// Shows the focused item's current and stock values and its properties, and enables the item buttons
        /// that the selection allows.
        /// </summary>
        private void ShowFocusedItem()
        {
            var item = FocusedItem;
            // The two previews show the theme value and the stock value side by side.
            skinImagePictureEdit.Image = (item == null) ? null : GetImage(item, true);
            originalImagePictureEdit.Image = (item == null) ? null : GetImage(item, false);
            imagePropertiesControl1.Item = item;

            var items = GetSelectedItems();
            // Edit, copy, import and export act on the focused item, while add, remove and paste
            // act on the whole selection. Example: a selection holding one themed and one unthemed
            // item enables both Add and Remove.
            editImageBarButtonItem.Enabled = item != null;
            addImageBarButtonItem.Enabled = items.Any(i => !i.IsThemed);
            removeImageBarButtonItem.Enabled = items.Any(i => i.IsThemed);
            copyImageBarButtonItem.Enabled = item != null;
            pastImageBarButtonItem.Enabled = items.Count > 0;
            importImageBarButtonItem.Enabled = item is ImageThemeItem;
            exportImageBarButtonItem.Enabled = item != null;
            exportSkinnedImageBarButtonItem.Enabled = item != null;
            exportOriginalImageBarButtonItem.Enabled = item != null;
        }

        #endregion // Items Grid

        #region Item Jobs

        /// <summary>
        /// A colour is picked in a ColorDialog; an image is opened from a temporary PNG in the system's default
        /// program and read back when the editor is activated again.
        /// </summary>
        private void EditItem(ThemeItem item)
        {
            if (item is ColorThemeItem colorItem)
            {
                using (var dialog = new ColorDialog { Color = colorItem.Resource, FullOpen = true })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // A cancelled colour dialog leaves the item unchanged.
                        colorItem.Resource = dialog.Color;
                    }
                }
                return;
            }
            try
            {
                // The temporary file is written and registered first, then opened. A failure in
                // either step is shown as a message.
                OpenInDefaultProgram(WriteEditFile(ThemeItem.Cast<ImageThemeItem>(item)));
            }
            catch (Exception ex)
            {
                ShowMessage(string.Format(GetLocString("EditImageErrorMessage"), ex.Message), MessageBoxIcon.Error);
            }
        }

        private void SkinEditorForm_Activated(object sender, EventArgs e)
        {
            // A copy of the entries is walked, because the loop writes new write times back into
            // the dictionary.
            foreach (var edited in m_EditedFiles.ToList())
            {
                DateTime writeTime = File.GetLastWriteTimeUtc(edited.Key);
                // Any change of write time counts as an edit. The stored time is updated before
                // the import, so one save is read only once even if the import shows a message.
                if (File.Exists(edited.Key) && (writeTime != edited.Value.WriteTime))
                {
                    m_EditedFiles[edited.Key] = (edited.Value.Item, writeTime);
                    // An image of the wrong size is reported and leaves the item unchanged.
                    ImportImageFile(edited.Value.Item, edited.Key);
                }
            }
        }

        /// <summary>
        /// Writes the item's current image to a temporary PNG, which Activated reads back once it changes.
        /// </summary>
        internal string WriteEditFile(ImageThemeItem item)
        {
            // Example: an item file name "bar.bmp" becomes "bar.png" in the temporary folder.
            string fileName = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(item.GetFileName(), "png"));
            item.Resource.Save(fileName, ImageFormat.Png);
            // The write time is taken after saving, so writing the file here is not mistaken for
            // an outside edit.
            m_EditedFiles[fileName] = (item, File.GetLastWriteTimeUtc(fileName));
            return fileName;
        }

        private static Image LoadImageFile(string fileName)
        {
            // A copy is returned, so that the file is not kept open.
            using (var image = Image.FromFile(fileName))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// Makes the image the item's theme value when it has the stock image's size, as an import does.
        /// </summary>
        internal static bool SetImage(ImageThemeItem item, Image image)
        {
            // Only an exact width and height match is accepted, and otherwise the item keeps its
            // value. Example: a 32 by 32 image for a 32 by 32 stock image is set, while 32 by 33
            // is refused.
            if (image.Size != item.StockResource.Size)
            {
                return false;
            }
            item.Resource = image;
            return true;
        }

        private void ImportImageFile(ImageThemeItem item, string fileName)
        {
            // The stock size is read up front so the warning can show both sizes.
            Image image = LoadImageFile(fileName);
            Size size = item.StockResource.Size;
            if (!SetImage(item, image))
            {
                ShowMessage(string.Format(GetLocString("ImageSizeMessage"), image.Width, image.Height, size.Width, size.Height), MessageBoxIcon.Warning);
            }
        }

        private void editImageBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (FocusedItem != null)
            {
                EditItem(FocusedItem);
            }
        }

        private void addImageButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Add applies to every selected item.
            foreach (var item in GetSelectedItems())
            {
                item.AddTheme();
            }
        }

        private void removeImageBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            foreach (var item in GetSelectedItems())
            {
                item.RemoveTheme();
            }
        }

        private void restoreBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ShowMessage(GetLocString("RestoreConfirmMessage"), MessageBoxIcon.Question, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            m_Skin.BeginUpdate();
            // Restore removes the theme value from every item of the theme, whether it is
            // selected, shown or filtered out.
            foreach (var item in m_Skin.Items)
            {
                item.RemoveTheme();
            }
            m_Skin.EndUpdate();
        }

        private void copyImageBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (FocusedItem is ColorThemeItem colorItem)
            {
                // Colours go to the clipboard as RGBA text, which paste and find colour both read
                // back.
                Clipboard.SetText(colorItem.Resource.ToRGBAString());
            }
            else if (FocusedItem != null)
            {
                // A PNG copy keeps the alpha channel, which the standard bitmap format drops.
                Image image = ThemeItem.Cast<ImageThemeItem>(FocusedItem).Resource;
                var data = new DataObject();
                // The standard image format is set too, so programs that cannot read the PNG
                // format can still paste the image.
                data.SetImage(image);
                // The stream is not disposed here, because the data object still holds it after
                // this method returns.
                var png = new MemoryStream();
                image.Save(png, ImageFormat.Png);
                data.SetData(PngClipboardFormat, false, png);
                // True keeps the data on the clipboard after the program exits.
                Clipboard.SetDataObject(data, true);
            }
        }

        private void pasteImageBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // RGBA text goes to the selected colours, an image of the stock size to the selected images.
            Color color = Clipboard.ContainsText() ? Clipboard.GetText().Trim().RGBAStringToColor() : Color.Empty;
            // The PNG stream is preferred over the standard image so alpha survives, which matches
            // what copy stores. Text that gives Color.Empty counts as no colour.
            Image image = (Clipboard.GetData(PngClipboardFormat) is MemoryStream png) ? Image.FromStream(png) :
                Clipboard.ContainsImage() ? Clipboard.GetImage() : null;
            bool pasted = false;
            foreach (var item in GetSelectedItems())
            {
                if ((item is ColorThemeItem colorItem) && !color.IsEmpty)
                {
                    colorItem.Resource = color;
                    pasted = true;
                }
                else if ((item is ImageThemeItem imageItem) && (image != null) && SetImage(imageItem, new Bitmap(image)))
                {
                    pasted = true;
                }
            }
            // The warning appears only when no selected item took anything; a partial paste gives
            // no message.
            if (!pasted)
            {
                ShowMessage(GetLocString("PasteInvalidMessage"), MessageBoxIcon.Warning);
            }
        }

        private void importImageBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Import applies only to a focused image item.
            if (!(FocusedItem is ImageThemeItem imageItem))
            {
                return;
            }
            using (var dialog = new OpenFileDialog { Filter = GetLocString("ImageFileFilter") })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ImportImageFile(imageItem, dialog.FileName);
                }
            }
        }

        private void ExportItem(bool themed)
        {
            // Only the focused item is exported, through a save dialog that proposes the item's
            // own file name.
            var item = FocusedItem;
            if (item == null)
            {
                return;
            }
            string fileName = item.GetFileName();
            // The filter offers only the extension of the item's file; for example "bar.png" gives
            // "*.png|*.png".
            string pattern = "*" + Path.GetExtension(fileName);
            using (var dialog = new SaveFileDialog { FileName = fileName, Filter = pattern + "|" + pattern })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The themed flag is passed to the item's Export along with the chosen path.
                    item.Export(themed, dialog.FileName);
                }
            }
        }

        private void exportImageBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportItem(true);
        }

        private void exportSkinnedImageBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportItem(true);
        }

        private void exportOriginalImageBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportItem(false);
        }

        #endregion // Item Jobs

        #region View

        private void viewLayoutRibbonGalleryBarItem_GalleryItemClick(object sender, GalleryItemClickEventArgs e)
        {
            // Each gallery item's value must be the name of a WinExplorerViewStyle member, because
            // Enum.Parse throws for any other text.
            itemsWinExplorerView.OptionsView.Style = (WinExplorerViewStyle)Enum.Parse(typeof(WinExplorerViewStyle), (string)e.Item.Value);
        }

        private void filterBarCheckItem_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Unchecking the toggle lifts every filter, the colour search too.
            UpdateFilter((e.Item == filterToggleBarCheckItem) && !filterToggleBarCheckItem.Checked);
        }

        /// <summary>
        /// Applies the filters to the grid and shows whether any is applied.
        /// </summary>
        private void UpdateFilter(bool liftAll)
        {
            if (m_UpdatingFilter)
            {
                return;
            }
            m_UpdatingFilter = true;
            try
            {
                var filterItems = new[] { filterColorsBarCheckItem, filterImagesBarCheckItem, filterUnthemedBarCheckItem, filterThemedBarCheckItem };
                // Lifting clears the colour search and all four filter check items.
                if (liftAll)
                {
                    m_FindColor = Color.Empty;
                    foreach (var filterItem in filterItems)
                    {
                        filterItem.Checked = false;
                    }
                }
                // The toggle is enabled and checked while any filter or colour search is on, and
                // disabled otherwise, so it can only be used to lift filters.
                bool filtered = filterItems.Any(i => i.Checked) || !m_FindColor.IsEmpty;
                filterToggleBarCheckItem.Enabled = filtered;
                filterToggleBarCheckItem.Checked = filtered;
                filterAppliedbarStaticItem.Visibility = filtered ? BarItemVisibility.Always : BarItemVisibility.Never;
                // While a colour search is active, the status names that colour as RGBA text;
                // otherwise it shows the generic filter-applied text.
                filterAppliedbarStaticItem.Caption = m_FindColor.IsEmpty ? GetLocString("FilterAppliedText") :
                    string.Format(GetLocString("FindColorStatus"), m_FindColor.ToRGBAString());
                // RefreshData runs the row filter again with the new state.
                itemsWinExplorerView.RefreshData();
            }
            finally
            {
                // The guard is reset in finally, so an exception cannot leave later filter updates
                // blocked.
                m_UpdatingFilter = false;
            }
        }

        private void lightAppearanceBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            UserLookAndFeel.Default.SetSkinStyle(LightSkinName);
        }

        private void darkAppearanceBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            UserLookAndFeel.Default.SetSkinStyle(DarkSkinName);
        }

        private void ribbonGalleryBarItem1_GalleryItemClick(object sender, GalleryItemClickEventArgs e)
        {
            // Each gallery item's caption is used as a look-and-feel skin name.
            UserLookAndFeel.Default.SetSkinStyle(e.Item.Caption);
        }

        private void defaultToolTipController_DefaultController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            ThemeItem item = null;
            if (e.SelectedControl == itemsGridControl)
            {
                var hitInfo = itemsWinExplorerView.CalcHitInfo(e.ControlMousePosition);
                // Only hits on an item count, so group headers and empty space give no tooltip.
                item = hitInfo.InItem ? itemsWinExplorerView.GetRow(hitInfo.RowHandle) as ThemeItem : null;
            }
            else if (e.SelectedControl == skinTreeList)
            {
                item = GetItemAt(e.ControlMousePosition);
            }
            if (item != null)
            {
                // The tooltip uses the same text as the properties panel, with the item's name as
                // its title and the item itself as the object that identifies the tooltip.
                e.Info = new ToolTipControlInfo(item, ImagePropertiesControl.GetText(item), item.Name);
            }
        }

        private void defaultToolTipController_DefaultController_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            if (e.SelectedObject is ThemeItem item)
            {
                // The item's current image, or its colour swatch, is added just before the tooltip
                // shows.
                e.Image = GetImage(item, true);
            }
        }

        #endregion // View

        #region Tools

        /// <summary>
        /// Shows the host folder preferences; OK saves them, Cancel drops a folder chosen in the dialog.
        /// </summary>
        private bool ShowPreferences()
        {
            using (var control = new SonarPreferencesControl())
            {
                if (XtraDialog.Show(this, control, GetLocString("PreferencesTitle"), MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    // Reload undoes any setting the dialog changed before the cancel, such as a
                    // newly chosen folder.
                    Settings.Default.Reload();
                    return false;
                }
            }
            // Saving persists the settings, so the next start finds the chosen folder.
            Settings.Default.Save();
            return true;
        }

        private async void preferencesBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The old path is kept to tell whether the folder really changed.
            string folderPath = Settings.Default.SonarFolderPath;
            if (ShowPreferences() && (folderPath != Settings.Default.SonarFolderPath))
            {
                // Unsaved changes are offered for saving before the theme is reloaded from its
                // file against the new folder.
                ConfirmDiscardChanges();
                await ReloadSonarFolderAsync();
            }
        }

        private void setupWizardBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The setup wizard button runs the same preferences flow.
            preferencesBarButtonItem_ItemClick(sender, e);
        }

        /// <summary>
        /// Opens the stock resources and template of the host folder and reads the theme again against them.
        /// </summary>
        internal async Task ReloadSonarFolderAsync()
        {
            OpenSonarResourceDll();
            // A theme that was never saved has no file name and is opened as a new theme.
            await OpenSkinAsync(m_Skin.FileName);
        }

        /// <summary>
        /// Starts the host program; false when its folder does not verify.
        /// </summary>
        internal bool OpenSonar()
        {
            string folderPath = Settings.Default.SonarFolderPath;
            if (!SonarPreferencesControl.VerifySonarInstallationFolder(folderPath))
            {
                ShowMessage(string.Format(GetLocString("FolderNotValidMessage"), folderPath), MessageBoxIcon.Warning);
                return false;
            }
            // The executable name comes from settings and is started from the verified folder.
            Process.Start(Path.Combine(folderPath, Settings.Default.SonarExecutableFileName));
            return true;
        }

        private void openSonarBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenSonar();
        }

        /// <summary>
        /// Saves the theme, unless it has a file and no changes.
        /// </summary>
        private bool ApplySkin()
        {
            // A theme with no changes that is already saved to an existing file is left as it is;
            // any other theme is saved, with a file dialog when it has no file. Example: an
            // unchanged theme whose file was deleted is saved again.
            return (!m_Skin.IsDirty && File.Exists(m_Skin.FileName)) || SaveSkin(false);
        }

        private void applySkinBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplySkin();
        }

        private void applySkinAndOpenSonarBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ApplySkin())
            {
                // The host program starts only after the theme is in its file.
                OpenSonar();
            }
        }

        private void exportTemplateBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = GetLocString("XmlFileFilter"), DefaultExt = "xml" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Writes the shared template, as loaded from the current resource library, as
                    // XML.
                    SkinTemplate.RootElement.Save(dialog.FileName);
                }
            }
        }

        private void findColorBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The prompt is prefilled with the current search colour, and a null result means the
            // box was cancelled and nothing changes.
            string text = XtraInputBox.Show(GetLocString("FindColorPrompt"), Application.ProductName, m_FindColor.IsEmpty ? string.Empty : m_FindColor.ToRGBAString());
            if ((text != null) && !FindColor(text))
            {
                ShowMessage(string.Format(GetLocString("FindColorInvalidMessage"), text), MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Shows only the colour items of the RGBA colour in the text, in every category; false for bad text.
        /// </summary>
        internal bool FindColor(string text)
        {
            Color color = text.Trim().RGBAStringToColor();
            if (color.IsEmpty)
            {
                return false;
            }
            m_FindColor = color;
            // Category focus is dropped so matches from every category show.
            m_FocusedCategory = null;
            // UpdateFilter turns on the toggle and the status text and refreshes the grid.
            UpdateFilter(false);
            return true;
        }

        private void helpBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The readme is looked for next to the program's executable.
            string fileName = Path.Combine(Application.StartupPath, "README.md");
            try
            {
                OpenInDefaultProgram(fileName);
            }
            catch (Exception ex)
            {
                ShowMessage(string.Format(GetLocString("OpenErrorMessage"), fileName, ex.Message), MessageBoxIcon.Error);
            }
        }

        #endregion // Tools

        #region Helpers

        private string GetLocString(string name)
        {
            return m_LocalizedString.GetLocString(name);
        }

        private static void OpenInDefaultProgram(string fileName)
        {
            // Off Windows, Mono does not hand a document to the desktop's opener, so xdg-open is started with it.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", $"\"{fileName}\"");
            }
            else
            {
                // UseShellExecute hands the file to the shell, which opens it in the program
                // associated with its type instead of running it directly.
                Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
            }
        }

        private DialogResult ShowMessage(string text, MessageBoxIcon icon, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            // Every message uses the product name as its caption and the form as its owner.
            return XtraMessageBox.Show(this, text, Application.ProductName, buttons, icon);
        }

        #endregion // Helpers
    }
}
