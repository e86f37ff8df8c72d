/*
 * A Windows Forms text box that lets through only digits, control characters, minus and the
 * culture's decimal separator, and keeps a remembered last value. OnEnter records the current
 * text. F5 in OnKeyDown puts that text back and runs validation. OnValidated rebuilds the text
 * through a double and stores the result as the new remembered value. OnTextChanged uses the
 * isTextChanging flag so that its own assignments to Text don't re-enter it. With SelectAllOnClick
 * set, OnMouseUp selects everything on the first click after entering, and OnLeave re-arms that
 * behaviour.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HClsGenFn;
using HLocalise;


namespace App.Holders
{
    public class DecimalTextBox : System.Windows.Forms.TextBox
    {
        #region Private Attributes

        private System.ComponentModel.IContainer components;
        private string m_strLastText;
        private bool isTextChanging = false;
        /// <summary>
        /// This is the first character of Application.CurrentCulture's NumberDecimalSeparator,
        /// taken once in the constructor. For example, it is ',' under a culture that writes
        /// decimals with a comma, and a later culture change is not picked up.
        /// </summary>
        Char clDecSeparator;

        /// <summary>
        /// Off by default. Because it is protected, only a subclass can switch it on.
        /// </summary>
        protected bool SelectAllOnClick = false;
        /// <summary>
        /// Becomes true once select-all-on-click has fired during the current focus, so later
        /// clicks place the caret normally. OnLeave clears it.
        /// </summary>
        private bool m_blSelectAllDone = false;
        #endregion
        #region Constructor

        public DecimalTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            this.m_strLastText = HLocaliseFn.get_testchn_chs_string("ctl0000");

            //This is required to fix 400-5xa117 - Integer entry preceded by a space
            this.Text = m_strLastText;

            clDecSeparator = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            isTextChanging = false;
		}

		#endregion
		#region Overrides
        protected override void OnEnter(EventArgs e)
        {
            // Snapshot that F5 restores: the value the box held when focus arrived.
            m_strLastText = this.Text;
            base.OnEnter(e);
        }
        protected override void OnMouseUp(MouseEventArgs args)
        {
            // Acting only when nothing is selected keeps a selection the user dragged out, and
            // ReadOnly boxes are left alone.
            if (SelectAllOnClick && !m_blSelectAllDone
                && this.SelectionLength == 0 && !this.ReadOnly)
            {
                m_blSelectAllDone = true;
                this.SelectAll();
            }
            base.OnMouseUp(args);
        }
        protected override void OnLeave(EventArgs e)
        {
            m_blSelectAllDone = false;
            base.OnLeave(e);
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            Char charValue = e.KeyChar;

            if (Char.IsDigit(charValue) 
                || Char.IsControl(charValue) 
                || charValue == clDecSeparator
                || charValue == '-')
            {
                if (charValue == clDecSeparator)
                {
                    int i = this.Text.Trim().IndexOf(clDecSeparator); 
                    // A separator is accepted only when none exists yet, or when the whole trimmed
                    // text is selected and will be replaced. For example, with '.' and text 12.5
                    // and no selection, IndexOf gives 2, so the key is swallowed.
                    if (i == -1 || this.SelectionLength == this.Text.Trim().Length)
                    {
                        base.OnKeyPress(e);
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else 
                {
                      base.OnKeyPress(e);
                }

            }
            else
            {
                e.Handled = true;
            }
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The restored text goes through OnValidating, and SuppressKeyPress
            // stops F5 from producing a KeyPress.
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
            if (this.Text.Length == 0)
            {
                this.Text = HLocaliseFn.get_testchn_chs_string("ctl0000");
            }
            // The text is rebuilt from the returned double. ToString uses the current culture, so
            // the result shows the same separator as clDecSeparator.
            this.Text = HAT_FUNC.h11_Double(this.Text).ToString();
            m_strLastText = this.Text;
            base.OnValidated(e);
        }
        protected override void OnTextChanged(EventArgs e)
        {
            double val = 0;
            string txtVal = this.Text;

            // Assigning Text below raises TextChanged again, and this flag turns that nested call
            // into a no-op.
            if (!isTextChanging)
            {
                isTextChanging = true;
                if (txtVal.Length > 5000)
                {
                    if (this.Text.IndexOf(clDecSeparator) > 0)
                    {
                        this.Text = this.Text.Substring(0, 4099);
                        this.Select(this.Text.Length, 0);
                        txtVal = this.Text;
                    }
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
