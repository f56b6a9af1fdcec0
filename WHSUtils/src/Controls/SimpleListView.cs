using System.Windows.Forms;

namespace WHSUtils.Controls
{
    /// <summary>
    /// A plain list, set up by the page that holds it.
    /// </summary>
    public class SimpleListView : ListView
    {
    }
}
