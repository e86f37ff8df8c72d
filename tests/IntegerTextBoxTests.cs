/*
 * Tests IntegerTextBox through the same Drive helpers. They check that it refuses separators,
 * rebuilds its text through a long, restores text on F5 and keeps long text only when it is a
 * whole number.
 */
using System;
using App.Holders;
using Xunit;
using static Drive;

public class IntegerTextBoxTests
{
    [Fact]
    public void TypingFilter_LetsThroughDigitsAndMinusOnly()
    {
        IntegerTextBox box = new IntegerTextBox();
        using (Host(box))
        {
            foreach (char key in "0123456789-\b")
                Assert.False(Swallowed(box, key));
            foreach (char key in ".,a")
                Assert.True(Swallowed(box, key));
        }
    }

    /// <summary>
    /// "12.5" is not a long, so it validates to "0" rather than being rounded.
    /// </summary>
    [Theory]
    [InlineData("0042", "42")]
    [InlineData("", "0")]
    [InlineData("12.5", "0")]
    public void Validation_RebuildsTheTextThroughALong(string typed, string shown)
    {
        IntegerTextBox box = new IntegerTextBox();
        using (Host(box))
        {
            Assert.Equal(shown, Validate(box, typed));
            Assert.Equal(shown, Remembered(box));
        }
    }

    /// <summary>
    /// The box has never been validated, so F5 restores the start value "0" rather than "5". After
    /// "7" is validated, F5 restores "7" over "9".
    /// </summary>
    [Fact]
    public void F5_PutsBackTheStartValueThenTheLastValidatedText()
    {
        IntegerTextBox box = new IntegerTextBox();
        using (Host(box))
        {
            box.Text = "5";
            Call(box, "OnGotFocus", EventArgs.Empty);
            Assert.True(F5(box));
            Assert.Equal("0", box.Text);
            Validate(box, "7");
            Call(box, "OnGotFocus", EventArgs.Empty);
            box.Text = "9";
            F5(box);
            Assert.Equal("7", box.Text);
        }
    }

    /// <summary>
    /// 5000 zeros followed by "42" is a whole number and stays at 5002 characters. 5001 fours
    /// overflow a long, so the text becomes "0", and TextChanged sees that "0".
    /// </summary>
    [Fact]
    public void LongText_StaysOnlyWhenItIsAWholeNumber()
    {
        IntegerTextBox box = new IntegerTextBox();
        using (Host(box))
        {
            string seen = null;
            box.TextChanged += (sender, e) => seen = box.Text;
            box.Text = "55";
            Assert.Equal("55", seen);
            box.Text = new string('0', 5000) + "42";
            Assert.Equal(5002, box.Text.Length);
            box.Text = new string('4', 5001);
            Assert.Equal("0", box.Text);
            Assert.Equal("0", seen);
        }
    }
}
