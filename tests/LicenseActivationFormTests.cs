/*
 * Tests the activation dialog by finding its controls by name. Each test checks the message text,
 * the machine ID shown, or the dialog result that the quit button or a plain close gives in
 * mandatory and optional mode.
 */
using System;
using System.Windows.Forms;
using ELDALIA.LORDEBEX.Licensing.Core.Services;
using ELDALIA.LORDEBEX.Licensing.UI.Forms;
using Xunit;

namespace ELDALIA.LORDEBEX.Licensing.Tests
{
    /// <summary>
    /// The dialog as the example host builds it, with no licence installed.
    /// </summary>
    public sealed class LicenseActivationFormTests
    {
        private static LicenseActivationForm CreateForm(string message, bool activationObligatoire = true)
        {
            // A random folder name for each form means no test shares a licence path with another
            // test or with a real installation.
            var service = new LicenseService(new LicenseOptions
            {
                ProductId = "TEST",
                ApplicationFolder = "Tests-" + Guid.NewGuid().ToString("N")
            });

            return new LicenseActivationForm(service, message, activationObligatoire);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too. Indexing [0] throws when no control has that name, so
            // a renamed control makes the test fail.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Theory]
        [InlineData("Aucune licence n'est installée.")]
        [InlineData(null)]
        public void OpeningShowsNotActivatedMessageAndReadOnlyMachineId(string message)
        {
            using var form = CreateForm(message);

            // A null or blank message gives the short sentence alone. Otherwise the reason goes on
            // a new line after a colon.
            var expected = string.IsNullOrWhiteSpace(message)
                ? "Ce logiciel n'est pas activé."
                : "Ce logiciel n'est pas activé :" + Environment.NewLine + message;
            var machineId = Find<TextBox>(form, "txtMachineId");

            Assert.Equal(expected, Find<TextBox>(form, "txtMessage").Text);
            // The dialog has to show the same ID that LicenseService compares each licence's
            // MachineId against.
            Assert.Equal(new MachineFingerprintService().GetShortMachineId(), machineId.Text);
            Assert.True(machineId.ReadOnly);
        }

        [Theory]
        [InlineData(true, "Quitter", DialogResult.Cancel)]
        [InlineData(false, "Fermer", DialogResult.OK)]
        public void QuitButtonGivesResultOfTheMode(bool activationObligatoire, string text, DialogResult expected)
        {
            using var form = CreateForm(null, activationObligatoire);
            form.Show();
            var button = Find<Button>(form, "btnQuitter");

            // Mandatory mode labels the button Quitter and answers Cancel, which the example host
            // treats as a reason to exit. Optional mode labels it Fermer and answers OK.
            button.PerformClick();

            Assert.Equal(text, button.Text);
            Assert.Equal(expected, form.DialogResult);
        }

        [Fact]
        public void ClosingByTitleBarInMandatoryModeGivesCancel()
        {
            using var form = CreateForm(null);
            form.Show();

            // Closing without any button still counts as Cancel in mandatory mode.
            form.Close();

            Assert.Equal(DialogResult.Cancel, form.DialogResult);
        }
    }
}
