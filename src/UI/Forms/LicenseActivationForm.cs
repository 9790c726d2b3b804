/*
 * Shows the machine identifier and lets the user import a license file through the license service
 * passed in. The constructor builds and themes the controls, fills the read-only identifier and
 * writes a status message from the currently installed license. Importing installs the chosen
 * file, revalidates it, and closes with OK only when the result is valid. The mandatory flag
 * decides what the quit button returns and how any other close is reported.
 */
using ELDALIA.LORDEBEX.Licensing.Core.Services;
using System;
using System.Windows.Forms;
using ELDALIA.LORDEBEX.Licensing.UI.Theming;

namespace ELDALIA.LORDEBEX.Licensing.UI.Forms
{
    public partial class LicenseActivationForm : Form
    {
        private readonly LicenseService _licenseService;
        private readonly MachineFingerprintService _machineFingerprintService = new MachineFingerprintService();
        /// <summary>
        /// When true, leaving without a valid import yields Cancel; when false, the quit button
        /// yields OK.
        /// </summary>
        private readonly bool _activationObligatoire;

        public LicenseActivationForm(
            LicenseService licenseService,
            string messageErreur,
            bool activationObligatoire = true)
        {
            // Must run first: the theme calls below walk the controls it creates, and the
            // identifier box is filled afterwards.
            InitializeComponent();

            _licenseService = licenseService;
            _activationObligatoire = activationObligatoire;

            ThemeManager.ApplyDarkTheme(this);
            ThemeManager.StyleDarkButtons(this);
            // If the window handle does not exist yet, this call defers itself to the
            // HandleCreated event.
            ThemeManager.ApplyDarkTitleBar(this);
            ThemeManager.ApplyDarkDialogBorder(this, pnlMain);
            
            txtMachineId.Text = _machineFingerprintService.GetShortMachineId();
            txtMachineId.ReadOnly = true;

            ActualiserMessageActivation(messageErreur);

            btnQuitter.Text = _activationObligatoire
                ? "Quitter"
                : "Fermer";
        }

        /// <summary>
        /// Prefixes the optional error text with the activation state of the installed license,
        /// which counts as activated only when valid and present. For example, an invalid license
        /// with error X gives the not-activated sentence ending in a colon, then a newline, then X.
        /// </summary>
        private void ActualiserMessageActivation(string messageErreur)
        {
            var validation = _licenseService.ValidateInstalledLicense();

            if (validation.IsValid && validation.License != null)
            {
                txtMessage.Text = string.IsNullOrWhiteSpace(messageErreur)
                    ? "Ce logiciel est activé."
                    : "Ce logiciel est activé." + Environment.NewLine + messageErreur;

                return;
            }

            txtMessage.Text = string.IsNullOrWhiteSpace(messageErreur)
                ? "Ce logiciel n'est pas activé."
                : "Ce logiciel n'est pas activé :" + Environment.NewLine + messageErreur;
        }
        private void btnCopierIdentifiant_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(txtMachineId.Text);

            MessageBox.Show(
                this,
                "L'identifiant machine a été copié dans le presse-papiers.",
                "Identifiant copié",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        private void btnImporterLicence_Click(object sender, EventArgs e)
        {
            using var openFileDialog = new OpenFileDialog
            {
                Title = "Importer une licence",
                Filter = "Fichier de licence (*.lic)|*.lic|Tous les fichiers (*.*)|*.*",
                CheckFileExists = true,
                Multiselect = false
            };

            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Exceptions thrown while installing or validating land in the catch below and are
            // shown with their message, while the dialog stays open.
            try
            {
                _licenseService.InstallLicenseFile(openFileDialog.FileName);

                var validation = _licenseService.ValidateInstalledLicense();

                // An invalid result keeps the dialog open with its DialogResult unchanged, so the
                // user can pick another file.
                if (!validation.IsValid)
                {
                    MessageBox.Show(
                        this,
                        "La licence a été importée, mais elle n'est pas valide." + Environment.NewLine +
                        Environment.NewLine +
                        validation.Message,
                        "Licence invalide",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    return;
                }

                MessageBox.Show(
                    this,
                    "La licence a été installée avec succès.",
                    "Licence activée",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    this,
                    "La licence n'a pas pu être importée." + Environment.NewLine +
                    Environment.NewLine +
                    ex.Message,
                    "Erreur d'importation",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void btnQuitter_Click(object sender, EventArgs e)
        {
            // Closing an optional dialog this way counts as success for the caller.
            DialogResult = _activationObligatoire
                ? DialogResult.Cancel
                : DialogResult.OK;

            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!_activationObligatoire)
            {
                base.OnFormClosing(e);
                return;
            }

            // In mandatory mode, an OK set by a successful import passes through; any other close,
            // such as the title-bar button leaving None, is reported as Cancel. The close itself
            // is never blocked.
            if (DialogResult == DialogResult.OK)
            {
                base.OnFormClosing(e);
                return;
            }

            DialogResult = DialogResult.Cancel;
            base.OnFormClosing(e);
        }
    }
}
