using System.Windows.Forms;

namespace SharedLibrary.Controls
{
    /// <summary>
    /// Text box for an IPv4 address in dotted form ("192.168.0.10"): typing accepts only digits
    /// and dots.
    /// </summary>
    public class IPTextbox : TextBox
    {
        public IPTextbox()
        {
            this.MaxLength = 15;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
