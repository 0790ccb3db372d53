// Stand-in for DialogHost of the MaterialDesignThemes package, which no registry here serves: only
// the members that the checker calls. The dialog content is shown in a borderless window over the
// window of the host, which stays disabled until CloseDialogCommand closes the dialog.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MaterialDesignThemes.Wpf
{
    public delegate void DialogOpenedEventHandler(object sender, DialogOpenedEventArgs eventArgs);

    public class DialogOpenedEventArgs : EventArgs
    {
    }

    public class DialogHost : ContentControl
    {
        static readonly List<DialogHost> loadedHosts = new List<DialogHost>();

        public static readonly RoutedCommand CloseDialogCommand = new RoutedCommand();

        public DialogHost()
        {
            Loaded += (sender, e) => loadedHosts.Add(this);
            Unloaded += (sender, e) => loadedHosts.Remove(this);
        }

        public object Identifier { get; set; }

        /// <summary>
        /// Shows the content over the window of the loaded host with this identifier, calls the
        /// handler once the content is rendered, and completes with the parameter of
        /// CloseDialogCommand when the dialog closes.
        /// </summary>
        public static Task<object> Show(object content, object dialogIdentifier, DialogOpenedEventHandler openedEventHandler)
        {
            var host = loadedHosts.First(h => Equals(h.Identifier, dialogIdentifier));
            var owner = Window.GetWindow(host);
            var closed = new TaskCompletionSource<object>();
            var dialog = new Window
            {
                Owner = owner,
                Content = content,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ShowInTaskbar = false
            };
            dialog.CommandBindings.Add(new CommandBinding(CloseDialogCommand, (sender, e) =>
            {
                closed.TrySetResult(e.Parameter);
                dialog.Close();
            }));
            dialog.ContentRendered += (sender, e) => openedEventHandler?.Invoke(host, new DialogOpenedEventArgs());
            dialog.Closed += (sender, e) =>
            {
                owner.IsEnabled = true;
                closed.TrySetResult(null);
            };
            owner.IsEnabled = false;
            dialog.Show();
            return closed.Task;
        }
    }
}
