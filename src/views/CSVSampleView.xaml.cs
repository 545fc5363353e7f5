/*
 * Shows a small dialog over the main window that puts a sample product CSV on the clipboard. The
 * sample has a ProductCode,ImageName,ImageOrder header, several rows per product code, and a final
 * row with an empty ImageOrder.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ProductImageGenerator.views
{
    /// <summary>
    /// Interaction logic for CSVSampleView.xaml
    /// </summary>
    public partial class CSVSampleView : Window
    {
        public CSVSampleView()
        {
            InitializeComponent();
            // Making the main window the owner keeps this dialog above it and ties the dialog's
            // lifetime to it.
            Owner = Application.Current.MainWindow;
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // The text uses Environment.NewLine between rows, so pasted lines match the platform's
            // line ending. The last row deliberately leaves ImageOrder blank.
            Clipboard.SetText("ProductCode,ImageName,ImageOrder"
                + Environment.NewLine
                + "TSHIRT-1,Redshirt.jpg,1" + Environment.NewLine
                + "TSHIRT-1,BlueShirt.jpg,2" + Environment.NewLine
                + "TSHIRT-2,NewShirtA.gif,1" + Environment.NewLine
                + "TSHIRT-2,NewShirtB.gif,4" + Environment.NewLine
                + "TSHIRT-2,NewShirtC.gif,3" + Environment.NewLine
                + "TSHIRT-2,NewShirtD.gif,2" + Environment.NewLine
                + "TSHIRT-3,OldShirt.png,"
            );
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
