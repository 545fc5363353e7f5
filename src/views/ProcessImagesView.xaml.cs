/*
 * Runs the image factory for the current run and reflects its progress and outcome in the UI. The
 * process button subscribes handlers to a ProductImageFactory and awaits its CSV processing with a
 * fresh cancellation source. The isProcessing flag blocks a second start and decides whether a
 * late failure is still shown. On completion the summary is saved to app settings for the finished
 * page. A CSV rejection sets lastCSVFailed and returns to page 2, where CSVSelectionView shows the
 * log.
 */
using ProductImageGenerator.viewModels;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace ProductImageGenerator.views
{
    public partial class ProcessImagesView : UserControl
    {
        /// <summary>
        /// A new source is created on each run, and the stop button cancels whichever one is
        /// current.
        /// </summary>
        public CancellationTokenSource cts;
        private bool isProcessing = false;
        /// <summary>
        /// Same file name and folder as the log that ProcessLogView reads.
        /// </summary>
        private string ProcessErrorLogPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\ProcessErrors.txt";

        public ProcessImagesView()
        {
            InitializeComponent();
        }

        private void eventFactoryFailure(object sender, EventArgs e)
        {
            // Acting only while a run is active means a failure raised after completion or
            // cancellation is ignored.
            if (this.isProcessing)
            {
                this.isProcessing = false;
                System.Windows.MessageBox.Show("Processing failed. Please examine the processing log to correct any issues.");
                var window = new ProcessLogView();
                window.ShowDialog();
                setStateToIdle();
            }
        }

        private void eventFactoryProgress(object sender, FactoryProgressEventArgs e)
        {
            txbStatus.Text = string.Format("Processing Status: Row {0} of {1} processed", e.currentStep, e.totalSteps);
            // Integer arithmetic truncates. For example, row 3 of 8 gives 300 / 8 = 37 percent.
            prgImageProcessing.Value = (e.currentStep * 100) / e.totalSteps;
        }

        private void eventFactoryComplete(object sender, FactorySummaryEventArgs e)
        {
            this.isProcessing = false;
            saveSummary(e);
            setStateToIdle();
            mainWindow parentWindow = (mainWindow)Window.GetWindow(this);
            // Unlocking step 4 must happen before NavigateToPage(4), so the navigation limit
            // already allows that page.
            parentWindow.UpdateNavigationLimits(4);
            parentWindow.NavigateToPage(4);
        }
        private void eventFactoryCancelled(object sender, FactoryProgressEventArgs e)
        {
            this.isProcessing = false;
            System.Windows.MessageBox.Show("Processing Cancelled");
            txbStatus.Text = string.Format("Processing Status: Cancelled on row {0} of {1}.", e.currentStep, e.totalSteps);
            // The bar is filled to 100 on cancel, even though the status text reports the row
            // where the run stopped.
            prgImageProcessing.Value = 100;
            setStateToIdle();
        }

        private void eventFactoryCSVLoaded(object sender, FactoryStatusEventArgs e)
        {
            if (e.isReady == false)
            {
                this.isProcessing = false;
                setStateToIdle();
                mainWindow parentWindow = (mainWindow)Window.GetWindow(this);
                // Setting this flag lets CSVSelectionView's idle check load the CSV error log once
                // the user is back on page 2.
                AppSettingViewModel.saveAppSetting("lastCSVFailed", "1");
                System.Windows.MessageBox.Show("CSV File failed validation.");
                parentWindow.NavigateToPage(2);
            }
        }

        private async void btnProcessImages_Click(object sender, RoutedEventArgs e)
        {
            if (!this.isProcessing)
            {
                this.isProcessing = true;
                setStateToActive();
            ProductImageFactory factory = new ProductImageFactory(new ProductImageSettings());
                // set up listeners for the factory to know when to update the view.
                var progress = new Progress<FactoryProgressEventArgs>();
                cts = new CancellationTokenSource();
                progress.ProgressChanged += eventFactoryProgress;
                factory.ProcessFailure += eventFactoryFailure;
                factory.ProcessComplete += eventFactoryComplete;
                factory.ProcessCancelled += eventFactoryCancelled;
                factory.CSVStatus += eventFactoryCSVLoaded;
                txbStatus.Text = "Processing Status: Starting Up";
                try
                {
                    // Failures can arrive either through the ProcessFailure event or as an
                    // exception here, and both paths return the view to idle.
                    await factory.beginProcessCSV(progress, cts.Token);
                }
                catch
                {
                    this.isProcessing = false;
                    setStateToIdle();
                    System.Windows.Forms.MessageBox.Show("Error processing CSV File.");
                }
            }
            else
            {
                MessageBox.Show("Processing is already taking place. Please wait for it to complete.");
            }
        }

        

        private void saveSummary(FactorySummaryEventArgs summary)
        {
            // These keys are the ones FinishedView.clearRunSpecificSettings resets to "-" and
            // "N/A".
            AppSettingViewModel.saveAppSetting("lastRunRows", summary.totalRows.ToString());
            AppSettingViewModel.saveAppSetting("lastRunImages", summary.imagesGenerated.ToString());
            AppSettingViewModel.saveAppSetting("lastRunErrors", summary.errorsEncounterd.ToString());
            AppSettingViewModel.saveAppSetting("lastRunUniqueProducts", summary.uniqueProducts.ToString());
            AppSettingViewModel.saveAppSetting("lastRunDestinationDirectory", summary.destinationFolder.ToString());
        }

        private void setStateToActive()
        {
            mainWindow parentWindow = (mainWindow)Window.GetWindow(this);
            // The main window's navigation bar is locked for the whole run. Only the stop button
            // stays usable.
            parentWindow.lockNavigationBar();
            btnProcessImages.IsEnabled = false;
            btnStopProcessing.IsEnabled = true;
            btnChangeFolders.IsEnabled = false;
            btnChangeCSVFile.IsEnabled = false;
            btnGoBack.IsEnabled = false;
        }

        private void setStateToIdle()
        {
            mainWindow parentWindow = (mainWindow)Window.GetWindow(this);
            // Reverses setStateToActive, giving back navigation and every button except stop.
            parentWindow.unlockNavigationBar();
            btnProcessImages.IsEnabled = true;
            btnStopProcessing.IsEnabled = false;
            btnChangeFolders.IsEnabled = true;
            btnChangeCSVFile.IsEnabled = true;
            btnGoBack.IsEnabled = true;
        }

        private void btnStopProcessing_Click(object sender, RoutedEventArgs e)
        {
            // This only signals the token. The factory reports the stop through ProcessCancelled,
            // which resets the UI.
            this.cts.Cancel();
        }
    }
}
