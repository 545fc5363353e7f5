/*
 * Lets the user pick a product CSV, validate it, and read the validation log, and it tells the
 * main window when the CSV step may be passed. Browsing goes through the Save command binding.
 * Validation runs ProductFile asynchronously, then reloads CSVErrors.txt from the executable's
 * folder into the message box. Two idle-priority timers poll in the background. One unlocks
 * navigation once the chosen file exists. The other shows the log after the processing page has
 * flagged a CSV failure through the lastCSVFailed app setting.
 */
using ProductImageGenerator.viewModels;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;
using Forms = System.Windows.Forms;

namespace ProductImageGenerator.views
{
    public partial class CSVSelectionView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The validation log is read from the folder holding the running assembly, and the same
        /// fixed file name is used on every run.
        /// </summary>
        private string CSVErrorLogPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\CSVErrors.txt";

        public CSVSelectionView()
        {
            InitializeComponent();

            // we add our own CommandBinding here that's bound to the Save command but handles the execute commands differently
            CommandBinding newCommandBinding = new CommandBinding(
                ApplicationCommands.Save,
                new ExecutedRoutedEventHandler(this.BrowseForCSVExecuted),
                new CanExecuteRoutedEventHandler(this.BrowseForCSVCanExecute));

            // This binding on the control handles ApplicationCommands.Save before any binding
            // further up the tree, which lets the Save command open the CSV file browser here.
            this.CommandBindings.Add(newCommandBinding);
            // This constructor overload starts the timer at once. With a zero interval at
            // ApplicationIdle priority, checkForNextStep runs again each time the dispatcher goes
            // idle, so navigation limits follow edits to the path text.
            DispatcherTimer nextStepTimer = new DispatcherTimer(TimeSpan.Zero, DispatcherPriority.ApplicationIdle, checkForNextStep, Application.Current.Dispatcher);
            // This check is also polled at idle, so a failure flag set by the processing page is
            // picked up soon after this view is shown again.
            DispatcherTimer csvFailureTimer = new DispatcherTimer(TimeSpan.Zero, DispatcherPriority.ApplicationIdle, checkForCSVFailure, Application.Current.Dispatcher);
        }

        private void BrowseForCSVCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Browsing is always allowed; nothing about the current path disables it.
            e.CanExecute = true;
        }

        private void BrowseForCSVExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var textBoxValue = txtCSVFilePath.Text;

            using (var fileDialog = new Forms.OpenFileDialog())
            {
                fileDialog.Title = "Browse for CSV File";
                // Seeding the dialog with the current text reopens it at the previously chosen
                // file, if there is one.
                fileDialog.FileName = textBoxValue;
                fileDialog.DefaultExt = ".csv";

                if (fileDialog.ShowDialog() == Forms.DialogResult.OK)
                {
                    txtCSVFilePath.Text = fileDialog.FileName;

                }

            }
            // Marking the event handled stops the Save command from routing on to other bindings.
            e.Handled = true;
        }

        private async void btnValidate_Click(object sender, RoutedEventArgs e)
        {
            // All four buttons stay disabled while the await below is pending, so the user cannot
            // browse, navigate, or start a second validation mid-run.
            setStateToActive();
            bool errorEncountered = false;
            string csvFile = txtCSVFilePath.Text;
            txtValidationMessage.Text = string.Format("Validating file: {0}", csvFile);
            txtValidationMessage.Text += Environment.NewLine + "Please wait...";

            // ProductFile receives the raw text box value. An empty or missing path is passed
            // through and left for BeginValidation to report.
            ProductFile productFile = new ProductFile(csvFile, 10);
            try
            {
                await productFile.BeginValidation();
            }
            catch
            {
                errorEncountered = true;
                // Any exception from validation lands here. The log is still loaded afterwards,
                // but it may hold only part of the results.
                MessageBox.Show("Product Image Generator was unable to parse your CSVFile Successfully. The Validation Log may be incomplete.");
            }

            // Loading the log replaces the "Validating file..." text with whatever the validation
            // wrote to CSVErrors.txt.
            loadCSVLog();
            if (productFile.isCSVFileValid() && !errorEncountered)
            {
                MessageBox.Show("File passed Validation!");

            }
            else if (!errorEncountered)
            {
                // This message appears only when validation finished without throwing but reported
                // the file as invalid; the exception path already showed its own message.
                MessageBox.Show("File is not Valid. Please see the Validation Log for details.");

            }

            setStateToIdle();
            // Runs the step check at once instead of waiting for the next idle tick.
            checkForNextStep(this, EventArgs.Empty);
        }

        private void setStateToActive()
        {
            btnBrowseCSV.IsEnabled = false;
            btnGoBack.IsEnabled = false;
            btnContinue.IsEnabled = false;
            btnValidate.IsEnabled = false;
        }

        private void setStateToIdle()
        {
            btnBrowseCSV.IsEnabled = true;
            btnGoBack.IsEnabled = true;
            btnContinue.IsEnabled = true;
            btnValidate.IsEnabled = true;
        }

        private void loadCSVLog()
        {
            string data = "";
            // The box is cleared first, so a missing log file leaves it empty and never shows
            // stale text.
            txtValidationMessage.Text = "";
            if (File.Exists(CSVErrorLogPath))
            {
                data = File.ReadAllText(CSVErrorLogPath);
                txtValidationMessage.Text = data;
            }
        }

        private void checkForNextStep(object sender, EventArgs e)
        {
            // Only file existence is checked here, not whether validation passed. Any existing
            // path lets the user move on to step 3.
            if (File.Exists(txtCSVFilePath.Text))
            {
                // GetWindow returns null while the control is not yet inside a window, which the
                // null check below allows for.
                mainWindow parentWindow = (mainWindow)Window.GetWindow(this);
                if (parentWindow != null)
                {
                    parentWindow.UpdateNavigationLimits(3);
                }
            }
        }

        private void checkForCSVFailure(object sender, EventArgs e)
        {
            
            // A "1" here is written by ProcessImagesView when the factory reports the CSV as not
            // ready. Resetting it to "0" before loading the log means the log is shown only once
            // per failure.
            if (AppSettingViewModel.loadAppSetting("lastCSVFailed", "0") == "1")
            {
                AppSettingViewModel.saveAppSetting("lastCSVFailed", "0");
                loadCSVLog();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)

        {
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)

                handler(this, new PropertyChangedEventArgs(propertyName));

        }

        private void lnkCSVSample_Click(object sender, RoutedEventArgs e)
        {
            var window = new CSVSampleView();
            // ShowDialog blocks this view until the sample window is closed.
            window.ShowDialog();
        }
    }
}
