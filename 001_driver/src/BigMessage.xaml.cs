using System.Windows;
using System.Windows.Controls;

namespace Garage
{
    /// <summary>
    /// Interaction logic for BigMessage.xaml
    /// </summary>
    public partial class BigMessage : Window
    {
        public BigMessage()
        {
            // Loads the XAML layout; named controls are null until this runs.
            InitializeComponent();
        }
    }
}
