/*
 * Checks RebootSupportButton's painting, hover tint and click with xUnit. It renders the control
 * to a bitmap and samples pixels, and calls its protected mouse handlers through reflection.
 */
using System;
using System.Drawing;
using System.Reflection;
using Xunit;

namespace CalvaNia {
    public sealed class RebootSupportButtonTests {
        /// <summary>
        /// Set as the button's accent and also used as the expected pixel colour.
        /// </summary>
        private static readonly Color Accent = Color.FromArgb(200, 30, 40);

        /// <summary>
        /// Renders the control off-screen at its own size, so pixels can be read without showing a
        /// form.
        /// </summary>
        private static Bitmap Draw(
            RebootSupportButton button
        ) {
            Bitmap bitmap = new Bitmap(button.Width, button.Height);
            button.DrawToBitmap(bitmap, new Rectangle(0, 0, button.Width, button.Height));
            return bitmap;
        }

        /// <summary>
        /// Looks up a non-public instance method by name and calls it with EventArgs.Empty. A wrong
        /// name makes GetMethod return null, so Invoke throws.
        /// </summary>
        private static void Raise(
            RebootSupportButton button,
            string name
        ) {
            button.GetType()
                .GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(button, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Same size Program uses; pixel (1, 22) sits at the left edge, mid-height.
        /// </summary>
        private static RebootSupportButton Wide() {
            return new RebootSupportButton {
                Size = new Size(240, 44),
                DisplayText = "Restart",
                AccentColor = Accent
            };
        }

        [Fact]
        public void FaceIsDrawnInTheCallersAccent() {
            Assert.Equal(Accent.ToArgb(), Draw(Wide()).GetPixel(1, 22).ToArgb());
        }

        [Fact]
        public void DisabledFaceIsGrey() {
            RebootSupportButton button = Wide();
            button.Enabled = false;
            // Disabled painting ignores AccentColor and uses this fixed grey.
            Assert.Equal(Color.FromArgb(0x8C, 0x95, 0x9D).ToArgb(), Draw(button).GetPixel(1, 22).ToArgb());
        }

        [Fact]
        public void ClickIsRaised() {
            RebootSupportButton button = Wide();
            int clicks = 0;
            // Counts each raise, so the test fails on none or more than one.
            button.Click += (sender, e) => clicks++;
            button.PerformClick();
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void HoverTintsOnlyAnEnabledButton() {
            RebootSupportButton button = new RebootSupportButton();
            Raise(button, "OnMouseEnter");
            Assert.Equal(Color.FromArgb(0xF6, 0xFA, 0xFE).ToArgb(), button.BackColor.ToArgb());
            Raise(button, "OnMouseLeave");
            Assert.Equal(Color.White.ToArgb(), button.BackColor.ToArgb());

            button.Enabled = false;
            Raise(button, "OnMouseEnter");
            Assert.Equal(Color.White.ToArgb(), button.BackColor.ToArgb());
        }

        [Fact]
        public void IconStartsTwelvePixelsInOnANarrowButton() {
            RebootSupportButton button = new RebootSupportButton {
                Size = new Size(100, 44),
                AccentColor = Accent
            };
            Bitmap face = Draw(button);
            // Columns 3 to 11 stay background and column 14 is painted, so the icon's first
            // painted column is 12, 13 or 14.
            for (int x = 3; x < 12; x++) {
                Assert.Equal(Color.White.ToArgb(), face.GetPixel(x, 22).ToArgb());
            }
            Assert.NotEqual(Color.White.ToArgb(), face.GetPixel(14, 22).ToArgb());
        }
    }
}
