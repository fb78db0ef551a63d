/*
 * A ListView that swallows left-button double-click messages and raises MyDoubleClick in their
 * place, so subscribers see the double-click without the control's own handling.
 */
using System;
using System.Windows.Forms;

namespace SCDesigner.App.TCControls
{
    class MyCheckboxListView : ListView
    {
        public event EventHandler MyDoubleClick;
        protected override void WndProc(ref Message m)
        {
            const int WM_LBUTTONDBLCLK = 0x0203;
            if (m.Msg != WM_LBUTTONDBLCLK)
            {
                base.WndProc(ref m);
            }
            if (m.Msg == WM_LBUTTONDBLCLK)
            {
                // Subscribers get null as the EventArgs argument.
                OnDoubleClick(null);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            if (MyDoubleClick != null)
                MyDoubleClick(this, e);
        }
    }
}
