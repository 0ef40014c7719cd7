/*
 * A user control that finds, checks and stores the application's installation folder path in the
 * settings. When it loads, it keeps a stored path that passes verification. Otherwise it reads
 * InstallDirectory from the 64-bit local machine registry and adopts that path if it passes. The
 * browse button shows a folder dialog until the user picks a valid folder or cancels, then stores
 * the folder and refreshes the read-only text box. Verification also writes the matched executable
 * name into the settings.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using SonarThemeEditor.Properties;

namespace SonarThemeEditor.Controls.Preferences
{
    public class SonarPreferencesControl : UserControl
    {
        private IContainer components;
        private TextBox textBox1;
        private DevExpress.XtraEditors.SimpleButton browseButton;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private PictureBox pictureBox1;

        public SonarPreferencesControl()
        {
            InitializeComponent();
        }

        private void SonarPreferencesControl_Load(object sender, EventArgs e)
        {
            // A denied registry read, or a value that fails the string cast, leaves the setting
            // unchanged, and the control still loads.
            try
            {
                // The registry is consulted only when the stored path fails, so a valid earlier
                // choice is never replaced.
                if (!VerifySonarInstallationFolder(Settings.Default.SonarFolderPath))
                {
                    string folderPath = null;

                    // The 64-bit view is requested explicitly. If the key or value is missing,
                    // folderPath stays null, and the verification below returns false.
                    using (var key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
                    {
                        using (var subKey = key?.OpenSubKey(@"SOFTWARE\Cakewalk Music Software\Cakewalk\Core"))
                        {
                            folderPath = (string)subKey?.GetValue("InstallDirectory");
                        }
                    }

                    if (VerifySonarInstallationFolder(folderPath))
                    {
                        Settings.Default.SonarFolderPath = folderPath;
                    }
                }
            }
            catch (Exception)
            {
                // Swallow any exception and continue
            }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            var selectedPath = Settings.Default.SonarFolderPath;
            bool result;

            // Each pass opens a fresh dialog that starts at the last rejected folder. Cancelling
            // at any point returns and leaves the setting untouched.
            do
            {
                using (var dialog = new FolderBrowserDialog())
                {
                    dialog.Description = Resources.SonarInstallationFolderMessage;
                    // A missing or empty path falls back to Program Files.
                    dialog.SelectedPath = Directory.Exists(selectedPath) ? selectedPath : Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                    dialog.ShowNewFolderButton = false;
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    selectedPath = dialog.SelectedPath;
                }

                result = VerifySonarInstallationFolder(selectedPath);
                if (!result)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this,
                        $"{selectedPath}\n\nThis folder does not appear to be the Cakewalk by BandLab installation folder, because it does not contain the Cakewalk application and resource files.\n\nPlease select the correct folder.",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            while (!result);

            // The textbox is bound to this setting; reading the binding again shows the new
            // path at once.
            Settings.Default.SonarFolderPath = selectedPath;
            textBox1.DataBindings["Text"].ReadValue();
        }

        internal static bool VerifySonarInstallationFolder(string path)
        {
            // The checks short-circuit left to right, so the executable check and its settings
            // write run only when the folder exists and holds TTSImage.dll.
            return Directory.Exists(path) && File.Exists(Path.Combine(path, "TTSImage.dll")) && IsSonarExecutablePresent(path);
        }

        /// <summary>
        /// Array order sets priority: the first name found on disk wins.
        /// </summary>
        private static readonly string[] SonarExecutableFileNames =
        {
            "Cakewalk.exe"
        };

        private static bool IsSonarExecutablePresent(string path)
        {
            foreach (var executableFileName in SonarExecutableFileNames)
            {
                if (File.Exists(Path.Combine(path, executableFileName)))
                {
                    // Every successful verification, including the ones at load time, overwrites
                    // this setting.
                    Settings.Default.SonarExecutableFileName = executableFileName;
                    return true;
                }
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check matters here.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SonarPreferencesControl));
            browseButton = new DevExpress.XtraEditors.SimpleButton();
            textBox1 = new TextBox();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            pictureBox1 = new PictureBox();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();

            resources.ApplyResources(browseButton, "browseButton");
            browseButton.Name = "browseButton";
            browseButton.Click += browseButton_Click;

            resources.ApplyResources(textBox1, "textBox1");
            textBox1.DataBindings.Add(new Binding("Text", Settings.Default, "SonarFolderPath", true, DataSourceUpdateMode.OnPropertyChanged));
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.Text = Settings.Default.SonarFolderPath;

            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Name = "labelControl2";

            resources.ApplyResources(labelControl3, "labelControl3");
            labelControl3.Name = "labelControl3";

            pictureBox1.Image = Resources.Information_16;
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pictureBox1);
            Controls.Add(labelControl3);
            Controls.Add(labelControl2);
            Controls.Add(textBox1);
            Controls.Add(browseButton);
            Name = "SonarPreferencesControl";
            Load += SonarPreferencesControl_Load;
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
