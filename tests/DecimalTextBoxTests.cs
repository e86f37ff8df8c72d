/*
 * Tests DecimalTextBox through the Drive helpers, which put each box on a form that is never shown
 * and call its protected handlers by reflection. Tests that depend on the decimal separator set
 * the culture first, so that the typing filter and validation read the same separator.
 */
using System;
using System.Windows.Forms;
using App.Holders;
using Xunit;
using static Drive;

public class DecimalTextBoxTests
{
    class SelectAllBox : DecimalTextBox
    {
        public SelectAllBox() { SelectAllOnClick = true; }
    }

    [Fact]
    public void TypingFilter_LetsThroughDigitsMinusAndOneSeparator()
    {
        Culture("en-US");
        DecimalTextBox box = new DecimalTextBox();
        using (Host(box))
        {
            // Backspace and the Ctrl+V control character must pass as well as digits, the minus
            // sign and the separator.
            foreach (char key in "0123456789-.\b\u0016")
                Assert.False(Swallowed(box, key));
            Assert.True(Swallowed(box, 'a'));
            Assert.True(Swallowed(box, ','));
            // " 12.5" already holds a dot, so a second dot is swallowed; selecting four characters
            // from index 1 covers "12.5", the typed dot would replace the old one, and it is let
            // through.
            box.Text = " 12.5";
            Assert.True(Swallowed(box, '.'));
            box.Select(1, 4);
            Assert.False(Swallowed(box, '.'));
        }
    }

    [Fact]
    public void CommaCulture_TakesCommaAsTheSeparator()
    {
        Culture("de-DE");
        DecimalTextBox box = new DecimalTextBox();
        using (Host(box))
        {
            Assert.False(Swallowed(box, ','));
            Assert.True(Swallowed(box, '.'));
            // Under de-DE, "01,50" goes through a double and comes back as "1,5", with the leading
            // and trailing zeros dropped.
            Assert.Equal("1,5", Validate(box, "01,50"));
        }
    }

    /// <summary>
    /// Text that is not a finite number, such as "1-2" or "NaN", or an empty text, validates to
    /// "0". Remembered checks that the rebuilt text is also kept in m_strLastText.
    /// </summary>
    [Theory]
    [InlineData("007.50", "7.5")]
    [InlineData("", "0")]
    [InlineData("1-2", "0")]
    [InlineData("NaN", "0")]
    public void Validation_RebuildsTheTextThroughADouble(string typed, string shown)
    {
        Culture("en-US");
        DecimalTextBox box = new DecimalTextBox();
        using (Host(box))
        {
            Assert.Equal(shown, Validate(box, typed));
            Assert.Equal(shown, Remembered(box));
        }
    }

    [Fact]
    public void F5_PutsBackTheTextHeldWhenFocusArrived()
    {
        DecimalTextBox box = new DecimalTextBox();
        using (Host(box))
        {
            box.Text = "3.5";
            // OnEnter records "3.5", so F5 puts it back over "99".
            Call(box, "OnEnter", EventArgs.Empty);
            box.Text = "99";
            Assert.True(F5(box));
            Assert.Equal("3.5", box.Text);
        }
    }

    [Fact]
    public void SelectAllOnClick_SelectsOnTheFirstClickAfterFocus()
    {
        SelectAllBox box = new SelectAllBox();
        using (Host(box))
        {
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            box.Text = "123.5";
            box.Select(1, 2);
            // A selection the user already made is kept, a read-only box gets no selection, and
            // the next click selects all five characters. Later clicks leave the caret alone until
            // OnLeave resets the box.
            Call(box, "OnMouseUp", click);
            Assert.Equal(2, box.SelectionLength);
            box.Select(0, 0);
            box.ReadOnly = true;
            Call(box, "OnMouseUp", click);
            Assert.Equal(0, box.SelectionLength);
            box.ReadOnly = false;
            Call(box, "OnMouseUp", click);
            Assert.Equal(5, box.SelectionLength);
            box.Select(2, 0);
            Call(box, "OnMouseUp", click);
            Assert.Equal(0, box.SelectionLength);
            Call(box, "OnLeave", EventArgs.Empty);
            Call(box, "OnMouseUp", click);
            Assert.Equal(5, box.SelectionLength);
        }
    }

    [Fact]
    public void LongText_IsCutAtASeparatorOrPutBack()
    {
        Culture("en-US");
        DecimalTextBox box = new DecimalTextBox();
        using (Host(box))
        {
            string seen = null;
            box.TextChanged += (sender, e) => seen = box.Text;
            box.Text = "12.5";
            Assert.Equal("12.5", seen);
            // "1." followed by 5000 fives is 5002 characters long. It is cut to 4099 characters,
            // with the caret at the end. "." followed by fives is kept whole, and too-long text
            // that is not a number becomes "0".
            box.Text = "1." + new string('5', 5000);
            Assert.Equal(4099, box.Text.Length);
            Assert.Equal(4099, box.SelectionStart);
            box.Text = "." + new string('5', 5000);
            Assert.Equal(5001, box.Text.Length);
            box.Text = "1.5" + new string('x', 5000);
            Assert.Equal("0", box.Text);
            box.Text = new string('5', 5001);
            Assert.Equal("0", box.Text);
        }
    }

    [Fact]
    public void NewBoxesShowTheLocalisedStartValue()
    {
        // Both kinds of box start at "0" with no handler called.
        Assert.Equal("0", new DecimalTextBox().Text);
        Assert.Equal("0", new IntegerTextBox().Text);
    }
}
