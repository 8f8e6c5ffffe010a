/*
 * Draws a flat WinForms button by hand: a circular-arrow restart glyph followed by a bold one-line
 * label, centred as a single block. Both use AccentColor, or a fixed grey when the button is
 * disabled. OnPaint measures DisplayText, lays out the icon slot and the text, and hands the glyph
 * to DrawRestart. The mouse enter and leave handlers change BackColor and call Invalidate, so the
 * next OnPaint clears to the hover or normal background.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Windows.Forms;

namespace CalvaNia {
    internal sealed class RebootSupportButton : Button {
        internal string DisplayText = "Reboot and reconnect";
        internal Color AccentColor = Color.FromArgb(33, 111, 176);

        internal RebootSupportButton() {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            BackColor = Color.White;
            Cursor = Cursors.Hand;
            TabStop = true;
            DoubleBuffered = true;
            // The visible label comes from DisplayText, which OnPaint draws itself; Text stays
            // empty.
            Text = string.Empty;
        }

        protected override void OnPaint(
            PaintEventArgs e
        ) {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            // BackColor is changed by the hover handlers, so clearing with it is what makes the
            // hover tint appear.
            e.Graphics.Clear(BackColor);

            Color activeAccent = Enabled ? AccentColor : Color.FromArgb(0x8C, 0x95, 0x9D);
            using (
                Pen borderPen = new Pen(
                    activeAccent,
                    1.2f
                )
            ) {
                // Starting at 1 and shrinking by 3 keeps the 1.2-pixel stroke inside the client
                // area on every edge.
                e.Graphics.DrawRectangle(borderPen, 1, 1, Width - 3, Height - 3);
            }

            using (
                Font font = new Font(
                    "Segoe UI",
                    9.3f,
                    FontStyle.Bold,
                    GraphicsUnit.Point
                )
            ) {
                Size textSize = TextRenderer.MeasureText(
                    DisplayText,
                    font,
                    new Size(int.MaxValue, int.MaxValue),
                    TextFormatFlags.SingleLine | TextFormatFlags.NoPadding
                );

                int iconSize = 22;
                int gapBetween = 8;
                int totalWidth = iconSize + gapBetween + textSize.Width;
                // Icon, gap and text are centred as one block: with Width 200 and text 120 wide,
                // totalWidth is 150 and iconLeft is 25. The floor of 12 keeps a left margin on
                // narrow buttons, where the text can then run past the right edge.
                int iconLeft = Math.Max(
                    12,
                    (Width - totalWidth) / 2
                );

                int textLeft = iconLeft + iconSize + gapBetween;
                int centerY = Height / 2;

                // The glyph is centred in the 22-pixel icon slot, at iconLeft + 11.
                DrawRestart(
                    e.Graphics,
                    iconLeft + iconSize / 2,
                    centerY,
                    activeAccent
                );

                // The extra 4 pixels of width leave slack so the measured text is not clipped when
                // drawn.
                Rectangle textBounds = new Rectangle(
                    textLeft,
                    0,
                    textSize.Width + 4,
                    Height
                );

                TextRenderer.DrawText(
                    e.Graphics,
                    DisplayText,
                    font,
                    textBounds,
                    activeAccent,
                    TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding
                );
            }
        }

        protected override void OnMouseEnter(
            EventArgs e
        ) {
            base.OnMouseEnter(e);
            // The hover tint is applied only while the button is enabled, but leaving always
            // resets the background to white.
            if (Enabled) {
                BackColor = Color.FromArgb(0xF6, 0xFA, 0xFE);
                Invalidate();
            }
        }

        protected override void OnMouseLeave(
            EventArgs e
        ) {
            base.OnMouseLeave(e);
            BackColor = Color.White;
            Invalidate();
        }

        private static void DrawRestart(
            Graphics graphics,
            int centerX,
            int centerY,
            Color color
        ) {
            using (
                Pen arcPen = new Pen(
                    color,
                    1.9f
                )
            ) {
                arcPen.StartCap = LineCap.Round;
                arcPen.EndCap = LineCap.Round;

                // An 18-by-18 box around the centre gives the arc a radius of 9.
                Rectangle arcBounds = new Rectangle(
                    centerX - 9,
                    centerY - 9,
                    18,
                    18
                );
                // Starting at 35 degrees and sweeping 285 leaves a 75-degree opening on the right
                // side of the circle.
                graphics.DrawArc(
                    arcPen,
                    arcBounds,
                    35,
                    285
                );

                // These two strokes form the arrowhead hook near the top right of the circle.
                graphics.DrawLine(
                    arcPen,
                    centerX + 6,
                    centerY - 9,
                    centerX + 10,
                    centerY - 9
                );
                graphics.DrawLine(
                    arcPen,
                    centerX + 10,
                    centerY - 9,
                    centerX + 9,
                    centerY - 5
                );
            }
        }
    }
}
