using System.Drawing;
using System.Windows.Forms;

namespace WHSUtils.Controls
{
    /// <summary>
    /// Gives a form the console's look: its font, on a white face.
    /// </summary>
    public class WHSStyle
    {
        public WHSStyle(Form zForm)
        {
            zForm.Font = new Font("Tahoma", 8F);
            zForm.BackColor = Color.White;
        }
    }
}
