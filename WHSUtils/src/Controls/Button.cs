/*
 * A flat button that paints its own face instead of the stock one. The four mouse overrides set
 * IsHovered and IsPressed, and every property setter calls Invalidate. So each change of state
 * queues a repaint, in which OnPaint reads the fields again to choose the face colour and the text
 * colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WHSUtils.Controls
{
    /// <summary>
    /// The console's flat button. It draws its own face, Margins pixels in from its edges: lighter
    /// while hovered, darker while pressed, with its text in DisabledForeColor while disabled.
    /// </summary>
    public class Button : System.Windows.Forms.Button
    {
        private Color mDisabledForeColor = SystemColors.GrayText;
        private bool mIsHovered = false;
        private bool mIsPressed = false;
        /// <summary>
        /// Inset in pixels on every side; 0 draws the face right up to the control's edges.
        /// </summary>
        private int mMargins = 0;

        public Color DisabledForeColor
        {
            get { return mDisabledForeColor; }
            set { mDisabledForeColor = value; Invalidate(); }
        }

        public bool IsHovered
        {
            get { return mIsHovered; }
            set { mIsHovered = value; Invalidate(); }
        }

        public bool IsPressed
        {
            get { return mIsPressed; }
            set { mIsPressed = value; Invalidate(); }
        }

        public int Margins
        {
            get { return mMargins; }
            set { mMargins = value; Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            IsHovered = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            IsHovered = false;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            IsPressed = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            IsPressed = false;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Width and height lose 2*Margins for the two insets, and 1 more so DrawRectangle's
            // outline, which reaches one pixel past the rectangle's size, stays inside the
            // control. A 75x23 button with Margins 2 gives a 70x18 face at (2,2).
            Rectangle face = new Rectangle(mMargins, mMargins, Width - 2 * mMargins - 1, Height - 2 * mMargins - 1);
            // Pressed is tested before hovered, so holding the button down while over it shows the
            // pressed colour.
            Color faceColor = mIsPressed ? Color.FromArgb(196, 214, 236)
                : mIsHovered ? Color.FromArgb(228, 238, 250) : Color.FromArgb(244, 244, 244);

            using (Brush brush = new SolidBrush(faceColor))
            {
                e.Graphics.FillRectangle(brush, face);
            }
            e.Graphics.DrawRectangle(SystemPens.ControlDark, face);
            // Text is centred in the face, not in the whole control, and a disabled button draws
            // it in DisabledForeColor instead of ForeColor.
            TextRenderer.DrawText(e.Graphics, Text, Font, face, Enabled ? ForeColor : mDisabledForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
