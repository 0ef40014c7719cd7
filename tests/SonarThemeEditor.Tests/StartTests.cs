using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using SonarThemeEditor.Win32.Resources;
using Xunit;

namespace SonarThemeEditor.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheTemplateCategoriesAndItems()
        {
            TestHost.WithForm(form =>
            {
                // Controls.Find with true searches nested controls as well, so the tree is found
                // wherever it sits.
                var tree = (DevExpress.XtraTreeList.TreeList)form.Controls.Find("skinTreeList", true).Single();
                var root = tree.Nodes[0];
                // The root node shows the skin's name, and the template's top categories follow it
                // in template order.
                Assert.Equal(form.Skin.Name, root.GetDisplayText(tree.Columns[0]));
                Assert.Equal(new[] { "Track View", "Console" }, root.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n.GetDisplayText(tree.Columns[0])));
                var grid = (DevExpress.XtraGrid.GridControl)form.Controls.Find("itemsGridControl", true).Single();
                Assert.Equal(10, ((DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView)grid.MainView).RowCount);
                // The captions of all status bar items are joined, so the version may sit in any
                // of them; it is the same version the stock skin reports below.
                Assert.Contains("27.13.0.100", form.Controls.OfType<DevExpress.XtraBars.Ribbon.RibbonStatusBar>().Single().ItemLinks.Select(l => l.Item.Caption).Aggregate((a, b) => a + b));
            });
        }

        [Fact]
        public void StockThemeHoldsEveryValidTemplateItemUnthemed()
        {
            // A skin loaded with no file name holds the stock theme.
            Skin skin = TestHost.NewSkin();
            Assert.Equal(10, skin.Items.Count);
            Assert.True(skin.IsEmpty);
            Assert.False(skin.IsDirty);
            Assert.DoesNotContain(skin.Items, i => i.ResourceID == 0);
            Assert.Equal("2E3440FF", TestHost.Item<ColorThemeItem>(skin, 4001).Resource.ToRGBAString());
            Assert.Equal("4A90D9FF", TestHost.Item<ColorThemeItem>(skin, 5001).Resource.ToRGBAString());
            Assert.Equal(new Size(18, 24), TestHost.Item<BmpImageThemeItem>(skin, 1401).Resource.Size);
            // CategoryName is the category path without the root, joined by " | ".
            Assert.Equal("Console | Meters", TestHost.Item<ColorThemeItem>(skin, 5002).CategoryName);
            Assert.Equal(new Version(27, 13, 0, 100), skin.SonarResourceDllVersion);
            // A fresh collection loads from the stock DLL with null as its second argument and
            // reports success.
            Assert.True(new ThemeItemCollection().Load(TestHost.OpenStock(), null));
        }

        [Fact]
        public void InstallLanguagePicksTheCultureOfTheStrings()
        {
            // build.sh points Mono's machine registry at a folder of its own.
            using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\Caldelia Music Software"))
            {
                try
                {
                    // A culture name found in the registry value becomes the resources' culture.
                    key.SetValue("Language", "de");
                    new LocalizedString().setLanguage();
                    Assert.Equal("de", Properties.Resources.Culture.Name);
                    // A value that names no culture falls back to English.
                    key.SetValue("Language", "no culture");
                    new LocalizedString().setLanguage();
                    Assert.Equal("en", Properties.Resources.Culture.Name);
                }
                finally
                {
                    // The value and the culture are reset even when an assert fails, so later
                    // tests see the default language.
                    key.DeleteValue("Language");
                    Properties.Resources.Culture = null;
                }
            }
        }

        [Fact]
        public void ReadersFindWhatSaveWrote()
        {
            Skin skin = TestHost.NewSkin();
            skin.Description = "Dark and quiet";
            skin.Author = "Tester";
            skin.Image = new Bitmap(8, 6);
            TestHost.Item<ColorThemeItem>(skin, 5002).Resource = Color.FromArgb(0x40, 0x10, 0x20, 0x30);
            var png = new Bitmap(16, 16);
            png.SetPixel(3, 4, Color.Lime);
            TestHost.Item<PngImageThemeItem>(skin, 1101).Resource = png;
            var bmp = new Bitmap(48, 24);
            bmp.SetPixel(5, 6, Color.Blue);
            TestHost.Item<BmpImageThemeItem>(skin, 1201).Resource = bmp;
            string fileName = TestHost.NewThemeFile();
            // SaveAs writes the theme into the blank DLL copy and clears the dirty flag.
            skin.SaveAs(fileName);
            Assert.False(skin.IsDirty);

            // The saved file is opened as a resource DLL so what was written is read back without
            // Skin.Load.
            using (var dll = new SkinEditorSonarResourceDll(fileName))
            {
                var text = new StringBuilder(255);
                // The description and the theme name, the file name without its extension, are
                // read back as string resources.
                ResourceHelper.LoadString(dll.Handle, 19867, text, 255);
                Assert.Equal("Dark and quiet", text.ToString());
                ResourceHelper.LoadString(dll.Handle, 19861, text, 255);
                Assert.Equal(Path.GetFileNameWithoutExtension(fileName), text.ToString());
                // Only the red, green and blue digits are compared here.
                Assert.Equal("102030", ResourceHelper.LoadColor(dll.Handle, 5002).ToRGBAString().Substring(0, 6));
                Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)ResourceHelper.LoadImage(dll.Handle, ResourceType.PNG, 1101)).GetPixel(3, 4).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)ResourceHelper.LoadImage(dll.Handle, ResourceType.BMP, 1201)).GetPixel(5, 6).ToArgb());
                // The skin's 8 by 6 image is stored as a PNG resource, while 1102, never themed,
                // has none.
                Assert.Equal(new Size(8, 6), ResourceHelper.LoadImage(dll.Handle, ResourceType.PNG, 3984).Size);
                Assert.Null(ResourceHelper.LoadImage(dll.Handle, ResourceType.PNG, 1102));
                // The creation time is stored in universal time and compared to the second; no
                // MODIFIED entry is written.
                Assert.Equal(skin.Created.Value.ToUniversalTime().ToString("s"), ResourceHelper.LoadDateTime(dll.Handle, "THEME", "CREATED").Value.ToString("s"));
                Assert.Null(ResourceHelper.LoadDateTime(dll.Handle, "THEME", "MODIFIED"));
                // Custom THEME resources hold text, and a name that is not there gives null.
                Assert.Equal("sth", ResourceHelper.LoadCustom(dll, "THEME", "TYPE"));
                Assert.Equal("27.13.0.100", ResourceHelper.LoadCustom(dll, "THEME", "TEMPLATE_VERSION"));
                Assert.Null(ResourceHelper.LoadCustom(dll, "THEME", "MISSING"));
            }
        }

        [Fact]
        public void DiscardedUpdateLeavesTheFileAsItWas()
        {
            string fileName = TestHost.NewThemeFile();
            byte[] before = File.ReadAllBytes(fileName);
            IntPtr update = ResourceHelper.BeginUpdateResource(fileName, true);
            Assert.NotEqual(IntPtr.Zero, update);
            ResourceHelper.WriteCustom(update, "THEME", "TYPE", "fth");
            // The writer gathers strings and writes them into the open update on Write.
            var strings = new StringTableWriter(update);
            strings.Add(100, "Dark");
            Assert.True(strings.Write());
            // Ending the update with true discards the custom resource and the strings queued
            // above, so the file's bytes are as before.
            Assert.True(ResourceHelper.EndUpdateResource(update, true));
            Assert.Equal(before, File.ReadAllBytes(fileName));
        }
    }
}
