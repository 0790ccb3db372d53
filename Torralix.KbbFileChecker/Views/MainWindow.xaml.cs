/*
 * Main checker window whose code only loads its XAML markup through InitializeComponent.
 */
using System.Windows;

namespace Torralix.KbbFileChecker.Views
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
