/*
 * Code-behind for the progress control. When running in the designer, it registers a
 * ViewModelLocator as the "Locator" resource before InitializeComponent, so that its bindings work
 * at design time.
 */
using System.ComponentModel;
using System.Windows.Controls;
using PDFSplitter.Locators;

namespace PDFSplitter.Views
{
    /// <summary>
    /// Interaction logic for ProgressReporterView.xaml
    /// </summary>
    public partial class ProgressReporterView : UserControl
    {
        public ProgressReporterView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                this.Resources.Add("Locator", new ViewModelLocator());
            }

            InitializeComponent();
        }
    }
}
