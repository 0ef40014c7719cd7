/*
 * Tests saving, loading, importing and exporting themes. Each test builds a skin with a changed
 * image and a changed color, then checks the theme's name, its file name, which items are themed
 * and the dirty flag. Most tests start from SaveThemedSkin, which writes a new theme file.
 * Skin.Load, ImportAsync or a form then reads that file back against TestHost.OpenStock. In the
 * form-based tests, passing a file name to TestHost.WithForm makes the form open with that file as
 * its skin.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace SonarThemeEditor.Tests
{
    public class ThemeFileTests
    {
        /// <summary>
        /// Builds a new skin with two themed items and saves it to a new file, whose path it
        /// returns. Item 1101 gets a 16x16 bitmap with one red pixel at (2,3), and item 4002 gets
        /// the color 1,2,3.
        /// </summary>
        private static string SaveThemedSkin(Action<Skin> change = null)
        {
            Skin skin = TestHost.NewSkin();
            var image = new Bitmap(16, 16);
            image.SetPixel(2, 3, Color.Red);
            TestHost.Item<PngImageThemeItem>(skin, 1101).Resource = image;
            TestHost.Item<ColorThemeItem>(skin, 4002).Resource = Color.FromArgb(255, 1, 2, 3);
            // The optional change runs after both resources are set and before SaveAs, so settings
            // such as IsFactory are written into the file.
            change?.Invoke(skin);
            string fileName = TestHost.NewThemeFile();
            skin.SaveAs(fileName);
            return fileName;
        }

        [Fact]
        public void SavedThemeReopensWithItsItemsAndProperties()
        {
            string fileName = TestHost.NewThemeFile();
            TestHost.WithForm(form =>
            {
                form.Skin.Description = "Quiet";
                form.Skin.Author = "Tester";
                TestHost.Item<ColorThemeItem>(form.Skin, 5001).Resource = Color.FromArgb(255, 9, 8, 7);
                TestHost.Item<PngImageThemeItem>(form.Skin, 1102).AddTheme();
                // While the skin has unsaved changes, the window title ends with an asterisk, " -
                // " and the product name. Saving must remove the asterisk.
                Assert.EndsWith("* - " + System.Windows.Forms.Application.ProductName, form.Text);
                form.SaveSkin(fileName);
                Assert.DoesNotContain("*", form.Text);
            });
            TestHost.WithForm(form =>
            {
                Assert.Equal(fileName, form.Skin.FileName);
                Assert.Equal("Quiet", form.Skin.Description);
                Assert.Equal("Tester", form.Skin.Author);
                // The color 9,8,7 with alpha 255 reads back as "090807FF": red, green, blue, then
                // alpha, each in hex.
                Assert.Equal("090807FF", TestHost.Item<ColorThemeItem>(form.Skin, 5001).Resource.ToRGBAString());
                Assert.True(TestHost.Item<PngImageThemeItem>(form.Skin, 1102).IsThemed);
                // Only the two items changed above count as themed. Description and Author do not
                // add to this count.
                Assert.Equal(2, form.Skin.Items.Count(i => i.IsThemed));
                Assert.False(form.Skin.IsDirty);
            }, fileName);
        }

        [Fact]
        public void FactoryThemeOpensAsNewTheme()
        {
            // A file saved with IsFactory set loads detached from that file: it has no FileName,
            // the flag is cleared and it takes the untitled name, yet its themed image is kept.
            string fileName = SaveThemedSkin(skin => skin.IsFactory = true);
            Skin opened = Skin.Load(fileName, TestHost.OpenStock(), false);
            Assert.Null(opened.FileName);
            Assert.False(opened.IsFactory);
            Assert.Equal(Properties.Resources.UntitledText, opened.Name);
            Assert.True(TestHost.Item<PngImageThemeItem>(opened, 1101).IsThemed);
        }

        [Fact]
        public void SaveAsOfCleanThemeToNewNameSaves()
        {
            Skin skin = Skin.Load(SaveThemedSkin(), TestHost.OpenStock(), false);
            string newName = TestHost.NewThemeFile();
            skin.SaveAs(newName);
            // After SaveAs, Name becomes the new file's name without its extension, even though
            // the loaded theme had no changes.
            Assert.Equal(Path.GetFileNameWithoutExtension(newName), skin.Name);
            Assert.True(TestHost.Item<ColorThemeItem>(Skin.Load(newName, TestHost.OpenStock(), false), 4002).IsThemed);
        }

        [Fact]
        public void SaveRefusesCleanOrUnnamedTheme()
        {
            Skin saved = Skin.Load(SaveThemedSkin(), TestHost.OpenStock(), false);
            // Save throws a plain Exception. For a loaded, unchanged theme its message mentions
            // "no changes"; for a changed theme that was never saved, it mentions "file name".
            Assert.Contains("no changes", Assert.Throws<Exception>(() => saved.Save()).Message);
            Skin unnamed = TestHost.NewSkin();
            unnamed.Author = "Someone";
            Assert.Contains("file name", Assert.Throws<Exception>(() => unnamed.Save()).Message);
        }

        [Fact]
        public void RevertReloadsTheFileDroppingChanges()
        {
            string fileName = SaveThemedSkin();
            TestHost.WithForm(form =>
            {
                TestHost.Item<PngImageThemeItem>(form.Skin, 1101).RemoveTheme();
                Assert.True(form.Skin.IsDirty);
                // Opening the skin's own file again acts as a revert. The load is asynchronous, so
                // the test waits until the task completes before checking.
                Task reload = form.OpenSkinAsync(form.Skin.FileName);
                TestHost.Wait(() => reload.IsCompleted);
                Assert.False(form.Skin.IsDirty);
                Assert.True(TestHost.Item<PngImageThemeItem>(form.Skin, 1101).IsThemed);
            }, fileName);
        }

        [Fact]
        public async Task ImportThemesOnlyResourcesThatDiffer()
        {
            Skin target = TestHost.NewSkin();
            await target.ImportAsync(SaveThemedSkin(), TestHost.OpenStock());
            // The imported image is compared pixel by pixel, so the red pixel at (2,3) must
            // survive the import.
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)TestHost.Item<PngImageThemeItem>(target, 1101).Resource).GetPixel(2, 3).ToArgb());
            Assert.Equal("010203FF", TestHost.Item<ColorThemeItem>(target, 4002).Resource.ToRGBAString());
            // Exactly the two items that differ become themed, and an import leaves the skin
            // dirty.
            Assert.Equal(2, target.Items.Count(i => i.IsThemed));
            Assert.True(target.IsDirty);

            Skin same = TestHost.NewSkin();
            // Importing TTSImage.dll from the test folder leaves the skin empty.
            await same.ImportAsync(Path.Combine(TestHost.Folder, "TTSImage.dll"), TestHost.OpenStock());
            Assert.True(same.IsEmpty);

            // A failed import still ends the update, so later changes mark the theme changed.
            Skin failed = TestHost.NewSkin();
            await Assert.ThrowsAnyAsync<Exception>(() => failed.ImportAsync(TestHost.TempFile("sth"), TestHost.OpenStock()));
            TestHost.Item<ColorThemeItem>(failed, 4002).Resource = Color.Red;
            Assert.True(failed.IsDirty);
        }

        [Fact]
        public void ExportWritesTheThemeFilePreviewAndResources()
        {
            Skin skin = Skin.Load(SaveThemedSkin(), TestHost.OpenStock(), false);
            // A preview image is set so that Export also writes ThemePreview.png next to the .sthx
            // file.
            skin.Image = new Bitmap(4, 4);
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            skin.Export(folder, false);
            Assert.Contains("<Name>" + skin.Name + "</Name>", File.ReadAllText(Path.Combine(folder, skin.Name + ".sthx")));
            Assert.True(File.Exists(Path.Combine(folder, "ThemePreview.png")));
            // Each themed item goes into a Resources subfolder, named by its id and a name: .png
            // for the image, .txt for the color. The names are sorted, so the order the files come
            // back in does not matter.
            Assert.Equal(new[] { "1101 IDB_TRACK_MUTE.png", "4002 IDC_METER_LOW.txt" },
                Directory.GetFiles(Path.Combine(folder, "Resources")).Select(Path.GetFileName).OrderBy(n => n));
        }
    }
}
