/*
 * Shows a newly created MainWindow once the base Application startup has run.
 */
using System.Windows;
using Torralix.KbbFileChecker.Views;

namespace Torralix.KbbFileChecker
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new MainWindow().Show();
        }
    }
}
