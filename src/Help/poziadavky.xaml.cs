namespace CyroTo.Help
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for poziadavky.xaml
    /// </summary>
    public partial class poziadavky : Page
    {
        /// <summary>
        /// InitializeComponent loads this help page's layout from its XAML.
        /// </summary>
        public poziadavky()
        {
            this.InitializeComponent();
        }
    }
}
