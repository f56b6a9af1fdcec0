using System.Drawing;
using System.Windows.Forms;

namespace WHSUtils.Controls
{
    /// <summary>
    /// The console's list: details view without a border, one whole row selected at a time and
    /// kept in sight when the list loses focus.
    /// </summary>
    public class FancyListView : ListView
    {
        public FancyListView()
        {
            View = View.Details;
            FullRowSelect = true;
            MultiSelect = false;
            HideSelection = false;
            BorderStyle = BorderStyle.None;
            Font = new Font("Tahoma", 8F);
        }
    }
}
