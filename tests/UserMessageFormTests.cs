/*
 * Checks that each button of UserMessageForm closes its modal dialog with the result expected for
 * the chosen MessageBoxButtons mode. Each click opens a fresh form, sets its mode, then clicks
 * from the Shown handler, because ShowDialog blocks until the form closes.
 */
using System.Windows.Forms;
using Xunit;

public class UserMessageFormTests
{
    [Theory]
    [InlineData(MessageBoxButtons.AbortRetryIgnore, DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore)]
    [InlineData(MessageBoxButtons.RetryCancel, DialogResult.Cancel, DialogResult.Retry, DialogResult.Cancel)]
    [InlineData(MessageBoxButtons.OKCancel, DialogResult.Cancel, DialogResult.OK, DialogResult.Cancel)]
    [InlineData(MessageBoxButtons.OK, DialogResult.Cancel, DialogResult.Cancel, DialogResult.OK)]
    public void EachButtonGivesTheResultOfItsMode(MessageBoxButtons mode, DialogResult left, DialogResult middle, DialogResult right)
    {
        Assert.Equal(left, Click(mode, f => f.buttonLeft));
        Assert.Equal(middle, Click(mode, f => f.buttonMiddle));
        Assert.Equal(right, Click(mode, f => f.buttonRight));
    }

    static DialogResult Click(MessageBoxButtons mode, System.Func<UserMessageForm, Button> button)
    {
        using (UserMessageForm form = new UserMessageForm())
        {
            form.buttons = mode;
            form.Shown += (s, e) => button(form).PerformClick();
            return form.ShowDialog();
        }
    }
}
