// Stand-in for the API hosts' own TLS certificates: makes, per asked host, a server certificate signed by the
// stand-in CA kept in stubs/StandIns/certs (standins-ca.pem with its key standins-ca.key; <hash>.0 is the same
// certificate under OpenSSL's hashed name, so SSL_CERT_DIR can point at the folder).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace StandIns
{
    public sealed class CertificateAuthority
    {
        private readonly X509Certificate2 _ca;
        private readonly ConcurrentDictionary<string, SslStreamCertificateContext> _hosts = new ConcurrentDictionary<string, SslStreamCertificateContext>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The folder beside the StandIns assembly (the build copies certs/ there).</summary>
        public static string DefaultCertsDirectory => Path.Combine(Path.GetDirectoryName(typeof(CertificateAuthority).Assembly.Location), "certs");

        public CertificateAuthority(string certsDirectory)
        {
            _ca = X509Certificate2.CreateFromPemFile(Path.Combine(certsDirectory, "standins-ca.pem"), Path.Combine(certsDirectory, "standins-ca.key"));
        }

        public SslStreamCertificateContext For(string host) => _hosts.GetOrAdd(host, Create);

        private SslStreamCertificateContext Create(string host)
        {
            using (ECDsa key = ECDsa.Create(ECCurve.NamedCurves.nistP256))
            {
                var request = new CertificateRequest("CN=" + host, key, HashAlgorithmName.SHA256);
                var names = new SubjectAlternativeNameBuilder();
                if (IPAddress.TryParse(host, out IPAddress address))
                {
                    names.AddIpAddress(address);
                }
                else
                {
                    names.AddDnsName(host);
                }
                request.CertificateExtensions.Add(names.Build());
                request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, true));
                request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature, true));
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
                request.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(_ca, true, false));

                DateTimeOffset now = DateTimeOffset.UtcNow;
                DateTimeOffset notBefore = now.AddDays(-1) > _ca.NotBefore ? now.AddDays(-1) : _ca.NotBefore;
                DateTimeOffset notAfter = now.AddDays(365) < _ca.NotAfter ? now.AddDays(365) : _ca.NotAfter;
                byte[] serial = RandomNumberGenerator.GetBytes(16);
                serial[0] &= 0x7f;

                using (X509Certificate2 signed = request.Create(_ca, notBefore, notAfter, serial))
                using (X509Certificate2 withKey = signed.CopyWithPrivateKey(key))
                {
                    // A round trip through PKCS#12 gives a key SslStream can use on every platform.
                    X509Certificate2 leaf = X509CertificateLoader.LoadPkcs12(withKey.Export(X509ContentType.Pkcs12), null);
                    return SslStreamCertificateContext.Create(leaf, new X509Certificate2Collection(X509CertificateLoader.LoadCertificate(_ca.RawData)), true);
                }
            }
        }
    }
}
