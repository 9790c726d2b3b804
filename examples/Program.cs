/*
 * Checks the installed licence at start-up and, only when that check fails, shows the activation
 * dialog with the reason it failed. The process then returns exit code 0 if the program may go on,
 * and 1 if the dialog closes with any result other than OK.
 */
using System;
using System.Windows.Forms;
using ELDALIA.LORDEBEX.Licensing.Core.Services;
using ELDALIA.LORDEBEX.Licensing.UI.Forms;

namespace ELDALIA.LORDEBEX.Licensing.Example
{
    /// <summary>
    /// A host program's part: check the installed licence and ask for one when it is not valid.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Windows Forms dialogs must run on a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        private static int Main()
        {
            Application.EnableVisualStyles();

            var service = new LicenseService(new LicenseOptions
            {
                ProductId = "EXEMPLE",
                ApplicationFolder = "Exemple"
            });

            var validation = service.ValidateInstalledLicense();

            if (!validation.IsValid)
            {
                using var form = new LicenseActivationForm(service, validation.Message);

                // Any result other than OK stops the program here.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    Console.WriteLine("Licence non activée : le programme s'arrête.");
                    return 1;
                }
            }

            Console.WriteLine("Licence activée : le programme continue.");
            return 0;
        }
    }
}
