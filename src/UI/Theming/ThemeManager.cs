/*
 * Paints a WinForms control tree in a dark palette and darkens a form's native title bar through
 * the Desktop Window Manager. ApplyDarkTheme walks every control depth-first, giving it a dark
 * background and, unless its Tag reads KeepForeColor, white text, with extra rules per control
 * type. StyleDarkButtons walks the tree separately to make each Button flat and dark, and
 * ApplyDarkDialogBorder frames a form with a grey edge. ApplyDarkTitleBar can be called before the
 * window exists and applies itself once the handle is created.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ELDALIA.LORDEBEX.Licensing.UI.Theming
{
    public static class ThemeManager
    {
        /// <summary>
        /// Grey shades of the palette: background 32, input fields 45, pressed buttons 25 and
        /// borders 70 per channel.
        /// </summary>
        private static readonly Color DarkBackColor = Color.FromArgb(32, 32, 32);
        private static readonly Color DarkMediumColor = Color.FromArgb(25, 25, 25);
        private static readonly Color DarkInputColor = Color.FromArgb(45, 45, 45);
        private static readonly Color DarkBorderColor = Color.FromArgb(70, 70, 70);
        private static readonly Color LightTextColor = Color.White;

        public static void ApplyDarkTheme(Control root)
        {
            ApplyRecursive(root);
        }

        public static void StyleDarkButton(Button button)
        {
            // Flat style makes the FlatAppearance colors take effect, and turning off the
            // visual-style back color lets BackColor show.
            button.FlatStyle = FlatStyle.Flat;
            button.UseVisualStyleBackColor = false;

            button.BackColor = DarkBackColor;
            button.ForeColor = LightTextColor;

            button.FlatAppearance.BorderSize = 1;
            button.FlatAppearance.BorderColor = DarkBorderColor;
            button.FlatAppearance.MouseOverBackColor = DarkInputColor;
            button.FlatAppearance.MouseDownBackColor = DarkMediumColor;

            button.Cursor = Cursors.Hand;
        }

        private static void ApplyRecursive(Control control)
        {
            // Tag is compared by its ToString text, ignoring case, so any tag whose text is
            // KeepForeColor keeps its own foreground; a null Tag yields null and never matches.
            bool keepForeColor = string.Equals(
                control.Tag?.ToString(),
                "KeepForeColor",
                StringComparison.OrdinalIgnoreCase);

            // Every control first gets the dark background; the branches below then override it by
            // type.
            control.BackColor = DarkBackColor;

            if (!keepForeColor)
            {
                control.ForeColor = LightTextColor;
            }

            if (control is TextBox textBox)
            {
                textBox.BackColor = DarkInputColor;

                if (!keepForeColor)
                {
                    textBox.ForeColor = LightTextColor;
                }
            }
            else if (control is DataGridView grid)
            {
                grid.BackgroundColor = DarkInputColor;

                if (!keepForeColor)
                {
                    grid.ForeColor = Color.Black;
                }
            }
            else if (control is PictureBox)
            {
                control.BackColor = DarkBackColor;
            }
            else if (control is ComboBox combo)
            {
                combo.BackColor = DarkInputColor;

                if (!keepForeColor)
                {
                    combo.ForeColor = LightTextColor;
                }
            }
            else if (control is ToolStrip toolStrip)
            {
                toolStrip.BackColor = DarkInputColor;

                if (!keepForeColor)
                {
                    toolStrip.ForeColor = LightTextColor;
                }
            }
            else if (control is LinkLabel linkLabel)
            {
                // LinkLabel derives from Label, so this branch must come before the Label one;
                // link colors are set even when KeepForeColor is present.
                linkLabel.LinkColor = Color.FromArgb(120, 180, 255);
                linkLabel.ActiveLinkColor = Color.FromArgb(180, 220, 255);
                linkLabel.VisitedLinkColor = Color.FromArgb(120, 180, 255);
                linkLabel.DisabledLinkColor = Color.FromArgb(100, 100, 100);
                linkLabel.BackColor = Color.Transparent;
            }
            else if (control is Label label)
            {
                label.BackColor = Color.Transparent;

                if (!keepForeColor)
                {
                    label.ForeColor = LightTextColor;
                }
            }

            foreach (Control child in control.Controls)
            {
                ApplyRecursive(child);
            }
        }

        public static void StyleDarkButtons(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is Button button)
                {
                    StyleDarkButton(button);
                }

                // Containers are searched at any depth, so buttons inside a panel are reached as
                // well.
                if (control.HasChildren)
                {
                    StyleDarkButtons(control);
                }
            }
        }

        public static void ApplyDarkDialogBorder(Form form, Control mainContainer)
        {
            // The 2-pixel padding lets the DimGray form background show as a frame around the
            // docked container; a 454 by 167 client area leaves 450 by 163 inside.
            form.BackColor = Color.DimGray;
            form.Padding = new Padding(2);

            mainContainer.BackColor = DarkBackColor;
            mainContainer.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Attribute identifiers passed to DwmSetWindowAttribute; each value sent is a 4-byte int.
        /// </summary>
        private const int DWMWA_USE_IMMERSIVE_DARK_MODE = 20;
        private const int DWMWA_USE_IMMERSIVE_DARK_MODE_OLD = 19;
        private const int DWMWA_CAPTION_COLOR = 35;
        private const int DWMWA_TEXT_COLOR = 36;

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(
            IntPtr hwnd,
            int attribute,
            ref int attributeValue,
            int attributeSize);

        public static void ApplyDarkTitleBar(Form form)
        {
            if (form == null)
            {
                return;
            }

            if (!form.IsHandleCreated)
            {
                // The handler stays attached, so the title bar is set again each time the handle
                // is recreated.
                form.HandleCreated += (_, _) =>
                {
                    ApplyDarkTitleBar(form);
                };

                return;
            }

            int useDarkMode = 1;

            // Both dark-mode identifiers are sent the same value; return codes are ignored, so an
            // identifier the system rejects fails silently.
            DwmSetWindowAttribute(
                form.Handle,
                DWMWA_USE_IMMERSIVE_DARK_MODE,
                ref useDarkMode,
                sizeof(int));

            DwmSetWindowAttribute(
                form.Handle,
                DWMWA_USE_IMMERSIVE_DARK_MODE_OLD,
                ref useDarkMode,
                sizeof(int));

            // Noir du titre: 32, 32, 32 = 0x202020
            // Texte clair: blanc = 0xFFFFFF
            if (OperatingSystem.IsWindowsVersionAtLeast(10, 0, 22000))
            {
                // Caption and text colors are set only from build 22000 onward; the value is read
                // as 0x00BBGGRR, so equal channels leave the grey unchanged.
                int captionColor = 0x202020;
                int textColor = 0xFFFFFF;

                DwmSetWindowAttribute(
                    form.Handle,
                    DWMWA_CAPTION_COLOR,
                    ref captionColor,
                    sizeof(int));

                DwmSetWindowAttribute(
                    form.Handle,
                    DWMWA_TEXT_COLOR,
                    ref textColor,
                    sizeof(int));
            }
        }
    }
}
