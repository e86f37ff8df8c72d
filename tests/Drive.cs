// Drives a box on a form the way Windows Forms does: through its protected handlers. The form
// is not shown, since Mono's TextBox takes seconds to cut a long line on screen.
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Drive
{
    // Mono keeps Application.CurrentCulture apart from the thread's culture, so both are set.
    public static void Culture(string name)
    {
        Application.CurrentCulture = CultureInfo.CurrentCulture = new CultureInfo(name);
    }

    public static Form Host(TextBox box)
    {
        Form form = new Form();
        form.Controls.Add(box);
        return form;
    }

    public static void Call(TextBox box, string handler, EventArgs e)
    {
        box.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { e });
    }

    public static bool Swallowed(TextBox box, char key)
    {
        KeyPressEventArgs e = new KeyPressEventArgs(key);
        Call(box, "OnKeyPress", e);
        return e.Handled;
    }

    public static string Validate(TextBox box, string typed)
    {
        box.Text = typed;
        Call(box, "OnValidated", EventArgs.Empty);
        return box.Text;
    }

    // Presses F5 and tells whether Validating was raised and the key kept from typing.
    public static bool F5(TextBox box)
    {
        bool validating = false;
        box.Validating += (sender, e) => validating = true;
        KeyEventArgs key = new KeyEventArgs(Keys.F5);
        Call(box, "OnKeyDown", key);
        return validating && key.SuppressKeyPress;
    }

    public static string Remembered(TextBox box)
    {
        return (string)box.GetType().GetField("m_strLastText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
    }
}
