using System;
using System.Windows.Forms;

// Example: shows UserMessageForm with the MessageBoxButtons mode given on the command line
// (OK, OKCancel, AbortRetryIgnore or RetryCancel) and prints the DialogResult.
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        UserMessageForm form = new UserMessageForm();
        form.buttons = (MessageBoxButtons)Enum.Parse(typeof(MessageBoxButtons), args.Length > 0 ? args[0] : "OK");
        form.Text = "UserMessageForm";
        form.edtInfoText.Text = "Mode " + form.buttons + ". Click a button.";
        Console.WriteLine(form.ShowDialog());
    }
}
