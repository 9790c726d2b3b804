/*
 * Drives LicenseService through the real file system. Each test writes licence text to a temporary
 * file, installs it and reads back the validation result, checking the reason given for each
 * rejection. Further tests check that a missing source file throws and that the machine ID has the
 * expected shape and stays the same between calls.
 */
using System;
using System.IO;
using ELDALIA.LORDEBEX.Licensing.Core.Services;
using Xunit;

namespace ELDALIA.LORDEBEX.Licensing.Tests
{
    /// <summary>
    /// Each test has its own application folder, removed afterwards. The module's public key stays
    /// as it is, so no licence here can be valid.
    /// </summary>
    public sealed class LicenseServiceTests : IDisposable
    {
        private readonly LicenseOptions _options = new LicenseOptions
        {
            ProductId = "TEST",
            ApplicationFolder = "Tests-" + Guid.NewGuid().ToString("N")
        };

        /// <summary>
        /// Computed from the same machine facts the service uses, so licences built with it pass
        /// the machine check.
        /// </summary>
        private readonly string _machineId = new MachineFingerprintService().GetShortMachineId();

        private string LicenseFolder => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            _options.CompanyFolder,
            _options.ApplicationFolder);

        public void Dispose()
        {
            if (Directory.Exists(LicenseFolder))
            {
                Directory.Delete(LicenseFolder, true);
            }
        }

        private LicenseService InstallLicense(string content)
        {
            var service = new LicenseService(_options);
            // InstallLicenseFile takes a path, so the text goes through a real file. Deleting it
            // afterwards leaves the installed copy in place.
            var path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            service.InstallLicenseFile(path);
            File.Delete(path);
            return service;
        }

        [Fact]
        public void InstalledLicenseWithForgedSignatureIsNotValid()
        {
            // Any well-formed base64 lets ReadLicense succeed. With product and machine both
            // matching, validation reaches the signature check and fails there.
            var forged = Convert.ToBase64String(new byte[512]);
            var service = InstallLicense($"ProductId=TEST\nMachineId={_machineId}\nSignature={forged}\n");

            var validation = service.ValidateInstalledLicense();

            Assert.True(File.Exists(Path.Combine(LicenseFolder, "license.lic")));
            Assert.False(validation.IsValid);
            // A licence rejected after it was read is still returned in the result.
            Assert.Equal(_machineId, validation.License.MachineId);
            Assert.Equal("La signature de la licence n'est pas valide.", validation.Message);
        }

        [Theory]
        [InlineData(null, "Aucune licence n'est installée.")]
        [InlineData("Ceci n'est pas une licence.", "Le fichier de licence est illisible.")]
        [InlineData("ProductId=AUTRE\nMachineId={0}\nSignature=AAAA", "La licence concerne un autre produit.")]
        [InlineData("ProductId=TEST\nMachineId=AAAAA-AAAAA-AAAAA-AAAAA\nSignature=AAAA", "La licence concerne une autre machine.")]
        public void InvalidLicenseIsReportedWithItsReason(string content, string expectedMessage)
        {
            // Null content means nothing is installed. In the unreadable case the text has no '=',
            // so no fields are read and the missing ProductId key throws. AAAA is valid base64, so
            // the last two licences parse and reach the product or machine check.
            var service = content == null
                ? new LicenseService(_options)
                : InstallLicense(string.Format(content, _machineId));

            var validation = service.ValidateInstalledLicense();

            Assert.False(validation.IsValid);
            Assert.Equal(expectedMessage, validation.Message);
        }

        [Fact]
        public void InstallingMissingFileThrows()
        {
            var service = new LicenseService(_options);

            // This test's folder does not exist yet. The existence check fails before any
            // directory is created.
            var exception = Assert.Throws<FileNotFoundException>(
                () => service.InstallLicenseFile(Path.Combine(LicenseFolder, "absente.lic")));

            Assert.Contains("introuvable", exception.Message);
        }

        [Fact]
        public void MachineIdIsStableAndShapedLikeThePlaceholder()
        {
            var machineId = new MachineFingerprintService().GetShortMachineId();

            // BitConverter writes upper-case hex, so 20 digits fit four groups of five.
            Assert.Matches("^[A-Z0-9]{5}(-[A-Z0-9]{5}){3}$", machineId);
            Assert.Equal(_machineId, machineId);
        }
    }
}
