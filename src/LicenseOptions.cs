/*
 * Holds the init-only settings of the licensing component: a product identifier, company and
 * application folder names, a logo image and a PEM public key. Each property has a default, so an
 * instance created without an initializer still carries the company folder, the resource logo and
 * the key.
 */
using System.Drawing;

namespace ELDALIA.LORDEBEX.Licensing
{
    public sealed class LicenseOptions
    {
        public string ProductId { get; init; } = string.Empty;

        public string CompanyFolder { get; init; } = "ELDALIA-LORDEBEX";

        public string ApplicationFolder { get; init; } = string.Empty;

        public Image LogoImage { get; init; } = Properties.Resources.Application;

        /// <summary>
        /// PEM text with its BEGIN and END marker lines; the verbatim string keeps the line breaks
        /// of the base64 body.
        /// </summary>
        public string PublicKeyPem { get; init; } = @"-----BEGIN PUBLIC KEY-----
MIICIjANBgkqhkiG9w0BAQEFAAOCAg8AMIICCgKCAgEAuGoK/mzTuFrmSV9TOB+u
0HeNtWlAA9DRCwzxL2QMxCDAvE1d9vFcGoh2kmPBO30cFFcfto8sZzygoZw6L3Jw
U3l99dn56TMP8NBU+9QfHYN3Xao0r3WMyJvvbbUDpqjbXvBBiNWC5ZaPKZUuXJ1K
hfY0E2PVyrEYRWKsjXlfAkvrl8d1lUfD6/0Jq8mb1GfwIn5BKPCAzHOw6cLuk5QN
foC+1s4G6Q6xGASivTT3DLFC6p2uQ8kI5tdV2JFwCB149NkAR1osIun3EmO2OmAf
sVu6IhQWTip78DQ3uexg81qF2bR971lLEVex4Zn4/hyPugbT6HsQhoBLkmSmMSkm
6Np1XO9Zb7xUI8UmJejAekSUsUkAQFRzpWlplL9+OH1ihetbkUnP7mgqj2oIvvMY
bsNgUgA/259tUxec2hbjM1dNVVexTd7DhhkgviZxTr8eyEW0R8w0RfyHt/xpBfnJ
LR+EZwJQ3IHL4M0omIIZNBJwZ6eYNOVcwX2gjy2sjCd1RaqLWFr9Vv4xx1yIwDpY
eKm9RokPdeuFG6Kp76un77hyH6MLQYZgVjwG82NysRFhRe3PWbV3bcYtBRw7Pi5w
Mo6qBoeA9+TDpt6GlTb6x8FuwZ6T18ZUCMfjWbcPFPL+tTTVXhMG0j0nELGOhrtF
JTSVBMFaG6MPoxuSqtZDCGUCAwEAAQ==
-----END PUBLIC KEY-----";
    }
}
