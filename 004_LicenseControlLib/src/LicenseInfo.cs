/*
 * Models the decoded contents of a license key and converts between that object and an encrypted
 * key string. GetKey joins the root fields with '|' into one line, adds one newline-prefixed line
 * per module and encrypts the text. GetLicense decrypts the text, reads the first line as the root
 * license and reads each later non-blank line as a module. Each line is parsed according to how
 * many '|' fields it has, so the field order in GetKey and in the parsers has to stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LicenseControlLib
{
    public class LicenseInfo
    {
        /// <summary>
        /// Both lists start empty, so the module loop in GetKey and the Modules.Add calls in
        /// GetLicense never meet a null list on a new object.
        /// </summary>
        public LicenseInfo()
        {
            Modules = new List<LicenseInfo>();
            LinkedUsers = new List<string>();
        }

        public string HashLicenseId { get; set; }
        public string ProductName { get; set; }
        public string HardwareKey { get; set; }
        public string InstallNumber { get; set; }
        public string SystemNumber { get; set; }
        public List<string> LinkedUsers { get; set; }
        public bool ValidaUsuario { get; set; }
        public DateTime DateExpiration { get; set; }
        public LicenceTypeEnum LicenceType { get; set; }
        public List<LicenseInfo> Modules { get; set; }
    }

    public static class LicenseInfoService
    {
        const string KeyHash = "YOUR_KEY_HASH";

        /// <summary>
        /// A root with no modules gives a single eight-field line: hardware|system|install|binary
        /// date|product|type number|True or False|comma-joined users. ToBinary lets FromBinary
        /// restore the date along with its Kind.
        /// </summary>
        public static string GetKey(LicenseInfo licenseInfo)
        {
            var key = new System.Text.StringBuilder();
            key.AppendFormat("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}",
                licenseInfo.HardwareKey,
                licenseInfo.SystemNumber,
                licenseInfo.InstallNumber,
                licenseInfo.DateExpiration.ToBinary(),
                licenseInfo.ProductName,
                Convert.ToInt32(licenseInfo.LicenceType),
                licenseInfo.ValidaUsuario,
                string.Join(",", licenseInfo.LinkedUsers ?? new List<string>()));

            // Modules must not be null here. Each module adds a three-field line.
            foreach (var modulo in licenseInfo.Modules)
            {
                key.AppendFormat("\n{0}|{1}|{2}", modulo.DateExpiration.ToBinary(), modulo.ProductName, Convert.ToInt32(modulo.LicenceType));
            }

            return LicenseServiceEncryptAndDecrypt.Encrypt(key.ToString(), KeyHash);
        }

        public static LicenseInfo GetLicense(string key)
        {
            var keyDecrypt = LicenseServiceEncryptAndDecrypt.Decrypt(key, KeyHash);

            // Everything before the first newline is the root. When there is no newline, the whole
            // text is the root.
            var primeiraQuebra = keyDecrypt.IndexOf('\n');

            if (primeiraQuebra == -1)
                primeiraQuebra = keyDecrypt.Length;

            var licenseRoot = GetInfo(keyDecrypt.Substring(0, primeiraQuebra));

            if (primeiraQuebra != keyDecrypt.Length)
            {
                // The remainder starts with the newline itself, so Split returns an empty first
                // entry, which the blank check skips.
                var arrayDeLicencasModulo = keyDecrypt.Substring(primeiraQuebra).Split('\n');

                foreach (var licencaModulo in arrayDeLicencasModulo)
                {
                    if (!string.IsNullOrWhiteSpace(licencaModulo))
                    {
                        licenseRoot.Modules.Add(GetInfo(licencaModulo));
                    }
                }
            }

            return licenseRoot;
        }


        /// <summary>
        /// Dispatches on field count: 3 is a module, 6 is a root without user data and 8 is a root
        /// with ValidaUsuario and linked users. Any other count gives an empty LicenseInfo instead
        /// of an error. An empty first field becomes null, so an empty hardware key reads back as
        /// null, and in a module line Convert.ToInt64(null) gives 0.
        /// </summary>
        static LicenseInfo GetInfo(string keyPartial)
        {

            var licenseContent = keyPartial.Split('|');
            if (licenseContent[0] == string.Empty)
            {
                licenseContent[0] = null;
            }

            switch (licenseContent.Length)
            {
                case 3:
                    return GetLicencaInfoModulo(licenseContent);
                case 6:
                    return GetLicenseInfoPadrao(licenseContent);
                case 8:
                    return GetLicenseInfoWithUsers(licenseContent);
                default:
                    return new LicenseInfo();
            }
        }

        private static LicenseInfo GetLicencaInfoModulo(string[] licenseContent)
        {
            return new LicenseInfo
            {
                DateExpiration = DateTime.FromBinary(Convert.ToInt64(licenseContent[0])),
                ProductName = licenseContent[1],
                LicenceType = LicenceTypeName.toLicenseTypeEnum(Convert.ToInt32(licenseContent[2]))
            };

        }
        private static LicenseInfo GetLicenseInfoPadrao(string[] licenseContent)
        {
            return new LicenseInfo
            {
                HardwareKey = licenseContent[0],
                SystemNumber = licenseContent[1],
                InstallNumber = licenseContent[2],
                DateExpiration = DateTime.FromBinary(Convert.ToInt64(licenseContent[3])),
                ProductName = licenseContent[4],
                LicenceType = LicenceTypeName.toLicenseTypeEnum(Convert.ToInt32(licenseContent[5]))
            };
        }

        private static LicenseInfo GetLicenseInfoWithUsers(string[] licenseContent)
        {
            // An empty validation field is read as false. Any other text has to parse as a
            // Boolean, or Convert throws.
            string stringValidaUsuario = string.IsNullOrEmpty(licenseContent[6]) ? Boolean.FalseString : licenseContent[6];
            bool validaUsuario = Convert.ToBoolean(stringValidaUsuario);
            // An empty users field splits into a list with one empty string, not into an empty
            // list.
            List<string> users = (licenseContent[7] ?? string.Empty).Split(',').ToList();

            return new LicenseInfo
            {
                HardwareKey = licenseContent[0],
                SystemNumber = licenseContent[1],
                InstallNumber = licenseContent[2],
                DateExpiration = DateTime.FromBinary(Convert.ToInt64(licenseContent[3])),
                ProductName = licenseContent[4],
                LicenceType = LicenceTypeName.toLicenseTypeEnum(Convert.ToInt32(licenseContent[5])),
                ValidaUsuario = validaUsuario,
                LinkedUsers = users
            };
        }

        /// <summary>
        /// Splits a comma list and returns an empty list for null or empty input instead of a list
        /// with one empty entry.
        /// </summary>
        private static List<string> GetLinkedUsersInfo(string users)
        {
            if (!string.IsNullOrEmpty(users))
            {
                List<string> linkedUser = users.Split(',').ToList();
                return linkedUser;
            }
            else
            {
                return new List<string>();
            }
        }

    }
}
