/*
 * Code-behind for the donation control. In design mode it adds a ViewModelLocator resource named
 * "Locator" before InitializeComponent parses the XAML, so that its bindings resolve in the
 * designer.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using PDFSplitter.Locators;

namespace PDFSplitter.Views
{
    /// <summary>
    /// Interaction logic for PayPalDonateView.xaml
    /// </summary>
    public partial class PayPalDonateView : UserControl
    {
        public PayPalDonateView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                this.Resources.Add("Locator", new ViewModelLocator());
            }

            InitializeComponent();
        }
    }
}
