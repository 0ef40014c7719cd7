using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using SonarThemeEditor.Forms;
using SonarThemeEditor.Properties;
using Xunit;

namespace SonarThemeEditor.Tests
{
    public class FormJobTests
    {
        /// <summary>
        /// Set by Run before each test body and read by every helper; the form it holds is open
        /// only while WithForm runs the body.
        /// </summary>
        private SkinEditorForm m_Form;

        /// <summary>
        /// The body runs on the form's thread after the theme is shown; an exception it throws is
        /// captured there and thrown again by WithForm, which fails the test.
        /// </summary>
        private void Run(Action test)
        {
            TestHost.WithForm(form =>
            {
                m_Form = form;
                test();
            });
        }

        private WinExplorerView View
        {
            // Read from the form's private field on each use, so it always belongs to the form in
            // m_Form.
            get { return TestHost.Field<WinExplorerView>(m_Form, "itemsWinExplorerView"); }
        }

        /// <summary>
        /// Throws if the current skin holds no item, or more than one, with this ID, since
        /// TestHost.Item uses Single.
        /// </summary>
        private T Item<T>(uint resourceID) where T : ThemeItem
        {
            return TestHost.Item<T>(m_Form.Skin, resourceID);
        }

        private void Select(params uint[] resourceIDs)
        {
            // The first ID is focused through the form's own method; a missing or repeated ID
            // throws from Single.
            m_Form.FocusItem(m_Form.Skin.Items.Single(i => i.ResourceID == resourceIDs[0]));
            foreach (uint id in resourceIDs.Skip(1))
            {
                // Each further ID is added to the selection by taking the item's index in
                // Skin.Items and turning it into a row handle with GetRowHandle.
                View.SelectRow(View.GetRowHandle(m_Form.Skin.Items.IndexOf(m_Form.Skin.Items.Single(i => i.ResourceID == id))));
            }
        }

        private void Check(string checkItem, bool isChecked)
        {
            // Setting Checked raises the check item's change event as a click would, so the form's
            // filter handlers run.
            TestHost.Field<BarCheckItem>(m_Form, checkItem).Checked = isChecked;
        }

        [Fact]
        public void ActivatedReadsBackAnEditedImage()
        {
            Run(() =>
            {
                var item = Item<PngImageThemeItem>(1101);
                // The returned name is the file the form wrote for editing; the test overwrites it
                // as an outside editor would.
                string fileName = m_Form.WriteEditFile(item);
                var edited = new Bitmap(16, 16);
                edited.SetPixel(4, 5, Color.Yellow);
                edited.Save(fileName);
                // A write time one minute ahead makes the file newer than when WriteEditFile wrote
                // it, however coarse the file system's clock is.
                File.SetLastWriteTimeUtc(fileName, DateTime.UtcNow.AddMinutes(1));
                // The form reads edited files back when it is activated, so the pixel and the
                // dirty flag are checked after this call.
                TestHost.Raise(m_Form, "SkinEditorForm_Activated");
                Assert.Equal(Color.Yellow.ToArgb(), ((Bitmap)item.Resource).GetPixel(4, 5).ToArgb());
                Assert.True(m_Form.Skin.IsDirty);
            });
        }

        [Fact]
        public void AddAndRemoveActOnTheSelectionAndSetTheButtons()
        {
            Run(() =>
            {
                // 1101 is a PNG item and 5001 a colour item, and both start unthemed, so Add is on
                // and Remove is off.
                Select(1101, 5001);
                var add = TestHost.Field<BarButtonItem>(m_Form, "addImageBarButtonItem");
                var remove = TestHost.Field<BarButtonItem>(m_Form, "removeImageBarButtonItem");
                Assert.True(add.Enabled);
                Assert.False(remove.Enabled);
                // Adding themes every selected item with its stock value, so colour 5001 keeps the
                // stock 4A90D9FF.
                TestHost.Raise(m_Form, "addImageButton_ItemClick");
                Assert.True(Item<PngImageThemeItem>(1101).IsThemed && Item<ColorThemeItem>(5001).IsThemed);
                Assert.Equal("4A90D9FF", Item<ColorThemeItem>(5001).Resource.ToRGBAString());
                Assert.False(add.Enabled);
                Assert.True(remove.Enabled);
                // Removing the theme from both selected items leaves no themed item, so the whole
                // skin reports empty.
                TestHost.Raise(m_Form, "removeImageBarButtonItem_ItemClick");
                Assert.True(m_Form.Skin.IsEmpty);
            });
        }

