using System.Windows;
using System.Windows.Controls;

namespace CyroTo.Help.transformacia
{
    /// <summary>
    /// Interaction logic for vybersuboru.xaml
    /// </summary>
    public partial class vybersuboru : Page
    {
        /// <summary>
        /// InitializeComponent loads this help page's layout from its XAML.
        /// </summary>
        public vybersuboru()
        {
            InitializeComponent();
        }
    }
}
