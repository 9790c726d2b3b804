namespace ELDALIA.LORDEBEX.Licensing.Core.Models
{
    /// <summary>
    /// Outcome of a licence check. Message tells the user why the licence is not valid.
    /// </summary>
    public sealed class LicenseValidationResult
    {
        public bool IsValid { get; init; }

        /// <summary>
        /// The licence read, or null when none could be read.
        /// </summary>
        public License License { get; init; }

        public string Message { get; init; } = string.Empty;
    }
}
