/*
 * A Windows Forms text box that lets through only digits, control characters such as Backspace,
 * and minus, and keeps a remembered last value. F5 in OnKeyDown puts the remembered text back and
 * runs validation. OnValidated turns the text into a long through HAT_FUNC.ll_Long, writes that
 * long's ToString back, and stores it as the new remembered value. OnGotFocus fills the remembered
 * value only while it is still empty, so it normally advances with each validation rather than
 * with each focus.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HClsGenFn;
using HLocalise;

namespace App.Holders
{
    public sealed class IntegerTextBox : System.Windows.Forms.TextBox
    {
        #region Private Attributes

        private System.ComponentModel.IContainer components;
        private string m_strLastText;
        private bool isTextChanging = false;
		#endregion
		#region Constructor

        public IntegerTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            this.m_strLastText = HLocaliseFn.get_testchn_chs_string("ctl0000");
            this.Text = m_strLastText;
            isTextChanging = false;
		}

		#endregion
		#region Overrides
        protected override void OnGotFocus(EventArgs e)
        {
            // Only an empty remembered value is replaced, so a value stored by OnValidated
            // survives refocusing.
            if (m_strLastText.Length == 0)
            {
                m_strLastText = this.Text;
            }
            base.OnGotFocus(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Digits, control characters such as Backspace, and '-' go to the base handler.
            // Setting Handled blocks every other key, including any decimal separator.
            if (Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar) || e.KeyChar == '-')
            {
                base.OnKeyPress(e);
            }
            else
            {
                e.Handled = true;
            }
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The restored text goes through OnValidating, and SuppressKeyPress
            // keeps F5 from producing a KeyPress.
            if (e.KeyCode == Keys.F5)
            {
                this.Text = m_strLastText;
                this.OnValidating(new CancelEventArgs());
                e.SuppressKeyPress = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
        protected override void OnValidated(EventArgs e)
        {
            // An emptied box is refilled with the same localised text the constructor uses before
            // it is converted.
            if (this.Text.Length == 0)
            {
                this.Text = HLocaliseFn.get_testchn_chs_string("ctl0000");
            }
            // The text is rebuilt from the returned long, so the box always ends up holding that
            // number's ToString form.
            this.Text = HAT_FUNC.ll_Long(this.Text).ToString();
            m_strLastText = this.Text;
            base.OnValidated(e);
        }
        protected override void OnTextChanged(EventArgs e)
        {
            long val = 0;
            string txtVal = this.Text;

            // Assigning Text below raises TextChanged again, and this flag makes that nested call
            // do nothing.
            if (!isTextChanging)
            {
                isTextChanging = true;
                if (txtVal.Length > 5000)
                {
                    if (!HTXT_Func.isValidNumber(txtVal, out val))
                    {
                        this.Text = m_strLastText;
                    }
                }
                base.OnTextChanged(e);
                isTextChanging = false;
            }
        }
		/// <summary>
		/// Disposes the container created in InitializeComponent before the base TextBox releases
		/// its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion Overrides

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();	
		}

        #endregion Component Designer generated code
	}
}
