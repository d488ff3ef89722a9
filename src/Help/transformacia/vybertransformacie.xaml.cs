/*
 * Code-behind for a help page; the constructor only loads the content defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CyroTo.Help.transformacia
{
    /// <summary>
    /// Interaction logic for vybertransformacie.xaml
    /// </summary>
    public partial class vybertransformacie : Page
    {
        public vybertransformacie()
        {
            InitializeComponent();
        }
    }
}
