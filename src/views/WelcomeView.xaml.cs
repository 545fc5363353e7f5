/*
 * Code-behind for the welcome control; InitializeComponent builds its content from the XAML
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace ProductImageGenerator.views {
    public partial class WelcomeView : UserControl {

        //*********************************************************************
        public WelcomeView() {
            InitializeComponent();
        }
    }
}
