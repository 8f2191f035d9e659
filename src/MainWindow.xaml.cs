/*
 * Builds the main window from its markup and binds it to a new MainWindowVM.
 */
using System.Windows;
using BririDex.Model;

namespace BririDex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // Each window gets its own view model, which the markup's bindings then read from.
            DataContext = new MainWindowVM();
        }
    }
}