        [Fact]
        public void CopyAndPasteImagesAndColours()
        {
            Run(() =>
            {
                var image = new Bitmap(16, 16);
                image.SetPixel(1, 1, Color.Blue);
                Item<PngImageThemeItem>(1101).Resource = image;
                Select(1101);
                // Images and colours are copied through the same handler; what is copied follows
                // the selected item.
                TestHost.Raise(m_Form, "copyImageBarButtonItem_ItemClick");
                // The theme is removed before pasting, so the blue pixel can only come from what
                // was copied.
                Item<PngImageThemeItem>(1101).RemoveTheme();
                TestHost.Raise(m_Form, "pasteImageBarButtonItem_ItemClick");
                Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)Item<PngImageThemeItem>(1101).Resource).GetPixel(1, 1).ToArgb());

                // The alpha 0x80 comes last in RGBA text, so the pasted colour reads 11223380.
                Item<ColorThemeItem>(4001).Resource = Color.FromArgb(0x80, 0x11, 0x22, 0x33);
                Select(4001);
                TestHost.Raise(m_Form, "copyImageBarButtonItem_ItemClick");
                // Both selected items take the one copied colour.
                Select(5001, 5002);
                TestHost.Raise(m_Form, "pasteImageBarButtonItem_ItemClick");
                Assert.Equal("11223380", Item<ColorThemeItem>(5001).Resource.ToRGBAString());
                Assert.Equal("11223380", Item<ColorThemeItem>(5002).Resource.ToRGBAString());
            });
        }

        [Fact]
        public void ImageOfAnotherSizeIsRefused()
        {
            Run(() =>
            {
                var item = Item<BmpImageThemeItem>(1401);
                // The stock image of 1401 is 18 wide by 24 high, so a 24 by 18 bitmap is refused
                // and the item stays unthemed.
                Assert.False(SkinEditorForm.SetImage(item, new Bitmap(24, 18)));
                Assert.False(item.IsThemed);
                Assert.True(SkinEditorForm.SetImage(item, new Bitmap(18, 24)));
                Assert.True(item.IsThemed);
            });
        }

        [Fact]
        public void FiltersCombineWithTheCategoryAndTheToggleLiftsThem()
        {
            Run(() =>
            {
                // Theming 5002 gives the themed and unthemed filters something to split.
                Item<ColorThemeItem>(5002).AddTheme();
                Check("filterColorsBarCheckItem", true);
                Assert.Equal(4, View.RowCount);
                // Checking the image filter clears the colour filter, as the next assert shows; 4
                // colour rows and 6 image rows make up the 10 items.
                Check("filterImagesBarCheckItem", true);
                Assert.Equal(6, View.RowCount);
                Assert.False(TestHost.Field<BarCheckItem>(m_Form, "filterColorsBarCheckItem").Checked);
                // Under the image filter no row is themed, since the only themed item, 5002, is a
                // colour, so 0 rows remain.
                Check("filterThemedBarCheckItem", true);
                Assert.Equal(0, View.RowCount);
                Check("filterUnthemedBarCheckItem", true);
                Assert.Equal(6, View.RowCount);

                var tree = TestHost.Field<TreeList>(m_Form, "skinTreeList");
                // The image filter still holds, and the Console category narrows its 6 rows to 3.
                tree.FocusedNode = tree.FindNode(n => n.GetDisplayText(tree.Columns[0]) == "Console");
                Assert.Equal(3, View.RowCount);
                var toggle = TestHost.Field<BarCheckItem>(m_Form, "filterToggleBarCheckItem");
                Assert.True(toggle.Enabled && toggle.Checked);
                Assert.Equal(BarItemVisibility.Always, TestHost.Field<BarStaticItem>(m_Form, "filterAppliedbarStaticItem").Visibility);
                // Unchecking the toggle lifts the filters but keeps the category, so the count
                // goes from 3 to the 5 items under Console, and the toggle disables itself.
                toggle.Checked = false;
                Assert.Equal(5, View.RowCount);
                Assert.False(toggle.Enabled);
                Assert.Equal(BarItemVisibility.Never, TestHost.Field<BarStaticItem>(m_Form, "filterAppliedbarStaticItem").Visibility);
            });
        }

        [Fact]
        public void SearchKeepsTheParentsOfMatchingNodes()
        {
            Run(() =>
            {
                var tree = TestHost.Field<TreeList>(m_Form, "skinTreeList");
                // Setting Text runs the search, which matches part of a name in any case: "peak"
                // finds "Meter Peak".
                TestHost.Field<ButtonEdit>(m_Form, "buttonEdit1").Text = "peak";
                // Flatten lists nodes depth first, so the visible names come in tree order: the
                // root, the categories on the path, then the match.
                var shown = tree.Nodes.SelectMany(Flatten).Where(n => n.Visible).Select(n => n.GetDisplayText(tree.Columns[0]));
                Assert.Equal(new[] { m_Form.Skin.Name, "Console", "Meters", "Meter Peak" }, shown);
                TestHost.Field<ButtonEdit>(m_Form, "buttonEdit1").Text = "nothing like it";
                // Text that matches nothing hides every node, the root included.
                Assert.DoesNotContain(tree.Nodes.SelectMany(Flatten), n => n.Visible);
            });
        }

        /// <summary>
        /// Yields a node before its children, recursively, so the whole tree comes out in
        /// pre-order.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeListNode> Flatten(TreeListNode node)
        {
            return new[] { node }.Concat(node.Nodes.SelectMany(Flatten));
        }

        [Fact]
        public void LayoutGallerySetsTheViewStyle()
        {
            Run(() =>
            {
                // The gallery item's Value is the name of the WinExplorerViewStyle to use.
                TestHost.Raise(m_Form, "viewLayoutRibbonGalleryBarItem_GalleryItemClick", new GalleryItemClickEventArgs(new GalleryItem { Value = "Tiles" }));
                Assert.Equal(WinExplorerViewStyle.Tiles, View.OptionsView.Style);
            });
        }

        [Fact]
        public void TooltipDescribesTheItemUnderTheMouse()
        {
            Run(() =>
            {
                var grid = TestHost.Field<GridControl>(m_Form, "itemsGridControl");
                // Tries points eight pixels apart, row by row, until one is inside item 5001: x is
                // i*8 mod width and y is 8 times the number of whole widths passed, so a width of
                // 400 puts i=50 at (0, 8); First throws if none is found.
                Point point = Enumerable.Range(0, grid.Width * grid.Height / 64).Select(i => new Point(i * 8 % grid.Width, i * 8 / grid.Width * 8))
                    .First(p => View.CalcHitInfo(p).InItem && (View.GetRow(View.CalcHitInfo(p).RowHandle) as ThemeItem)?.ResourceID == 5001);
                // The args carry the grid and the point as the tool tip controller would pass
                // them.
                var args = new ToolTipControllerGetActiveObjectInfoEventArgs(grid, null, point);
                TestHost.Raise(m_Form, "defaultToolTipController_DefaultController_GetActiveObjectInfo", args);
                Assert.Equal("Selected Track", args.Info.Title);
                Assert.Contains("Colour: 4A90D9FF", args.Info.Text);
            });
        }

        [Fact]
        public void FolderChangeReadsTheThemeAgainAndOpenStartsTheHost()
        {
            Run(() =>
            {
                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                foreach (string name in new[] { "TTSImage.dll", "Cakewalk.exe" })
                {
                    File.Copy(Path.Combine(TestHost.Folder, name), Path.Combine(folder, name));
                }
                Skin before = m_Form.Skin;
                // The reload reads the folder from this setting, so it is changed first.
                Settings.Default.SonarFolderPath = folder;
                Task reload = m_Form.ReloadSonarFolderAsync();
                // Wait pumps messages so the reload's continuations on this thread can finish;
                // after 20 seconds it gives up and the asserts below fail.
                TestHost.Wait(() => reload.IsCompleted);
                Assert.NotSame(before, m_Form.Skin);
                Assert.Equal(10, m_Form.Skin.Items.Count);
                Assert.StartsWith(folder, TestHost.Field<SkinEditorSonarResourceDll>(m_Form, "m_SonarResourceDll").FileName);

                Assert.True(m_Form.OpenSonar());
                string log = Path.Combine(folder, "started.log");
                TestHost.Wait(() => File.Exists(log));
                Assert.Single(File.ReadAllLines(log));
            });
        }

        [Fact]
        public void ApplySavesTheTheme()
        {
            Run(() =>
            {
                // Saving to the blank theme copy first gives the form a file for Apply to write
                // to.
                string fileName = TestHost.NewThemeFile();
                m_Form.SaveSkin(fileName);
                Item<ColorThemeItem>(4001).Resource = Color.Lime;
                TestHost.Raise(m_Form, "applySkinBarButtonItem_ItemClick");
                Assert.False(m_Form.Skin.IsDirty);
                // Loading the file again against the stock DLL shows 4001 themed on disk.
                Assert.True(TestHost.Item<ColorThemeItem>(Skin.Load(fileName, TestHost.OpenStock(), false), 4001).IsThemed);
            });
        }

        [Fact]
        public void FindColourShowsOnlyThatColourAndRefusesBadText()
        {
            Run(() =>
            {
                // Six hex digits lack the alpha pair, so the text is refused and all 10 rows stay.
                Assert.False(m_Form.FindColor("4A90D9"));
                Assert.Equal(10, View.RowCount);
                // Spaces are trimmed and lower case is accepted, so this finds 5001's stock colour
                // and shows it alone.
                Assert.True(m_Form.FindColor(" 4a90d9ff "));
                Assert.Equal(5001u, ((ThemeItem)View.GetRow(0)).ResourceID);
                Assert.Equal(1, View.RowCount);
                Assert.Contains("4A90D9FF", TestHost.Field<BarStaticItem>(m_Form, "filterAppliedbarStaticItem").Caption);
            });
        }
    }
}
