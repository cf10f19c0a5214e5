/*
 * Drives a paged WPF installer wizard: the constructor checks the OS, any same-version install and
 * any sibling variant install recorded in the registry, then opens either an error finish page or
 * the Existing/Welcome page. Each show*Page method sets curPage, relabels the three shared buttons
 * and reveals the controls whose Tag names that page, so Middlebtn_Click and Leftbtn_Click can
 * switch on curPage to move forward or back. The Directory page creates and validates the target
 * folder, and the Installation page runs extraction on a BackgroundWorker whose progress and
 * result reach the UI thread. Every route ends in exitInstaller or a direct Shutdown, which can
 * launch the installed executable first.
 */
using Common;
using Installer.PostAction;
using NLog;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Management;
using Microsoft.Win32;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Brushes = System.Windows.Media.Brushes;
using Native.Assembly.Loader;
using Microsoft.Win32.TaskScheduler;

namespace Installer.Views
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Class-scoped NLog logger; the static getAssemblyVersion cannot use it and logs through
        /// Logging.Log instead.
        /// </summary>
        NLog.Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Process exit code handed to Shutdown by exitInstaller; it stays 0 unless the install or
        /// .NET worker stores a result.
        /// </summary>
        private int _exitCode;
        /// <summary>
        /// Wizard states; curPage holds one, and its name doubles as the Tag text that
        /// showAllTaggedControls matches.
        /// </summary>
        private enum pageState
        {
            DotNetCheck,
            Existing,
            Attention,
            Welcome,
            License,
            Directory,
            Installation,
            Finish,
            Done,
        }

        /// <summary>
        /// Replaced by the constructor's first page call; Leftbtn_Click sends any state it does not
        /// list, this one included, to the Welcome page.
        /// </summary>
        private pageState curPage = pageState.Existing;
        /// <summary>
        /// Starts as the constructor argument and is replaced with the text box value once the
        /// Directory page validates it; the folder dialog also opens here.
        /// </summary>
        private string _installDir = "";
        /// <summary>
        /// Parent folder picked in the browse dialog, before the payload tail is appended;
        /// canCreateDirectory fills it with the Program Files root when empty.
        /// </summary>
        private string _userChosenInstallDir = "";
        /// <summary>
        /// Computed once in the constructor; decides whether the Existing page is shown and whether
        /// Back can return to it.
        /// </summary>
        private bool _isAlreadyInstalled = false;

        (bool isInstalled, string dispName, string installLocation)
            _tupleVariantInstall =
            (false, "", "");

        /// <summary>
        /// Looks up UI strings by key; the pages then substitute placeholders such as {ProductName}
        /// into the results.
        /// </summary>
        private Polyglotter translator;

        /// <summary>
        /// Both registry checks run before InitializeComponent, so their results are ready when the
        /// first page is chosen below.
        /// </summary>
        public MainWindow(string installDirParam, string lang)
        {
            _isAlreadyInstalled = isAlreadyInstalled();
            _tupleVariantInstall = isTBVariantInstalled();

            // A plain substring test over the whole command line, so "--concurrent" anywhere in it
            // lets installation continue beside a detected variant.
            bool bAllowConcurrentInstall = Environment.CommandLine.Contains("--concurrent");

            InitializeComponent();

            Log.Info("MainWindow initialized");

            translator = new Polyglotter(lang);
            Log.Info("Using language: " + translator.Language);

            // The same translated title fills both the OS title bar and the custom title label.
            var tempTitle = translator.translate("installer.window.title").Replace("{ProductName}", Constants.Codegen_Uninstall_ProductName);
            Title = tempTitle;
            windowTitleLabel.Content = tempTitle;
            Log.Info("Using window title: " + tempTitle);

            Log.Info("Allow concurrent is: " + bAllowConcurrentInstall);

            _installDir = installDirParam;

            // The Directory page later reads the install path back from this text box, so a
            // command-line directory flows through it unchanged unless the user browses.
            this.pathTextBox.Text = installDirParam;

            // The OS check takes priority: on an old OS the user gets the failure page even if a
            // variant is also installed.
            if (Security.isPreWin10())
            {
                Log.Info("OS detected is preWin10, moving to finish page");
                showFinishPageBadOS();

            }
            else if (!bAllowConcurrentInstall && _tupleVariantInstall.isInstalled)
            {
                Log.Info("Detected Toolbox variant already installed");
                showFinishPageVariantAlreadyInstalled();
            }
            else
            {
                // showExistingPage falls through to the Welcome page when no same-version install
                // was detected.
                showExistingPage();

            }

        }

        /// <summary>
        /// One handler is shared by the custom close and minimize buttons, so the sender decides
        /// the action; closing shuts down with the default exit code.
        /// </summary>
        private void ImageButton_Click(object sender, RoutedEventArgs e)
        {
            if(sender.Equals(closeBtn))
            {
                System.Windows.Application.Current.Shutdown();
            }
            if(sender.Equals(minBtn))
            {
                System.Windows.Application.Current.MainWindow.WindowState = WindowState.Minimized;
            }
        }

         /// <summary>
         /// DragMove is only valid while the left button is held, so the check avoids the exception
         /// it raises otherwise; this lets the borderless window be dragged.
         /// </summary>
         private void btn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        /// <summary>
        /// Resets the page before a new set of controls is revealed; only direct Control children
        /// of myGrid are touched.
        /// </summary>
        public void hideAllControls()
        {
            // This is a global property invisible to showAllTaggedControls.
            // Other controls are tagged and will be set accordingly in showAllTaggedControls
            logoPictureBox.Visibility = Visibility.Hidden;

            // Iterate over UI elements and find all Control types
            var panel = (Panel) FindName("myGrid");
            // ToList takes a snapshot of the children first; nested controls follow their
            // container's visibility rather than being set one by one.
            foreach (Control ctrl in panel.Children.Cast<FrameworkElement>().ToList().OfType<Control>())
            {
                ctrl.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Matching is a case-insensitive substring test, so a control tagged "Welcome,License" is
        /// shown for both "Welcome" and "License"; untagged controls, and every control when tag is
        /// null or empty, stay hidden.
        /// </summary>
        public void showAllTaggedControls(string tag)
        {
            hideAllControls();

            // Iterate over UI elements and find all Control types
            var panel = (Panel)FindName("myGrid");
            foreach (Control ctrl in panel.Children.Cast<FrameworkElement>().ToList().OfType<Control>())
            {
                if (ctrl.Tag != null)
                {
                    string controlTag = ctrl.Tag.ToString();

                    // A tag that merely contains the page name also matches, e.g. "Install" would
                    // match a control tagged "Installation".
                    if (!string.IsNullOrEmpty(tag) && controlTag.ToLowerInvariant().Contains(tag.ToLowerInvariant()))
                    {
                        ctrl.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Acts as a gate between the License and Directory pages: with a high enough .NET version
        /// it goes straight to the Directory page and is never seen.
        /// </summary>
        private void showDotNetCheckPage()
        {
            curPage = pageState.DotNetCheck;
            int dotNetVersion = DotNetUtils.getDotNetVersion();
            // In testing mode the version check is bypassed so the page always appears, whatever
            // .NET is installed.
            if (!DotNetUtils.isTestingMode())
            {
                // Either threshold suffices; a version at or above the Win10-specific constant or
                // the general 4.7.2 constant skips the page.
                if (dotNetVersion >= DotNetUtils._dotNetVersion472Win10Special ||
                    dotNetVersion >= DotNetUtils._dotNetVersion472)
                {
                    Log.Info("Skipping DotNetCheck page.");
                    showDirectoryPage();
                    return;
                }
            }

            Log.Info("Showing DotNetCheck page");

            welcometitle.Text = translator.translate("existing.page.dotnet.title");

            string tempText1 = translator.translate("existing.page.dotnet.version.text").Replace("{ProductName}", Constants.Codegen_Uninstall_ProductName);
            tempText1 = tempText1.Replace("{Version}", DotNetUtils._requiredDotNetVersionString);

            string tempText2 = translator.translate("existing.page.dotnet.continue.text");
            tempText2 = tempText2.Replace("{Version}", DotNetUtils._requiredDotNetVersionString);

            string tempText3 = translator.translate("existing.page.dotnet.relaunch.text");

            // The three translated paragraphs are joined with newlines into a single Run inside
            // the rich text box.
            string combinedText = tempText1 + "\n" + tempText2 + "\n" + tempText3;

            welcomeText.Document.Blocks.Clear();
            welcomeText.Document.Blocks.Add(new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(combinedText)));

            // curPage was set to DotNetCheck above, so controls tagged with that name are
            // revealed.
            showAllTaggedControls(curPage.ToString());

            logoPictureBox.Visibility = Visibility.Visible;
            // The hyperlink text block is handled by hand here and on other pages because
            // hideAllControls does not reset it.
            TextBlockWithHyperlinkA.Visibility = Visibility.Hidden;

            leftbtn.Content = translator.translate("back.button");
            leftbtn.IsEnabled = true;

            middlebtn.Content = translator.translate("continue.button");
            middlebtn.IsEnabled = true;

            rightbtn.Content = translator.translate("cancel.button");
            rightbtn.IsEnabled = true;
        }

        /// <summary>
        /// Shown only when the same product version is already installed; it offers a link to run
        /// it or a checkbox to continue reinstalling.
        /// </summary>
        private void showExistingPage()
        {
            curPage = pageState.Existing;
            // Nothing to report, so control moves through Attention straight to Welcome.
            if (!_isAlreadyInstalled)
            {
                Log.Info("Skipping Existing page.");
                showAttentionPage();
                return;
            }
            Log.Info("Showing Existing page");


            welcometitle.Text = translator.translate("attention.page.title");

            string tempText = translator.translate("existing.page.text").Replace("{ProductName}", Constants.Codegen_Uninstall_ProductName);

            welcomeText.Document.Blocks.Clear();
            welcomeText.Document.Blocks.Add(new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(tempText)));

            showAllTaggedControls(curPage.ToString());
            logoPictureBox.Visibility = Visibility.Visible;
            TextBlockWithHyperlinkA.Visibility = Visibility.Visible;
            TextBlockWithHyperlinkA.Text = translator.translate("existing.link.text").Replace("{ProductName}", Constants.Codegen_Uninstall_ProductName);

            middlebtn.Content = translator.translate("continue.button");
            // Continue starts disabled until the checkbox is ticked; the checkbox handlers keep
            // the button in step afterwards, and returning here keeps a previous tick.
            middlebtn.IsEnabled = (midCheckBoxA.IsChecked == true);

            midCheckBoxA.Content = translator.translate("attention.page.checkbox.text").Replace("{ProductName}", Constants.Codegen_Uninstall_ProductName);
            rightbtn.Content = translator.translate("cancel.button");
        }

        /// <summary>
        /// Attention has no page of its own; it records the state and immediately hands off to
        /// Welcome, which overwrites curPage.
        /// </summary>
        private void showAttentionPage()
        {
            curPage = pageState.Attention;

            showWelcomePage();
        }

        private void showWelcomePage()
        {
            curPage = pageState.Welcome;
            Log.Info("Showing Welcome page");

            // Re-enabled here because the Existing page may have left it disabled with its
            // checkbox unticked.
            middlebtn.IsEnabled = true;
            TextBlockWithHyperlinkA.Visibility = Visibility.Hidden;
            string nextText = translator.translate("next.button");
            welcometitle.Text = translator.translate("welcome.page.title").Replace("{ProductName}", Constants.Codegen_Uninstall_ProductName);

            string tempText = translator.translate("welcome.page.text").Replace("{ProductName}", Constants.Codegen_Uninstall_ProductName);
            // The {Next} placeholder gets the same translated label as the button so the
            // instructions match it.
            tempText = tempText.Replace("{Next}", nextText);

            welcomeText.Document.Blocks.Clear();
            welcomeText.Document.Blocks.Add(new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(tempText)));

            showAllTaggedControls(curPage.ToString());
            logoPictureBox.Visibility = Visibility.Visible;

            middlebtn.Content = nextText;
            rightbtn.Content = translator.translate("cancel.button");

            // Back is offered only when there is an Existing page to return to; Leftbtn_Click
            // applies the same condition.
            if (_isAlreadyInstalled)
            {
                leftbtn.Visibility = Visibility.Visible;
                leftbtn.Content = translator.translate("back.button");
            }
        }

        /// <summary>
        /// Loads the RTF licence resource and gates Next on the acceptance checkbox.
        /// </summary>
        private void showLicensePage()
        {
            curPage = pageState.License;
            Log.Info("Showing License page");

            showAllTaggedControls(curPage.ToString());
            logoPictureBox.Visibility = Visibility.Visible;

            welcometitle.Text = translator.translate("license.page.title");

            licenseLowText.Text = translator.translate("license.page.text").Replace("{ProductName}", Constants.Codegen_Uninstall_ProductName);
            leftCheckBox.Content = translator.translate("license.checkbox.text");
            // Mirrors the checkbox state so that going Back and returning keeps a prior
            // acceptance.
            middlebtn.IsEnabled = (leftCheckBox.IsChecked == true);

            middlebtn.Content = translator.translate("next.button");
            rightbtn.Content = translator.translate("cancel.button");
            leftbtn.Content = translator.translate("back.button");

            // The resource string is turned into UTF-8 bytes because the RichTextBox selection
            // loads RTF from a stream.
            string tempEULAText = Properties.Resources.license;

            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(tempEULAText)))
            {
                // Selecting everything first makes Load replace the whole document instead of
                // inserting at the caret.
                eulaText.SelectAll();
                eulaText.Selection.Load(ms, DataFormats.Rtf);
                // Collapsing the selection to the start removes the select-all highlight after
                // loading.
                TextPointer startFrom = eulaText.Document.ContentStart.GetPositionAtOffset(0);
                eulaText.Selection.Select(startFrom, startFrom);
            }
        }

        /// <summary>
        /// Reached from the DotNetCheck gate; Install on this page first creates and then validates
        /// the folder typed or browsed into pathTextBox.
        /// </summary>
        private void showDirectoryPage()
        {
            curPage = pageState.Directory;
            Log.Info("Showing Directory page");

            // All three buttons are re-enabled explicitly because beginDotNetInstall can leave
            // them disabled.
            leftbtn.IsEnabled = true;
            middlebtn.IsEnabled = true;
            rightbtn.IsEnabled = true;

            showAllTaggedControls(curPage.ToString());
            welcometitle.Text = translator.translate("directory.page.title");
            groupBox1.Header = translator.translate("directory.page.groupbox.text");

            string browseText = translator.translate("browse.button");

            browsebtn.Content = browseText;

            middleText.Text = translator.translate("directory.page.text").Replace("{ProductName}", Constants.Codegen_Uninstall_ProductName);
            // {Browse} and, below, {Install} take the translated button labels so the instructions
            // name the real buttons.
            middleText.Text = middleText.Text.Replace("{Browse}", browseText);

            string installText = translator.translate("install.button");
            middlebtn.Content = installText;

            bottomMiddleText.Text = translator.translate("directory.page.click.install").Replace("{Install}", installText);

            rightbtn.Content = translator.translate("cancel.button");
            leftbtn.Content = translator.translate("back.button");

            logoPictureBox.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Any code other than Success, PartialSuccess included, shows the generic error text and
        /// failure title instead of the normal finish text.
        /// </summary>
        private void showFinishPage(ExitCode exitCode)
        {
            Log.Info("Showing Finish page");
            Log.Info("Finish page has exit code of: " + (int)exitCode);

            // A literal tag is used because curPage is only set to Finish at the end of this
            // method.
            showAllTaggedControls("Finish");

            string finishText = translator.translate("finish.button");
            string bodyText = translator.translate("finish.page.text").Replace("{ProductName}", Constants.Codegen_Uninstall_ProductName);
            bodyText = bodyText.Replace("{Finish}", finishText);
            string finishTitle = translator.translate("finish.page.title");

            // Let the user know they can run Toolbox if the appropriate executable was found in the registry installer action
            runCheckbox.Content = translator.translate("finish.page.checkbox.text").Replace("{title}", Constants.Codegen_Uninstall_ProductName);

            if (exitCode != ExitCode.Success)
            {
                bodyText = translator.translate("finish.page.error");
                finishTitle = translator.translate("finish.page.failure.title");
                runCheckbox.Visibility = Visibility.Hidden;
            }
            else if (!string.IsNullOrEmpty(getToolboxPath()))
            {
                runCheckbox.Visibility = Visibility.Visible;
            }
            else
            {
                Log.Info("Not showing run checkbox since launcher not found.");
            }


            logoPictureBox.Visibility = Visibility.Visible;

            welcomeText.Document.Blocks.Clear();
            welcomeText.Document.Blocks.Add(new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(bodyText)));

            welcometitle.Text = finishTitle;
            middlebtn.Content = finishText;
            // Setting Finish makes the middle button route to exitInstaller.
            curPage = pageState.Finish;
        }

        /// <summary>
        /// Terminal page for an unsupported OS; its middle button reads Cancel but, with curPage at
        /// Finish, still routes to exitInstaller.
        /// </summary>
        private void showFinishPageBadOS()
        {
            Log.Info("Finish page for bad OS is displayed");

            showAllTaggedControls("Finish");

            string bodyText = translator.translate("finish.page.os.error");
            string finishTitle = translator.translate("finish.page.failure.title");

            runCheckbox.Visibility = Visibility.Hidden;
            TextBlockWithHyperlinkA.Visibility = Visibility.Hidden;
            logoPictureBox.Visibility = Visibility.Visible;

            welcomeText.Document.Blocks.Clear();
            welcomeText.Document.Blocks.Add(new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(bodyText)));

            welcometitle.Text = finishTitle;
            middlebtn.Content = translator.translate("cancel.button");
            curPage =  pageState.Finish;
        }

        /// <summary>
        /// Terminal page shown when another variant is installed and --concurrent was not given; it
        /// names the variant found and the machine's manufacturer.
        /// </summary>
        private void showFinishPageVariantAlreadyInstalled()
        {
            Log.Info("Finish page for Toolbox variant already installed is displayed");
            var machinemanufacturer = getManufacturer();

            // This text uses $-style placeholders rather than the {Name} form used elsewhere;
            // getManufacturer returns lowercase and it is upper-cased here.
            var bodyText = translator.translate("attention.page.text3").Replace("$Manufacturer", machinemanufacturer.ToUpper());
            // dispName holds the registry subkey name found by isTBVariantInstalled.
            bodyText = bodyText.Replace("$InstalledAppName", _tupleVariantInstall.dispName);

            showAllTaggedControls("Finish");

            runCheckbox.Visibility = Visibility.Hidden;
            TextBlockWithHyperlinkA.Visibility = Visibility.Hidden;
            logoPictureBox.Visibility = Visibility.Visible;

            welcomeText.Document.Blocks.Clear();
            welcomeText.Document.Blocks.Add(new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(bodyText)));

            welcometitle.Text = translator.translate("attention.page.title");
            middlebtn.Content = translator.translate("cancel.button");
            curPage = pageState.Finish;
        }

        /// <summary>
        /// The Installation state is set before installFiles starts so the page shows the progress
        /// controls while the worker runs.
        /// </summary>
        private void showInstallPage()
        {
            Log.Info("Showing Install page");

            welcometitle.Text = translator.translate("installation.page.title");

            showAllTaggedControls("Installation");
            logoPictureBox.Visibility = Visibility.Visible;

            curPage = pageState.Installation;

            installFiles(_installDir);
        }

        /// <summary>
        /// Returns the full path of the launch executable under the registered InstallLocation, or
        /// null when the key, value or file is missing or the registry read throws.
        /// </summary>
        private string getToolboxPath()
        {
            try
            {

                //
                // Find the uninstall registry hive and then get the InstallLocation which has the path to the toobox executable
                //
                var registryKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\" + Constants.Codegen_Uninstall_ProductName;
                // The 64-bit registry view is requested explicitly so the same hive is read
                // whether this process runs as 32- or 64-bit.
                using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    // Opening the key for writing can throw when access is denied; the outer catch
                    // turns that into null.
                    using (RegistryKey showKey = hklm.OpenSubKey(registryKeyPath, /*writable*/ true))
                    {
                        if (showKey?.GetValue("InstallLocation") != null)
                        {

                            string tbDirectory = (string)showKey.GetValue("InstallLocation");
                            string tbExecutableFilename = Constants.Codegen_Launch_ExecutableName;
                            // E.g. InstallLocation "D:\Apps\X" with executable name "run.exe"
                            // gives "D:\Apps\X\run.exe".
                            string tbExeFullPath = Path.Combine(tbDirectory, tbExecutableFilename);

                            if (File.Exists(tbExeFullPath))
                            {
                                return tbExeFullPath;
                            }
                            else
                            {
                                Log.Info("Did not find Toolbox at: " + tbExeFullPath);
                                return null;
                            }

                        }
                        else
                        {
                            Log.Info("Did not find registry InstallLocation at: " + registryKeyPath);
                            return null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Info("Exception occured trying to read uninstall registry: " + e);
                return null;
            }
        }

        /// <summary>
        /// Common exit path: optionally starts the installed executable, then ends the application
        /// with _exitCode.
        /// </summary>
        private void exitInstaller()
        {
            string exePath = getToolboxPath();

            // Both conditions are needed: the checkbox may be ticked while the lookup fails, and
            // on some pages the checkbox is hidden.
            if (runCheckbox.IsChecked == true && !string.IsNullOrEmpty(exePath))
            {
                try
                {
                    string cwd = Path.GetDirectoryName(exePath);
                    ProcessStartInfo p = new ProcessStartInfo();
                    p.FileName = exePath;
                    p.Arguments = "";
                    // Without the shell the process is started directly from the path, with its
                    // own folder as working directory.
                    p.UseShellExecute = false;
                    p.WorkingDirectory = Path.GetDirectoryName(exePath);
                    Log.Info("Launching from UI: " + exePath + ", CWD: " + cwd);
                    Process.Start(p);
                }
                catch (Exception e)
                {
                    // A failed launch is only logged; shutdown still happens below.
                    Log.Info("Error occured trying to run Toolbox from installer UI: " + e);
                }
            }
            else
            {
                Log.Info("Not Launching. Box is checked is: " + runCheckbox.IsChecked);
            }
            System.Windows.Application.Current.Shutdown(_exitCode);
        }

        /// <summary>
        /// Runs extraction and post-install actions off the UI thread; the worker reports progress
        /// with a translation key as UserState, which InternalProgressChanged turns into text.
        /// </summary>
        private void installFiles(string installDir)
        {
            try
            {
                installProgBar.IsIndeterminate = false;
                BackgroundWorker worker = new BackgroundWorker();
                worker.WorkerReportsProgress = true;
                // The worker is created on the UI thread, so ProgressChanged and
                // RunWorkerCompleted run on it and may touch controls directly.
                worker.ProgressChanged += new ProgressChangedEventHandler(InternalProgressChanged);

                worker.DoWork += (s1, e1) =>
                {
                    try
                    {
                        (ExitCode code, string actionResult) = Extract.ExtractAndRunActions(installDir, false, worker);

                        // Set the progress to 100% so we can create some delay before the extraction finished results are shown.
                        worker.ReportProgress(100, "installation.page.finished");
                        // The ExitCode from extraction becomes the worker result; actionResult is
                        // not used here.
                        e1.Result = code;
                        Thread.Sleep(200);
                    }
                    catch (Exception ex)
                    {
                        string msg = "General failure from ExtractAndRunActions when running installation worker";
                        Log.Error(ex, msg);
                        TelemetryHelper.pushTelemetryExceptionRecord(ex, optionalString.makeOptional(msg));
                        // Setting a result keeps the completed handler from throwing when it reads
                        // Result; that handler then sees a non-zero code and shows the finish page
                        // again with PartialSuccess.
                        e1.Result = ExitCode.FileExtractionFailure;  
                        // DoWork runs on a pool thread, so the page change is marshalled through
                        // the Dispatcher.
                        Dispatcher.Invoke(() => showFinishPage(ExitCode.FileExtractionFailure));

                    }
                };

                worker.RunWorkerCompleted += (s1, e1) =>
                {
                    try
                    {

                        Log.Info("Install actions complete, showing finish page.");

                        // The boxed ExitCode is read back as an int and kept for the process exit
                        // code.
                        _exitCode = (int)e1.Result;

                        TelemetryHelper.pushTelemetryInstallRecord("run_install", string.Format("Completed gracefully with exit code: {0}", _exitCode));

                        // Zero maps to Success and any other value to PartialSuccess, so a
                        // non-zero extraction code shows the failure text on the finish page.
                        ExitCode code = (_exitCode == 0) ? ExitCode.Success : ExitCode.PartialSuccess;
                        showFinishPage(code);
                    }
                    catch (Exception ex)
                    {
                        string msg = "General failure from RunWorkerCompletedEventHandler when running installation worker";
                        Log.Error(ex, msg);
                        TelemetryHelper.pushTelemetryExceptionRecord(ex, optionalString.makeOptional(msg));
                        _exitCode = (int)ExitCode.FileExtractionFailure;
                        showFinishPage(ExitCode.FileExtractionFailure);
                    }
                };

                worker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                string msg = "General failure when running installation worker";
                Log.Error(ex, msg);
                TelemetryHelper.pushTelemetryExceptionRecord(ex, optionalString.makeOptional(msg));
                // If the worker could not even be started, the installer quits at once with
                // PartialSuccess and shows no finish page.
                System.Windows.Application.Current.Shutdown((int)ExitCode.PartialSuccess);
            }
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call; UserState must be a translation key
        /// string or the cast fails.
        /// </summary>
        void InternalProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            installProgBar.Value = e.ProgressPercentage;
            progBarText.Text = translator.translate((string)e.UserState);

            Log.Info("InternalProgressChanged hit: " + e.ProgressPercentage);
        }


        /// <summary>
        /// Get the Manufacturer name in lowercase
        /// </summary>
        private string getManufacturer()
        {
            // Queries WMI for BIOS data and reads the first result only.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BIOS"))
            {
                using (ManagementObjectCollection information = searcher.Get())
                {
                    using (ManagementObject manObj = information.OfType<ManagementObject>().FirstOrDefault())
                    {
                        // With no BIOS object manObj is null, the indexer throws, and the catch
                        // returns an empty string.
                        try { return manObj["Manufacturer"] != null ? (manObj["Manufacturer"]).ToString().ToLower() : ""; }
                        catch (Exception) { return ""; }
                    }
                }
            }
        }

        /// <summary>
        /// Reads this installer's file version; isAlreadyInstalled compares it with the registered
        /// DisplayVersion.
        /// </summary>
        public static String getAssemblyVersion()
        {
            try
            {
                return System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
            }
            catch (Exception e)
            {
                Logging.Log.Error(e, "Could not extract FileVersion from the installer.");
                return null;
            }

        }
        private bool isAlreadyInstalled()
        {
            try
            {
                using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    // 'DisplayVersion'
                    using (RegistryKey showKey = hklm.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + Constants.Codegen_Uninstall_ProductName))
                    {
                        // A missing key leaves showKey null, so every value below becomes null and
                        // the check returns false.
                        string registryDisplayVersion = (string)showKey?.GetValue("DisplayVersion");
                        string installerProductVersion = getAssemblyVersion();
                        // Path.GetDirectoryName of a null UninstallString gives null, which the
                        // next test catches.
                        string installedUninstallStringDir =
                            Path.GetDirectoryName((string)showKey?.GetValue("UninstallString"));

                        if (installedUninstallStringDir == null ||
                            installerProductVersion == null ||
                            registryDisplayVersion == null ||
                            installerProductVersion != registryDisplayVersion)
                        {
                            return false;
                        }
                        string installedUninstallExeName = "uninstaller.exe";
                        // The uninstaller file must still exist; a registry entry alone does not
                        // count as installed.
                        return File.Exists(Path.Combine(installedUninstallStringDir, installedUninstallExeName));
                    }
                }
            }
            catch
            {
                // Any registry or path exception counts as not installed, so the wizard continues
                // as a fresh install.
                return false;
            }

        }

        /// <summary>
        /// Looks for another product variant recorded under a shared registry key and returns the
        /// first one whose folder looks populated; the tuple names differ from the field's, but
        /// assignment goes by position.
        /// </summary>
        private (bool isInstallPresent, string productNameInRegistry, string installLocation) isTBVariantInstalled()
        {
            var registryKeyPathOfTBVariants = @"Software\PelviMex\Installed";
            using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            {
                // A missing parent key means no variants, answered before any subkey is examined.
                using (RegistryKey showKey = hklm.OpenSubKey(registryKeyPathOfTBVariants, /*writable*/ true))
                {
                    if (showKey == null)
                        return (false, "", "");

                    // Retrieve all subkeys in the "HKEY_LOCAL_MACHINE\SOFTWARE\PelviMex\Installed" registry key
                    var variantsFoundInstalled = showKey.GetSubKeyNames();

                    foreach (var installedVariant in variantsFoundInstalled)
                    {
                        try
                        {
                            // This product's own entry is skipped case-insensitively so an earlier
                            // install of it never blocks installation.
                            if (installedVariant.Equals(Constants.Codegen_Uninstall_ProductName, StringComparison.OrdinalIgnoreCase))
                            {
                                Log.Info("Variant install check: skip registry variant check of this product");
                                continue;
                            }

                            if (string.IsNullOrEmpty(installedVariant))
                                continue;

                            var registryKeyValue = registryKeyPathOfTBVariants + @"\" + installedVariant;

                            // Each subkey is opened by full path from the machine root.
                            using (RegistryKey keyTemp = hklm.OpenSubKey(registryKeyValue, /*writable*/ true))
                            {
                                if (keyTemp?.GetValue("InstallLocation") != null)
                                {
                                    string tbDirectory = Convert.ToString(keyTemp.GetValue("InstallLocation"));
                                    Log.Info("Variant install check: Found InstallLocation registry with value: " + tbDirectory);

                                    string tbExeFullPath = Path.Combine(tbDirectory, Constants.Codegen_Shortcut_Startmenu_Executable);

                                    // Evidence of an install is either the start-menu executable
                                    // in InstallLocation or more than 10 files at its top level,
                                    // e.g. 11 files qualify and 10 do not.
                                    if (File.Exists(tbExeFullPath))
                                    {
                                        Log.Info("Variant install check: Found existing variant executable: " + tbExeFullPath);
                                        return (true, installedVariant, tbDirectory);
                                    }
                                    else if (Directory.GetFiles(tbDirectory, "*", SearchOption.TopDirectoryOnly).Length > 10)
                                    {
                                        Log.Info("Variant install check: Found existing variant files in: " + tbDirectory);
                                        return (true, installedVariant, tbDirectory);
                                    }

                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                }
            }

            return (false, "", "");
        }



        /// <summary>
        /// Lets the user pick a parent folder and writes parent plus payload tail into the text
        /// box, then validates it right away so errors show before Install is clicked.
        /// </summary>
        private void showFolderDialog()
        {
            using (System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                fbd.SelectedPath = _installDir;
                System.Windows.Forms.DialogResult result = fbd.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK && !string.IsNullOrWhiteSpace(fbd.SelectedPath))
                {
                    _userChosenInstallDir = fbd.SelectedPath;
                    // The tail's forward slashes become backslashes, so a tail "a/b" under
                    // "D:\Apps" gives "D:\Apps\a\b".
                    string combinedDir = Path.Combine(_userChosenInstallDir, Constants.Codegen_Payload_TopLevelDirectoryTail.Replace("/", "\\"));
                    pathTextBox.Text = combinedDir;
                    // The result is ignored; the call only fills or clears pathErrorBox, and
                    // Install validates again.
                    isValidInstallDirectory();
                }
            }
        }

        //
        // Returns the number of available free bytes at the path specified
        //
        private long AvailableSpace(string path)
        {
            try
            {
                // Uses the first character of the path root as the drive letter, e.g. "D:\Apps"
                // gives "D".
                string driveLetter = Path.GetPathRoot(path).Substring(0, 1);
                DriveInfo d = new DriveInfo(driveLetter);
                return d.AvailableFreeSpace;
            }
            catch (Exception)
            {
                // On failure, such as a UNC root whose first character is a backslash, it returns
                // exactly 500 MiB (524,288,000 bytes), which equals the required space and so
                // passes the check in isValidInstallDirectory.
                return 500L * 1024 * 1024;
            }
        }

        /// <summary>
        /// Requires no invalid path characters plus a non-empty root and parent: "C:\Apps" passes,
        /// while "C:\" (no parent) and the relative "Apps\x" (no root) fail; a null path throws and
        /// is caught as invalid.
        /// </summary>
        private bool IsDirPathValid(string path)
        {
            try
            {
                if(path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                { 
                    return false; 
                }
        
                string root = Path.GetPathRoot(path);
                string dirName = Path.GetDirectoryName(path);
                if (String.IsNullOrEmpty(root) || String.IsNullOrEmpty(dirName))
                {
                    return false;
                }

                return true;

            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Creates the install folder from pathTextBox and, outside Program Files, secures it;
        /// false means pathErrorBox now shows an error. Middlebtn_Click calls it before
        /// isValidInstallDirectory, so the folder exists before the space check runs.
        /// </summary>
        private bool canCreateDirectory()
        {
            string combinedDir = ""; //for safety
            try
            {
                var programFilesRoot = Environment.ExpandEnvironmentVariables("%ProgramFiles%")
                                                    .Replace('/', Path.DirectorySeparatorChar);

                // Only fills _userChosenInstallDir; the path used below comes from the text box.
                if (string.IsNullOrEmpty(_userChosenInstallDir))
                    _userChosenInstallDir = programFilesRoot;

                // The install directory in the text box is the one created and secured here,
                // whether it was browsed, typed or given on the command line.
                combinedDir = pathTextBox.Text;

                //
                // Letting you install inside ProgramFiles doesn't require securing
                //
                if (combinedDir.StartsWith(programFilesRoot, StringComparison.OrdinalIgnoreCase))
                {
                    if (!Directory.Exists(combinedDir))
                    {
                        Log.Info("Creating install directory inside ProgramFiles: " + combinedDir);
                        Directory.CreateDirectory(combinedDir);
                    }
                    else
                    {
                        Log.Info("Install directory already exists inside ProgramFiles: " + combinedDir);
                    }
                        
                    // Folders under Program Files are created or reused without changing
                    // permissions.
                    return true;
                }

                //
                // No error occured making the directory, make sure that we can secure it before installing anything inside it
                //
                if (!Directory.Exists(combinedDir))
                {
                    Log.Info("Creating secure custom location directory at: " + combinedDir);
                    // A new custom folder is created through Security.CreateSecureDirectory, and
                    // anything other than Success stops here.
                    if (Security.CreateSecureDirectory(combinedDir) != ExitCode.Success)
                    {
                        Log.Info("Could not create secure directory at: " + combinedDir);
                        pathErrorBox.Text = translator.translate("directory.page.error.path");
                        pathErrorBox.Visibility = Visibility.Visible;
                        return false;
                    }
                }
                else
                {
                    Log.Info("Securing custom location existing directory at: " + combinedDir);
                    // An existing custom folder has its permissions restricted in place; the
                    // result of this call is not checked.
                    Security.RestrictDirectoryPermissions(combinedDir);
                }


                //
                // Confirm that a custom location of wherever they wanted to put their directory was actually created
                //
                if (!Directory.Exists(combinedDir))
                {
                    Log.Info("Could not create directory at: " + combinedDir);
                    pathErrorBox.Text = translator.translate("directory.page.error.path");
                    pathErrorBox.Visibility = Visibility.Visible;
                    return false;
                }


            }
            catch (Exception ex)
            {
                string msg = "Exception caught when trying to create install directory: " + combinedDir;
                Log.Error(ex, msg);
                pathErrorBox.Text = translator.translate("directory.page.error.path");
                pathErrorBox.Visibility = Visibility.Visible;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the text-box path shape and free space, showing a translated error in
        /// pathErrorBox when either fails; on success it clears the message text.
        /// </summary>
        private bool isValidInstallDirectory()
        {
            try
            {
                long requiredSpaceInMBytes = 500;
                // 500 MiB = 500 × 1024 × 1024 = 524,288,000 bytes.
                long requiredSpaceInBytes = requiredSpaceInMBytes * 1024 * 1024;

                string installDir = pathTextBox.Text;

                bool isValid = IsDirPathValid(installDir);
                if (!isValid)
                {
                    Log.Error("Error, invalid path of: " + installDir);
                    pathErrorBox.Text = translator.translate("directory.page.error.path");
                    pathErrorBox.Visibility = Visibility.Visible;
                    return false;
                }


                long availableDiskSpace = AvailableSpace(installDir);
                if (availableDiskSpace < requiredSpaceInBytes)
                {
                    Log.Error("Error, free disk space of " + availableDiskSpace + " < required disk space of " + requiredSpaceInBytes);
                    // The message states the requirement in megabytes through the
                    // {NumberOfMegabytes} placeholder.
                    string error = translator.translate("directory.page.error.freespace").Replace("{NumberOfMegabytes}", requiredSpaceInMBytes.ToString());
                    pathErrorBox.Text = error;
                    pathErrorBox.Visibility = Visibility.Visible;
                    return false;
                }

                pathErrorBox.Text = "";
                return true;


            }
            catch (Exception)
            {
                pathErrorBox.Text = translator.translate("directory.page.error");
                pathErrorBox.Visibility = Visibility.Visible;
                return false;
            }
        }

        /// <summary>
        /// Cancel on every page, and Cancel means exiting, which may still launch the program if
        /// the run checkbox is ticked.
        /// </summary>
        private void Rightbtn_Click(object sender, RoutedEventArgs e)
        {
            exitInstaller();
        }

        /// <summary>
        /// Forward navigation depends on curPage; each show* method sets the state this switch
        /// reads next.
        /// </summary>
        private void Middlebtn_Click(object sender, RoutedEventArgs e)
        {
            switch (curPage)
            {
                case pageState.DotNetCheck:
                    beginDotNetInstall();
                    break;
                case pageState.Existing:
                    showAttentionPage();
                    break;
                case pageState.Attention:
                    showWelcomePage();
                    break;
                case pageState.Welcome:
                    showLicensePage();
                    break;
                case pageState.License:
                    // Leaving the License page passes through the .NET gate, which goes on to the
                    // Directory page when .NET is new enough.
                    showDotNetCheckPage();
                    break;
                case pageState.Directory:
                    // Short-circuit order matters: the folder is created or secured first, and the
                    // path and space check runs only if that succeeded.
                    if(canCreateDirectory() && isValidInstallDirectory())
                    {
                        // The validated text-box value becomes the directory handed to
                        // installFiles.
                        _installDir = pathTextBox.Text;
                        showInstallPage();
                    }
                    break;
                case pageState.Finish:
                    exitInstaller();
                    break;
                // The Installation and Done states fall back to the Welcome page here.
                default:
                    showWelcomePage();
                    break;
            }
        }

        /// <summary>
        /// Backward navigation; Attention and Welcome go back only when an Existing page exists,
        /// and other unlisted states, Existing and Finish included, fall back to Welcome.
        /// </summary>
        private void Leftbtn_Click(object sender, RoutedEventArgs e)
        {
            switch (curPage)
            {
                case pageState.DotNetCheck:
                    showLicensePage();
                    break;
                // curPage is never left at Attention, because showAttentionPage moves straight on
                // to Welcome.
                case pageState.Attention:
                    if (_isAlreadyInstalled)
                        showExistingPage();
                    break;
                case pageState.Welcome:
                    if (_isAlreadyInstalled)
                        showExistingPage();
                    break;
                case pageState.License:
                    showWelcomePage();
                    break;
                case pageState.Directory:
                    showLicensePage();
                    break;
                case pageState.Installation:
                    showDirectoryPage();
                    break;
                default:
                    showWelcomePage();
                    break;
            }
        }

        /// <summary>
        /// Checkbox handlers keep the middle button in step with a gating checkbox after the page
        /// has set its starting state.
        /// </summary>
        private void LeftCheckBoxA_Checked(object sender, RoutedEventArgs e)
        {
            middlebtn.IsEnabled = true;
        }

        private void LeftCheckBoxA_Unchecked(object sender, RoutedEventArgs e)
        {
            middlebtn.IsEnabled = false;
        }

        private void LeftCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            middlebtn.IsEnabled = true;
        }

        private void LeftCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            middlebtn.IsEnabled = false;
        }

        private void Browsebtn_Click(object sender, RoutedEventArgs e)
        {
            showFolderDialog();
        }

        /// <summary>
        /// Starts the registered executable and then quits with Success whether or not the launch
        /// worked.
        /// </summary>
        private void Run_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var launcherPath = getToolboxPath();
                // If the lookup returned null, the start below throws and the catch logs it before
                // shutdown.
                string cwd = Path.GetDirectoryName(launcherPath);
                ProcessStartInfo p = new ProcessStartInfo();
                p.FileName = launcherPath;
                p.Arguments = "";
                p.UseShellExecute = false;
                p.WorkingDirectory = Path.GetDirectoryName(launcherPath);
                Log.Info("Launching from Existing page: " + launcherPath + ", CWD: " + cwd);
                Process.Start(p);
            }
            catch (Exception ex)
            {
                Log.Info("Error occured trying to run Toolbox from installer UI Existing page: " + ex);
            }
            System.Windows.Application.Current.Shutdown((int)ExitCode.Success);
        }


        /// <summary>
        /// Replaces the DotNetCheck page with a waiting state, runs the .NET setup extraction and
        /// launch on a worker, then exits this installer through exitInstaller.
        /// </summary>
        private void beginDotNetInstall()
        {
            string waitText = translator.translate("existing.page.dotnet.waiting");
            welcomeText.Document.Blocks.Clear();
            welcomeText.Document.Blocks.Add(new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(waitText)));

            // curPage is still DotNetCheck, so the same tagged controls stay visible, now with the
            // buttons locked and the progress bar made visible.
            showAllTaggedControls(curPage.ToString());
            // All buttons are disabled so the user cannot navigate or cancel while the .NET
            // installer is being prepared.
            leftbtn.IsEnabled = false;
            middlebtn.IsEnabled = false;
            rightbtn.IsEnabled = false;
            installProgBar.IsIndeterminate = true;
            installProgBar.IsEnabled = true;
            installProgBar.Visibility = Visibility.Visible;

            int dotNetVersion = DotNetUtils.getDotNetVersion();

            string infoText = "UI to install .NET, detected version is too low at: " + dotNetVersion;

            TelemetryHelper.pushTelemetryInstallRecord("run_dotnetinstall", infoText);

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(
                (s1, e1) =>
                {
                    int exitCode_ignored = -1;
                    // The .NET installer's own exit code is ignored; only whether the extraction
                    // and launch worked sets the result.
                    bool success = DotNetUtils.extractAndLaunchDotNetInstaller(false, out exitCode_ignored);
                    e1.Result = success ? ExitCode.Success : ExitCode.FileExtractionFailure;
                });

            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (s1, e1) =>
                {
                    try
                    { 
                        // Reading Result throws if DoWork threw, and the catch then records
                        // FileExtractionFailure as the exit code.
                        _exitCode = (int)e1.Result;
                        string exitText = "Completed launch of DotNet installer";
                        Log.Info(exitText);
                        TelemetryHelper.pushTelemetryInstallRecord("run_dotnetinstall", exitText);
                    }
                    catch (Exception ex)
                    {
                        _exitCode = (int)ExitCode.FileExtractionFailure;
                        Log.Error(ex, "An unknown exception occured during DotNet install");
                        TelemetryHelper.pushTelemetryExceptionRecord(ex, optionalString.makeOptional("An unknown exception occured during DotNet install"));
                    }

                    // Runs on the UI thread whether or not the launch worked, so the installer
                    // always exits with _exitCode after this step.
                    exitInstaller();
                });
            worker.RunWorkerAsync();
        }
    }
}
