using System;
using System.Security.Cryptography;
using System.Text;

namespace ELDALIA.LORDEBEX.Licensing.Core.Services
{
    /// <summary>
    /// Derives the machine ID that licences are issued for.
    /// </summary>
    public sealed class MachineFingerprintService
    {
        /// <summary>
        /// Hashes stable facts of the machine with SHA-256 and keeps the first 20 hexadecimal
        /// digits, as four groups of five: XXXXX-XXXXX-XXXXX-XXXXX.
        /// </summary>
        public string GetShortMachineId()
        {
            var facts = string.Join(
                "|",
                Environment.MachineName,
                Environment.ProcessorCount,
                Environment.Is64BitOperatingSystem);

            using var sha256 = SHA256.Create();
            var hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(facts));
            var digits = BitConverter.ToString(hash).Replace("-", string.Empty);

            return string.Join(
                "-",
                digits.Substring(0, 5),
                digits.Substring(5, 5),
                digits.Substring(10, 5),
                digits.Substring(15, 5));
        }
    }
}
