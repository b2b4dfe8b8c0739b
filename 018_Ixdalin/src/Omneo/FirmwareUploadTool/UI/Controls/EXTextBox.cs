/*
 * A text box that strips invalid path characters from its text and can also accept only digits.
 * When NumericalOnly is set, OnKeyPress rejects typed non-digit keys. OnTextChanged removes
 * path-invalid characters from any text, pasted text included, and puts the caret back at the same
 * distance from the end.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Ixdalin.Omneo.FirmwareUploadTool.UI.Controls
{
    public class EXTextBox : TextBox
    {
        [System.ComponentModel.Description("Only numerical values are accepted")]
        [System.ComponentModel.Category("Behavior")]
        public bool NumericalOnly
        {
            get
            {
                return m_bNumericalOnly;
            }
            set
            {
               m_bNumericalOnly = value;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e != null)
            {
                bool result = true;
                // Control characters such as Backspace always pass; any other key passes only if
                // it parses as an int on its own, in practice a single digit, so '-' and '.' are
                // rejected.
                if (m_bNumericalOnly && !char.IsControl(e.KeyChar))
                {
                    result = int.TryParse(e.KeyChar.ToString(), out _);
                }

                e.Handled = !result;
            }

            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The caret is kept as a distance from the end: text of length 5 with the caret at 3
            // gives 2, so after one character is stripped the caret returns to 4 - 2 = 2.
            int caretFromEnd = this.Text.Length - this.SelectionStart;
            foreach (var invalidChar in m_ignoredCharacters)
            {
                this.Text = Text.Replace(invalidChar.ToString(), "");
            }

            if (this.Text.Length - caretFromEnd >= 0)
            {
                this.SelectionStart = this.Text.Length - caretFromEnd;
            }

            base.OnTextChanged(e);
        }


        private readonly string m_ignoredCharacters = new string(Path.GetInvalidPathChars());
        private bool m_bNumericalOnly;
    }
}
