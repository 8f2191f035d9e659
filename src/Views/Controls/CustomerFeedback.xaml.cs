using System.Windows;
using System.Windows.Controls;
using BririDex.Model;

namespace BririDex.Views.Controls
{
    /// <summary>
    /// Interaction logic for CustomerFeedback.xaml
    /// </summary>
    public partial class CustomerFeedback : UserControl
    {
        /// <summary>
        /// No code here beyond loading the XAML.
        /// </summary>
        public CustomerFeedback()
        {
            InitializeComponent();
        }
    }
}
