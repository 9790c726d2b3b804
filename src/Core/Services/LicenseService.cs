using System;
using System.IO;
using System.Linq;
using System.Text;
using ELDALIA.LORDEBEX.Licensing.Core.Models;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

namespace ELDALIA.LORDEBEX.Licensing.Core.Services
{
    /// <summary>
    /// Installs the licence file and checks it against the module's settings and this machine.
    /// </summary>
    public sealed class LicenseService
    {
        private const string LicenseFileName = "license.lic";

        private readonly LicenseOptions _options;
        private readonly MachineFingerprintService _machineFingerprintService = new MachineFingerprintService();

        public LicenseService(LicenseOptions options)
        {
            _options = options;
        }

        /// <summary>
        /// CompanyFolder\ApplicationFolder under the common application data folder.
        /// </summary>
        private string LicenseFilePath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            _options.CompanyFolder,
            _options.ApplicationFolder,
            LicenseFileName);

        /// <summary>
        /// Copies the chosen file into the licence folder, replacing any licence installed before.
        /// </summary>
        public void InstallLicenseFile(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Le fichier de licence est introuvable : " + path, path);
            }

            Directory.CreateDirectory(Path.GetDirectoryName(LicenseFilePath));
            File.Copy(path, LicenseFilePath, true);
        }

        /// <summary>
        /// Never throws for a bad licence: the result then says why it is not valid.
        /// </summary>
        public LicenseValidationResult ValidateInstalledLicense()
        {
            if (!File.Exists(LicenseFilePath))
            {
                return Invalid(null, "Aucune licence n'est installée.");
            }

            License license;

            try
            {
                license = ReadLicense(File.ReadAllText(LicenseFilePath, Encoding.UTF8));
            }
            catch (Exception)
            {
                return Invalid(null, "Le fichier de licence est illisible.");
            }

            if (license.ProductId != _options.ProductId)
            {
                return Invalid(license, "La licence concerne un autre produit.");
            }

            if (license.MachineId != _machineFingerprintService.GetShortMachineId())
            {
                return Invalid(license, "La licence concerne une autre machine.");
            }

            if (!VerifySignature(license))
            {
                return Invalid(license, "La signature de la licence n'est pas valide.");
            }

            return new LicenseValidationResult { IsValid = true, License = license };
        }

        private static LicenseValidationResult Invalid(License license, string message)
        {
            return new LicenseValidationResult { License = license, Message = message };
        }

        /// <summary>
        /// Reads the "ProductId=", "MachineId=" and "Signature=" lines. A missing line or a
        /// signature that is not base64 throws.
        /// </summary>
        private static License ReadLicense(string text)
        {
            var fields = text
                .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.Split(new[] { '=' }, 2))
                .Where(parts => parts.Length == 2)
                .ToDictionary(parts => parts[0].Trim(), parts => parts[1].Trim());

            return new License
            {
                ProductId = fields["ProductId"],
                MachineId = fields["MachineId"],
                Signature = Convert.FromBase64String(fields["Signature"])
            };
        }

        /// <summary>
        /// RSA with SHA-256 over the UTF-8 text "ProductId\nMachineId".
        /// </summary>
        private bool VerifySignature(License license)
        {
            using var reader = new StringReader(_options.PublicKeyPem);
            var publicKey = (AsymmetricKeyParameter)new PemReader(reader).ReadObject();

            var signer = SignerUtilities.GetSigner("SHA256withRSA");
            signer.Init(false, publicKey);

            var data = Encoding.UTF8.GetBytes(license.ProductId + "\n" + license.MachineId);
            signer.BlockUpdate(data, 0, data.Length);

            return signer.VerifySignature(license.Signature);
        }
    }
}
