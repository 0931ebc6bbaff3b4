// Part of the stand-in for the unavailable MCore framework.
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using MCore.GuiElements;
using MCore.Utils;
using FontIconType = MCore.Icons.FontIcon.FontIconType;

namespace MCore.Workspace
{
    /// <summary>Opens dialogs, progress dialogs and notification toasts over the program's windows.</summary>
    public class DialogManager
    {
        public static DialogManager Instance { get; } = new DialogManager();

        /// <summary>
        /// Shows a dialog and returns it at once (the caller wires its button events). A null
        /// button text leaves that button out; owner null means the active window.
        /// </summary>
        public DialogWindow ShowCustomDialog(string title, string message, string leftButtonText, string rightButtonText,
            UIElement content, Window owner = null, double maxWidth = 800)
        {
            var dialog = new DialogWindow(title, message, leftButtonText, rightButtonText, content, maxWidth);
            dialog.ShowOver(owner);
            return dialog;
        }

        /// <summary>Question with two buttons (e.g. Cancel / Delete).</summary>
        public DialogWindow ShowConfirmationDialog(string title, string message, string leftButtonText, string rightButtonText)
        {
            return ShowCustomDialog(title, message, leftButtonText, rightButtonText, null, null, 500);
        }

        public DialogInfo ShowInfoDialog(string title, string message)
        {
            var dialog = new DialogInfo(title, message);
            dialog.ShowOver(null);
            return dialog;
        }

        /// <summary>Shows a toast; may be called from any thread.</summary>
        public void ShowNotificationToast(NotificationToast.NotificationType type, string header, string message, FontIconType icon = FontIconType.None)
        {
            Application.Current?.Dispatcher.Invoke(() => new NotificationToast(type, header, message, icon).Show());
        }

        /// <summary>The standard "please correct the marked fields" warning.</summary>
        public void ShowNotificationToastValError()
        {
            ShowNotificationToast(NotificationToast.NotificationType.Warning, StringUtil.GetResourceText("ToastHeaderWarning"),
                StringUtil.GetResourceText("MessageValidationErrors"));
        }

        /// <summary>Runs work on a background thread while a progress dialog (no cancel button) is shown.</summary>
        public Task ShowProgressDialog(string title, string message, Action<DialogProgress> work)
        {
            return RunWithProgress(title, message, null, progress => Task.Run(() => work(progress)));
        }

        /// <summary>
        /// Awaits work while a progress dialog is shown; its cancel button (and X) cancel progress.Cts,
        /// and a cancellation exception after that ends the work quietly.
        /// </summary>
        public Task ShowProgressDialogAsync(string title, string message, string cancelButtonText, Func<DialogProgress, Task> work)
        {
            return RunWithProgress(title, message, cancelButtonText, work);
        }

        private async Task RunWithProgress(string title, string message, string cancelButtonText, Func<DialogProgress, Task> work)
        {
            var bar = new ProgressBar { Width = 400, Height = 18, Maximum = 100 };
            var progress = new DialogProgress(bar);
            DialogWindow dialog = ShowCustomDialog(title, message, cancelButtonText, null, bar, null, 500);
            EventHandler cancel = (s, e) => progress.Cts.Cancel();
            dialog.ButtonLeftEvent += cancel;
            dialog.ButtonCloseEvent += cancel;
            try
            {
                await work(progress);
            }
            catch (OperationCanceledException) when (progress.Cts.IsCancellationRequested)
            {
            }
            finally
            {
                dialog.Close();
            }
        }
    }
}
