/*
 * Ends a processing run. It can open the destination folder in Explorer, show the process log, or
 * start over. Starting over blanks the folder, CSV, and last-run summary app settings, resets
 * navigation to the first step, and navigates to the page index stored in the showWelcome setting.
 */
using ProductImageGenerator.viewModels;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace ProductImageGenerator.views
{
    /// <summary>
    /// Interaction logic for FinishedView.xaml
    /// </summary>
    public partial class FinishedView : UserControl
    {
        public FinishedView()
        {
            InitializeComponent();
        }

        private void btnStartOver_Click(object sender, RoutedEventArgs e)
        {
            // Settings are wiped before navigating, so the pages reached next read blank paths and
            // placeholder summary values.
            clearRunSpecificSettings();

            mainWindow parentPane = (mainWindow)Window.GetWindow(this);
            int showWelcome = 0;
            // The stored showWelcome value is used directly as a page index. For example, "1" goes
            // to page 1, while a missing or non-numeric value falls back to page 0.
            if (!int.TryParse(AppSettingViewModel.loadAppSetting("showWelcome", "0"), out showWelcome))
            {
                showWelcome = 0;
            }
            // Limit 1 re-locks every later step, so the user has to redo folder and CSV selection.
            parentPane.UpdateNavigationLimits(1);
            
            parentPane.NavigateToPage(showWelcome);                        
        }

        private void lnkOpenDestination_Click(Object sender, RoutedEventArgs e)
        {
            string path = txtOpenDestination.Text;
            if (Directory.Exists(path))
            {
                var startInfo = new ProcessStartInfo();
                // The path is wrapped in quotes so Explorer receives a folder name with spaces as
                // one argument.
                startInfo.Arguments = "\"" + path + "\"";
                startInfo.FileName = "explorer.exe";

                Process.Start(startInfo);
            }
            else
            {
                MessageBox.Show("Unable to open Destination Directory.");
            }
        }

        private void clearRunSpecificSettings()
        {
            // wipe the directories
            AppSettingViewModel.saveAppSetting("sourceDirectory", "");
            AppSettingViewModel.saveAppSetting("destinationDirectory", "");
            // wipe the CSV
            AppSettingViewModel.saveAppSetting("csvFilePath", "");
            // wipe the summary
            AppSettingViewModel.saveAppSetting("lastRunRows", "-");
            // These placeholders overwrite the counts that ProcessImagesView.saveSummary stores
            // when a run completes.
            AppSettingViewModel.saveAppSetting("lastRunImages", "-");
            AppSettingViewModel.saveAppSetting("lastRunErrors", "-");
            AppSettingViewModel.saveAppSetting("lastRunUniqueProducts", "-");
            AppSettingViewModel.saveAppSetting("lastRunDestinationDirectory", "N/A");
        }

        private void lnkOpenProcessLog_Click(object sender, RoutedEventArgs e)
        {
            var window = new ProcessLogView();
            window.ShowDialog();
        }

    }
}
