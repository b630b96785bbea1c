/*
 * A ListView whose key presses reach KeyPress subscribers already marked handled.
 */
using System.Windows.Forms;

namespace SelraRio.IntelliSense
{
    internal class IntelliListView : ListView
    {
        public IntelliListView()
            : base()
        {
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Set before the base call, so handlers see it.
            e.Handled = true;

            base.OnKeyPress(e);
        }
    }
}
