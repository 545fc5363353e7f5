/*
 * Dialog, owned by the main window, that shows ProcessErrors.txt from the executable's folder and
 * can copy it to the clipboard. The file is read once, when the dialog is constructed.
 */
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace ProductImageGenerator.views
{
    /// <summary>
    /// Interaction logic for ProcessLogView.xaml
    /// </summary>
    public partial class ProcessLogView : Window
    {
        /// <summary>
        /// Same file name and folder that ProcessImagesView uses for its error log.
        /// </summary>
        private string processLogPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\ProcessErrors.txt";

        public ProcessLogView()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            // If the log file is absent, the text box keeps its XAML default instead of showing an
            // error.
            if (File.Exists(processLogPath))
            {
                string data = File.ReadAllText(processLogPath);
                txtProcessLog.Text = data;
            }
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // Copies whatever the text box currently shows, which is the log as it was read when
            // the dialog opened.
            Clipboard.SetText(txtProcessLog.Text);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
