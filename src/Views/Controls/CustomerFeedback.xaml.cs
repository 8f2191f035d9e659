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
        /// Loads the XAML and gives the view its model, with the feedback type from the launch
        /// switches set before the view reads the texts.
        /// </summary>
        public CustomerFeedback()
        {
            InitializeComponent();
            DataContext = new CustomerFeedbackVM { FeedbackType = (Application.Current as App)._cfFeedbackType };
        }
    }
}
