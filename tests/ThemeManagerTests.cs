/*
 * Checks the dark theme helpers on small control trees built in the test. They cover the colours
 * each control type gets, the KeepForeColor tag, restyling of nested buttons, and the dialog
 * border that turns the form into a grey frame around a container filling it. The last test checks
 * that default options carry a logo image.
 */
using System.Drawing;
using System.Windows.Forms;
using ELDALIA.LORDEBEX.Licensing.UI.Theming;
using Xunit;

namespace ELDALIA.LORDEBEX.Licensing.Tests
{
    public sealed class ThemeManagerTests
    {
        /// <summary>
        /// Expected background of themed containers and buttons.
        /// </summary>
        private static readonly Color DarkBackColor = Color.FromArgb(32, 32, 32);
        /// <summary>
        /// Expected background of themed text boxes.
        /// </summary>
        private static readonly Color DarkInputColor = Color.FromArgb(45, 45, 45);

        [Fact]
        public void ApplyDarkThemeColoursTheTreeByTypeAndKeepsTaggedForeColor()
        {
            var textBox = new TextBox();
            var label = new Label();
            // The tag protects only the tagged control. It keeps its red fore colour but still
            // gets the dark background, and its child label is still turned white.
            var tagged = new Panel { Tag = "KeepForeColor", ForeColor = Color.Red };
            var childOfTagged = new Label { ForeColor = Color.Red };
            tagged.Controls.Add(childOfTagged);
            var root = new Panel();
            root.Controls.AddRange(new Control[] { textBox, label, tagged });

            ThemeManager.ApplyDarkTheme(root);

            Assert.Equal(DarkBackColor, root.BackColor);
            Assert.Equal(Color.White, root.ForeColor);
            Assert.Equal(DarkInputColor, textBox.BackColor);
            Assert.Equal(Color.White, textBox.ForeColor);
            // A transparent label shows its parent's dark background instead of painting its own.
            Assert.Equal(Color.Transparent, label.BackColor);
            Assert.Equal(DarkBackColor, tagged.BackColor);
            Assert.Equal(Color.Red, tagged.ForeColor);
            Assert.Equal(Color.White, childOfTagged.ForeColor);
        }

        [Fact]
        public void StyleDarkButtonsReachesNestedButtons()
        {
            var button = new Button();
            var inner = new Panel();
            inner.Controls.Add(button);
            var root = new Panel();
            root.Controls.Add(inner);

            ThemeManager.StyleDarkButtons(root);

            Assert.Equal(FlatStyle.Flat, button.FlatStyle);
            Assert.False(button.UseVisualStyleBackColor);
            Assert.Equal(DarkBackColor, button.BackColor);
        }

        [Fact]
        public void ApplyDarkDialogBorderFramesTheDockedContainer()
        {
            using var form = new Form();
            var container = new Panel();
            form.Controls.Add(container);
            // The theme is applied first, so the assertions show the border step replacing the
            // form's themed background.
            ThemeManager.ApplyDarkTheme(form);

            ThemeManager.ApplyDarkDialogBorder(form, container);

            // A 2-pixel padding around the container that fills the form leaves a dim grey edge of
            // the form's own background visible.
            Assert.Equal(Color.DimGray, form.BackColor);
            Assert.Equal(new Padding(2), form.Padding);
            Assert.Equal(DockStyle.Fill, container.Dock);
            Assert.Equal(DarkBackColor, container.BackColor);
        }

        [Fact]
        public void DefaultLogoIsTheEmbeddedImage()
        {
            // A width above zero shows that the default logo loads as a real image.
            Assert.True(new LicenseOptions().LogoImage.Width > 0);
        }
    }
}
