/*
 * Code-behind for the About window. In the designer it adds a ViewModelLocator under the key
 * "Locator" before InitializeComponent, so that the XAML bindings parsed there can resolve at
 * design time.
 */
using System.ComponentModel;
using System.Windows;
using PDFSplitter.Locators;
using PDFSplitter.Resources;
using PDFSplitter.ViewModels;

namespace PDFSplitter.Views
{
    /// <summary>
    /// Interaction logic for AboutWindowView.xaml
    /// </summary>
    public partial class AboutWindowView
    {
        public AboutWindowView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                this.Resources.Add("Locator", new ViewModelLocator());
            }

            InitializeComponent();
        }
    }
}
