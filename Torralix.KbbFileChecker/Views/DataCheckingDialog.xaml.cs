using System.Windows.Controls;

namespace Torralix.KbbFileChecker.Views
{
    /// <summary>
    /// Shown while a check runs. The view model writes its progress into Message and enables
    /// ClosingButton when the check ends.
    /// </summary>
    public partial class DataCheckingDialog : UserControl
    {
        public DataCheckingDialog()
        {
            InitializeComponent();
        }
    }
}
