namespace ELDALIA.LORDEBEX.Licensing.Core.Models
{
    /// <summary>
    /// A licence read from a licence file: the product and the machine it was issued for, and the
    /// RSA signature over both.
    /// </summary>
    public sealed class License
    {
        public string ProductId { get; init; } = string.Empty;

        public string MachineId { get; init; } = string.Empty;

        public byte[] Signature { get; init; } = new byte[0];
    }
}
