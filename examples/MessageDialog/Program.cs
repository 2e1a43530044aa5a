using System;
using System.Windows.Forms;

// Example: shows UserMessageForm with the MessageBoxButtons mode given on the command line
// (OK, OKCancel, AbortRetryIgnore or RetryCancel), with only the buttons of that mode, and prints the
// DialogResult.
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        UserMessageForm form = new UserMessageForm();
        form.buttons = (MessageBoxButtons)Enum.Parse(typeof(MessageBoxButtons), args.Length > 0 ? args[0] : "OK");
        form.Text = "UserMessageForm";
        form.edtInfoText.Text = "Mode " + form.buttons + ". Click a button.";
        // The caller labels and shows the buttons of its mode: left only for AbortRetryIgnore,
        // middle and right for the two-button modes, right alone for OK.
        string[] labels;
        switch (form.buttons)
        {
            case MessageBoxButtons.AbortRetryIgnore:
                labels = new string[] { "&Abort", "&Retry", "&Ignore" };
                break;
            case MessageBoxButtons.RetryCancel:
                labels = new string[] { null, "&Retry", "Cancel" };
                break;
            case MessageBoxButtons.OKCancel:
                labels = new string[] { null, "OK", "Cancel" };
                break;
            default:
                labels = new string[] { null, null, "OK" };
                break;
        }
        Button[] buttons = { form.buttonLeft, form.buttonMiddle, form.buttonRight };
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].Text = labels[i];
            buttons[i].Visible = labels[i] != null;
        }
        Console.WriteLine(form.ShowDialog());
    }
}
