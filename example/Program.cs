/*
 * An example host program: a form with a DecimalTextBox, an IntegerTextBox and a DecimalTextBox
 * subclass that switches SelectAllOnClick on. Each box writes its text to standard output when
 * it is validated (when focus leaves it).
 */
using System;
using System.Windows.Forms;
using App.Holders;

namespace Example
{
    class SelectAllDecimalTextBox : DecimalTextBox
    {
        public SelectAllDecimalTextBox()
        {
            SelectAllOnClick = true;
        }
    }

    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "App.Holders example" };
            TextBox[] boxes = { new DecimalTextBox(), new IntegerTextBox(), new SelectAllDecimalTextBox() };
            for (int i = 0; i < boxes.Length; i++)
            {
                TextBox box = boxes[i];
                box.Top = 10 + 30 * i;
                box.Left = 10;
                box.Width = 200;
                box.Validated += (sender, e) => Console.WriteLine(box.GetType().Name + ": " + box.Text);
                form.Controls.Add(box);
            }
            Application.Run(form);
        }
    }
}
