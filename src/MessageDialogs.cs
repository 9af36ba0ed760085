using System.Threading.Tasks;
using System.Windows;
using torvizo_player.Controls.MessageBox;

namespace torvizo_player.Controls.MessageBox
{
    // The values are those of WPF's MessageBoxButton and MessageBoxResult, which the dialog maps.
    public enum MsgBoxButtons
    {
        OK = 0,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4
    }

    public enum MsgBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7
    }
}

namespace torvizo_player
{
    /// <summary>
    /// The program's window, and the owner of its dialogs.
    /// </summary>
    public class DialogOwner : Window
    {
    }

    public static class MessageDialogs
    {
        /// <summary>
        /// Shows a message box with the given buttons, over owner when there is one.
        /// </summary>
        public static Task<MsgBoxResult> ShowAsync(DialogOwner owner, string text, string caption, MsgBoxButtons buttons)
        {
            var result = owner == null
                ? MessageBox.Show(text, caption, (MessageBoxButton)buttons)
                : MessageBox.Show(owner, text, caption, (MessageBoxButton)buttons);
            return Task.FromResult((MsgBoxResult)result);
        }
    }
}
