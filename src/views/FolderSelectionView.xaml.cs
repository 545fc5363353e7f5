/*
 * Lets the user choose source and destination image directories and unlocks step 2 of navigation
 * once both exist. One Save command handler serves both browse buttons, telling them apart by the
 * command parameter. The same existence check runs after each browse and on every idle tick of a
 * dispatcher timer.
 */
using ProductImageGenerator.viewModels;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Forms = System.Windows.Forms;

namespace ProductImageGenerator.views
{
    public partial class FolderSelectionView : UserControl
    {
        public FolderSelectionView()
        {
            InitializeComponent();

            // we add our own CommandBinding here that's bound to the Save command but handles the execute commands differently
            CommandBinding newCommandBinding = new CommandBinding(
                ApplicationCommands.Save,
                new ExecutedRoutedEventHandler(this.BrowseForDirectoryExecuted),
                new CanExecuteRoutedEventHandler(this.BrowseForDirectoryCanExecute));

            // This binding takes over ApplicationCommands.Save within this control so that it
            // opens a folder browser.
            this.CommandBindings.Add(newCommandBinding);

            // This overload starts the timer immediately. The check then repeats whenever the
            // dispatcher is idle, so directories typed by hand also unlock the next step.
            DispatcherTimer nextStepTimer = new DispatcherTimer(TimeSpan.Zero, DispatcherPriority.ApplicationIdle, checkForNextStep, Application.Current.Dispatcher);
        }

        private void BrowseForDirectoryCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void BrowseForDirectoryExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            string promptText;
            string textBoxValue;
            // Only the exact parameter "SOURCE" selects the source box. Null or any other value
            // falls through to the destination branch.
            if (e.Parameter?.ToString() == "SOURCE")
            {
                promptText = "Source";
                textBoxValue = txtSourceDirectory.Text;
            }
            else
            { // we'll assume it's the Destination if not.
                promptText = "Generated";
                textBoxValue = txtDestinationDirectory.Text;
            }


            using (var folderDialog = new Forms.FolderBrowserDialog())
            {
                folderDialog.Description = string.Format("Browse for {0} image directory", promptText);
                // The dialog opens at the directory already in the matching text box.
                folderDialog.SelectedPath = textBoxValue;
                folderDialog.ShowNewFolderButton = true;

                if (folderDialog.ShowDialog() == Forms.DialogResult.OK)
                {
                    // The parameter is tested again because the selected path must go back to the
                    // same box whose value seeded the dialog.
                    if (e.Parameter?.ToString() == "SOURCE")
                    {
                        txtSourceDirectory.Text = folderDialog.SelectedPath;
                    }
                    else
                    {
                        // we'll assume it's the Destination if not.
                        txtDestinationDirectory.Text = folderDialog.SelectedPath;
                    }

                }

            }
            // This check runs even when the dialog was cancelled, so an existing pair of paths
            // still unlocks step 2.
            checkForNextStep(this, EventArgs.Empty);

            e.Handled = true;
        }

        private void checkForNextStep(object sender, EventArgs e)
        {
            // Both directories must exist. If either is empty or missing, navigation limits stay
            // as they are.
            if (Directory.Exists(txtSourceDirectory.Text) && Directory.Exists(txtDestinationDirectory.Text))
            {
                mainWindow parentWindow = (mainWindow)Window.GetWindow(this);
                if (parentWindow != null)
                {
                    parentWindow.UpdateNavigationLimits(2);
                }
            }
        }


    }
}
