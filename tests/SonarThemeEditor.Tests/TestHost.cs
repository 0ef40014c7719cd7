using System;
using System.IO;
using System.Linq;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using SonarThemeEditor.Forms;
using SonarThemeEditor.Properties;
using SonarThemeEditor.Win32.Resources;

// The tests share one user interface thread's state (the settings, the template), so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SonarThemeEditor.Tests
{
    /// <summary>
    /// The stand-in host folder that build.sh builds, the stock DLL and template read from it, and temporary files.
    /// </summary>
    internal static class TestHost
    {
        internal static readonly string TestFolder = Path.GetDirectoryName(typeof(TestHost).Assembly.Location);

        internal static readonly string Folder = Path.GetFullPath(Path.Combine(TestFolder, "..", "..", "..", "..", "..", "stubs", "host", "out"));

        private static SkinEditorSonarResourceDll s_StockDll;

        /// <summary>
        /// The stock DLL; the template is read from it again each time, since loading a theme may change it.
        /// </summary>
        internal static SkinEditorSonarResourceDll OpenStock()
        {
            if (s_StockDll == null)
            {
                s_StockDll = new SkinEditorSonarResourceDll(Path.Combine(Folder, "TTSImage.dll"));
            }
            SkinTemplate.RootElement = ResourceHelper.LoadThemeTemplate(s_StockDll);
            return s_StockDll;
        }

        internal static Skin NewSkin()
        {
            return Skin.Load(null, OpenStock(), false);
        }

        internal static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + extension);
        }

        /// <summary>
        /// A new theme file: the copy of BlankTheme.dll that Skin.Save makes next to the program.
        /// </summary>
        internal static string NewThemeFile()
        {
            string fileName = TempFile(Settings.Default.UserExtension);
            File.Copy(Path.Combine(TestFolder, "BlankTheme.dll"), fileName);
            return fileName;
        }

        internal static T Item<T>(Skin skin, uint resourceID) where T : ThemeItem
        {
            return ThemeItem.Cast<T>(skin.Items.Single(i => i.ResourceID == resourceID));
        }

        /// <summary>
        /// Starts the editor on the stand-in host folder, waits until its theme is shown and runs the test on it.
        /// </summary>
        internal static void WithForm(Action<SkinEditorForm> test, params string[] args)
        {
            OnUiThread(() =>
            {
                Settings.Default.SonarFolderPath = Folder;
                using (var form = new SkinEditorForm(args))
                {
                    form.Show();
                    Wait(() => form.Skin != null);
                    test(form);
                }
            });
        }

        private static readonly BlockingCollection<Action> s_UiWork = new BlockingCollection<Action>();

        /// <summary>
        /// Every form lives on one thread, since Mono hands the continuations of a form's awaits to the thread that
        /// first used Windows Forms.
        /// </summary>
        private static void OnUiThread(Action action)
        {
            if (s_UiThread == null)
            {
                s_UiThread = new Thread(() =>
                {
                    foreach (Action work in s_UiWork.GetConsumingEnumerable())
                    {
                        work();
                    }
                }) { IsBackground = true };
                s_UiThread.SetApartmentState(ApartmentState.STA);
                s_UiThread.Start();
            }
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                s_UiWork.Add(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionDispatchInfo.Capture(ex);
                    }
                    done.Set();
                });
                done.Wait();
            }
            error?.Throw();
        }

        private static Thread s_UiThread;

        /// <summary>
        /// Calls one of the form's event handlers, as its control would.
        /// </summary>
        internal static void Raise(object form, string handler, EventArgs args = null)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, args });
        }

        internal static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        internal static void Wait(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(20);
            while (!condition() && (DateTime.Now < end))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
