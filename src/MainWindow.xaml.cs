/*
 * Runs a five-step wizard by replacing the window's DataContext with a new view model for each
 * page, gated by canNavToPage while navigation is locked. On construction it works out how far the
 * user may go from the saved directory and CSV settings. It then restores the saved window size,
 * opens the saved start page, and binds the GoToPage command so navigation buttons reach
 * NavigateToPage through MoveToPageExecuted. Closing saves the window size back to settings.
 * UpdateNavigationLimits widens or narrows the reachable steps, and lockNavigationBar and
 * unlockNavigationBar toggle the five step buttons.
 */
using ProductImageGenerator.viewModels;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace ProductImageGenerator
{
    public partial class mainWindow : Window
    {
        /// <summary>
        /// Indexed by page number 0–4. Entries 0 and 1 start enabled, and UpdateNavigationLimits
        /// rewrites all five.
        /// </summary>
        bool[] canNavToPage = { true, true, false, false, false };
        /// <summary>
        /// Highest reachable page. NavigateToPage uses it only to choose the refusal message.
        /// </summary>
        int maxNavigationPage = 1;
        int currentPage;
        /// <summary>
        /// Initialized true. While true, pages beyond the limit are refused and the step-0 button
        /// is hidden.
        /// </summary>
        bool navigationIsLocked = true;
        public mainWindow()
        {

            InitializeComponent();

            // Limits must be set before NavigateToPage below. Otherwise a saved start page would
            // be checked against the initial {T,T,F,F,F} table.
            if (navigationIsLocked)
            {
                setMaxStepBySavedSettings();
            }
            int tmpLoadHeight;
            if (!int.TryParse(AppSettingViewModel.loadAppSetting("windowHeight", ProductImageSettings.DEFAULT_WINDOW_HEIGHT.ToString()), out tmpLoadHeight))
            {
                tmpLoadHeight = ProductImageSettings.DEFAULT_WINDOW_HEIGHT;
            }

            int tmpLoadWidth;
            if (!int.TryParse(AppSettingViewModel.loadAppSetting("windowWidth", ProductImageSettings.DEFAULT_WINDOW_WIDTH.ToString()), out tmpLoadWidth))
            {
                tmpLoadWidth = ProductImageSettings.DEFAULT_WINDOW_WIDTH;
            }
            Application.Current.MainWindow.Height = tmpLoadHeight;
            Application.Current.MainWindow.Width = tmpLoadWidth;

            // The showWelcome setting holds the start page number. A non-numeric value falls back
            // to page 0, which the default case shows as the welcome page.
            if(!int.TryParse(AppSettingViewModel.loadAppSetting("showWelcome", "0"), out currentPage))
            {
                currentPage = 0;
            }
            
            NavigateToPage(currentPage);
            var moveToPageCommand = new CommandBinding(NavigationCommands.GoToPage, MoveToPageExecuted, MoveToPageCanExecute);
            this.CommandBindings.Add(moveToPageCommand);

            if (navigationIsLocked)
            {
                navToStep0.Visibility = Visibility.Hidden;
            }
        }

        private void mainWindow_Closing(object sender, CancelEventArgs e)
        {
            // Height and Width are doubles. A fractional size such as 743.5 saved here fails
            // int.TryParse in the constructor, which then uses the default size.
            AppSettingViewModel.saveAppSetting("windowHeight", Application.Current.MainWindow.Height.ToString());
            AppSettingViewModel.saveAppSetting("windowWidth", Application.Current.MainWindow.Width.ToString());
        }

        void setMaxStepBySavedSettings()
        {
            // Only emptiness is checked, not whether the paths still exist. Example: both
            // directories saved but no CSV path gives limit 2, so pages 0–2 open.
            if(AppSettingViewModel.loadAppSetting("sourceDirectory", "") == "" || AppSettingViewModel.loadAppSetting("destinationDirectory", "") == "")
            {
                UpdateNavigationLimits(1);
            }else if(AppSettingViewModel.loadAppSetting("csvFilePath", "") == "")
            {
                UpdateNavigationLimits(2);
            }else
            {
                UpdateNavigationLimits(3);
            }
        }
        void MoveToPageCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Non-numeric or negative parameters become page 0. currentPage is updated even when
        /// NavigateToPage then refuses the move.
        /// </summary>
        void MoveToPageExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if(!int.TryParse(e.Parameter.ToString(), out currentPage))
            {
                currentPage = 0;
            }
            if (currentPage < 0)  currentPage = 0;
            NavigateToPage(currentPage);
            e.Handled = true;
        }

        public void NavigateToPage(int pageNumber)
        {
            // When unlocked, any number is accepted, and unknown ones fall to the default case and
            // show the welcome page. When locked, pageNumber indexes canNavToPage, so it must be
            // 0–4.
            if (!navigationIsLocked || canNavToPage[pageNumber])
            {
                switch (pageNumber)
                {
                    case 1:
                        // Each visit constructs a new view model instance instead of reusing the
                        // previous one.
                        DataContext = new FolderSelectionViewModel();
                        break;
                    case 2:
                        DataContext = new CSVSelectionViewModel();
                        break;
                    case 3:
                        DataContext = new ProcessImagesViewModel();
                        break;
                    case 4:
                        DataContext = new FinishedViewModel();
                        break;
                    default:
                        DataContext = new WelcomeViewModel();
                        break;
                }
            }
            else
            {
                // The message depends on the current limit, not on the requested page. With limit
                // 2, asking for page 3 or 4 shows the CSV message. A limit of 0, or 4 and above,
                // shows nothing.
                switch (maxNavigationPage)
                {
                    case 1:
                        MessageBox.Show("In order to advance, you must first select two valid directories: Source and Destination.");
                        break;
                    case 2:
                        MessageBox.Show("In order to advance, you must first select a CSV File.");
                        break;
                    case 3:
                        MessageBox.Show("You must complete Image Processing before you can view the results.");
                        break;
                    default:
                        break;
                }
            }
        }

        public void lockNavigationBar()
        {
            navToStep0.IsEnabled = false;
            navToStep1.IsEnabled = false;
            navToStep2.IsEnabled = false;
            navToStep3.IsEnabled = false;
            navToStep4.IsEnabled = false;
        }

        public void unlockNavigationBar()
        {
            navToStep0.IsEnabled = true;
            navToStep1.IsEnabled = true;
            navToStep2.IsEnabled = true;
            navToStep3.IsEnabled = true;
            navToStep4.IsEnabled = true;
        }

        public void UpdateNavigationLimits(int maxPageNum)
        {
            // Pages 0 through maxPageNum inclusive become reachable; for example, 2 gives
            // {T,T,T,F,F}. A value of 4 or more opens every page, and a negative value closes all
            // of them, the welcome page included.
            for (int cnt = 0; cnt < 5; cnt++)
            {
                if (cnt <= maxPageNum) canNavToPage[cnt] = true;
                else canNavToPage[cnt] = false;
            }
            maxNavigationPage = maxPageNum;
        }

        private void showHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The PDF path is relative to the executable's directory. Any exception from
                // Process.Start, such as a missing file, shows the same message.
                ProcessStartInfo helpFile = new ProcessStartInfo()
                {
                    FileName = appPath + @"\assets\torvania_product_image_generator_help_file.pdf"
                };
                Process.Start(helpFile);
            }
            catch
            {
                MessageBox.Show("Unable to locate help file.");
            }
        }
        /// <summary>
        /// Field initializers run before the constructor body, so appPath is set before any click
        /// handler can read it.
        /// </summary>
        string appPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
    }

}
