/*
 * Signs, encrypts, stores, loads and checks license files. Writing runs SetLocalLicense,
 * SetLocalLicenseContent and SetLicenseToXml: it builds the XML, signs its SHA-1 hash with the RSA
 * private key, DES-encrypts the XML with a key derived from that signature, and saves the result
 * into the application base directory. Reading runs GetLocalLicense, LoadLicense and
 * ReadLicenseFile: it splits the file, decrypts it, verifies the signature with the public key,
 * and only then lets ParseLicenseXml build a License. VerifyLicense then checks a loaded License
 * against local MAC addresses, the clock and an online-user count, reporting through a bool, a
 * result value and a shared StringBuilder.
 */
using System;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using QuanoTec.Util.Com;
using System.Collections.Generic;
using System.Text;

namespace QuanoTec.Sys.Global
{
    public class LicenseManager
    {
        /// <summary>
        /// Cache of this machine's MAC addresses, shared by all verifications. It is fetched again
        /// only while it is null or empty.
        /// </summary>
        private static List<string> localMacAddresses = null;
        /// <summary>
        /// RSA keys in XML form, read once when the type is initialised. The private key signs in
        /// SetLocalLicenseContent and the public key verifies in LoadLicense.
        /// </summary>
        public static readonly string PrivateKeyXml = Core2.ResourceKeys.arbv();
        public static readonly string PublicKeyXml = Core2.ResourceKeys.arbw();

        /// <summary>
        /// Returns false with a message at the first missing or invalid required element; the XPath
        /// expressions come from ResourceKeys. Once the License object has been created, a later
        /// failure leaves license non-null but mostly empty, so callers must act on the return
        /// value, not on whether license is null.
        /// </summary>
        private static bool ParseLicenseXml(string licenseXml, out License license, ref StringBuilder messages)
        {
            license = null;
            XmlDocument doc = new XmlDocument();
            try
            {
                // Malformed XML becomes a message and false rather than an exception.
                doc.LoadXml(licenseXml);
            }
            catch (Exception)
            {
                messages.AppendLine(Core2.ResourceKeys.aqzr());
                return false;
            }

            XmlNode fromNode = doc.SelectSingleNode(Core2.ResourceKeys.aqzs());
            if ((fromNode == null) || string.IsNullOrEmpty(fromNode.InnerText))
            {
                messages.AppendLine(Core2.ResourceKeys.aqzt());
                return false;
            }

            license = new License();

            byte[] logo = null;
            XmlNode logoNode = doc.SelectSingleNode(Core2.ResourceKeys.aqzu());
            if ((logoNode != null) && !string.IsNullOrEmpty(logoNode.InnerText))
            {
                // The logo is optional. Invalid Base64 here throws FormatException out of this
                // method instead of adding a message.
                logo = Convert.FromBase64String(logoNode.InnerText);
            }

            XmlNode copyRightENNode = doc.SelectSingleNode(Core2.ResourceKeys.aqzv());
            if ((copyRightENNode == null) || string.IsNullOrEmpty(copyRightENNode.InnerText))
            {
                messages.AppendLine(Core2.ResourceKeys.aqzw());
                return false;
            }

            XmlNode copyRightCNNode = doc.SelectSingleNode(Core2.ResourceKeys.aqzx());
            if ((copyRightCNNode == null) || string.IsNullOrEmpty(copyRightCNNode.InnerText))
            {
                messages.AppendLine(Core2.ResourceKeys.aqzy());
                return false;
            }

            XmlNode productNameNode = doc.SelectSingleNode(Core2.ResourceKeys.aqzz());
            if ((productNameNode == null) || string.IsNullOrEmpty(productNameNode.InnerText))
            {
                messages.AppendLine(Core2.ResourceKeys.araa());
                return false;
            }

            XmlNode licenseToNode = doc.SelectSingleNode(Core2.ResourceKeys.arab());
            if ((licenseToNode == null) || string.IsNullOrEmpty(licenseToNode.InnerText))
            {
                messages.AppendLine(Core2.ResourceKeys.arac());
                return false;
            }
            bool isTrial = true;
            XmlNode isTrialNode = doc.SelectSingleNode(Core2.ResourceKeys.arad());
            if ((isTrialNode == null) || string.IsNullOrEmpty(isTrialNode.InnerText))
            {
                messages.AppendLine(Core2.ResourceKeys.arae());
                return false;
            }

            XmlNode levelNode = doc.SelectSingleNode(Core2.ResourceKeys.araf());
            if ((levelNode == null) || string.IsNullOrEmpty(levelNode.InnerText))
            {
                // A missing level is not an error and defaults to 1. A non-numeric level makes
                // Convert.ToInt32 throw FormatException.
                license.LevelId = 1;
            }
            else
            {
                license.LevelId = Convert.ToInt32(levelNode.InnerText);
            }

            isTrial = DataConvert.ToBoolean(isTrialNode.InnerText);
            DateTime? startDate = null;
            XmlNode startDateNode = doc.SelectSingleNode(Core2.ResourceKeys.arag());
            if ((startDateNode == null) || string.IsNullOrEmpty(startDateNode.InnerText))
            {
                messages.AppendLine(Core2.ResourceKeys.arah());
                return false;
            }

            startDate = DataConvert.ToDateTime(startDateNode.InnerText);

            DateTime? expirationDate = null;
            XmlNode expirationNode = doc.SelectSingleNode(Core2.ResourceKeys.arai());
            if ((expirationNode == null) || string.IsNullOrEmpty(expirationNode.InnerText))
            {
                messages.AppendLine(Core2.ResourceKeys.araj());
                return false;
            }

            // An expiration text equal to this ResourceKeys marker means no expiry and leaves the
            // date null, which VerifyLicenseCore treats as never expiring. Any other text must
            // convert to a date, or the same missing-date message is reported.
            if (expirationNode.InnerText == Core2.ResourceKeys.arak())
            {
                expirationDate = null;
            }
            else
            {
                expirationDate = DataConvert.ToDateTime(expirationNode.InnerText);
                if (!expirationDate.HasValue)
                {
                    messages.AppendLine(Core2.ResourceKeys.araj());
                    return false;
                }
            }

            int? onlineUsersNum = null;
            XmlNode onlineUsersNode = doc.SelectSingleNode(Core2.ResourceKeys.aral());
            if ((onlineUsersNode == null) || string.IsNullOrEmpty(onlineUsersNode.InnerText))
            {
                messages.AppendLine(Core2.ResourceKeys.aram());
                return false;
            }

            // The same marker means unlimited users. Otherwise the count must be at least 1, so 0
            // or -5 fail.
            if (onlineUsersNode.InnerText == Core2.ResourceKeys.arak())
            {
                onlineUsersNum = null;
            }
            else
            {
                onlineUsersNum = DataConvert.ToInt32(onlineUsersNode.InnerText);
                if (onlineUsersNum < 1)
                {
                    messages.AppendLine(Core2.ResourceKeys.aran());
                    return false;
                }
            }

            List<string> macList = new List<string>();
            // Matching nodes are collected in document order. Blank ones are dropped and
            // duplicates are kept, so a document with no MAC nodes yields an empty list.
            foreach (XmlNode macNode in doc.SelectNodes(Core2.ResourceKeys.arao()))
            {
                if ((macNode != null) && !string.IsNullOrEmpty(macNode.InnerText))
                {
                    macList.Add(macNode.InnerText);
                }
            }

            // Fields are copied only after every check has passed. LicenseMD5 and MACs are not set
            // here.
            license.ProductName = productNameNode.InnerText;
            license.CopyRightCN = copyRightCNNode.InnerText;
            license.CopyRightEN = copyRightENNode.InnerText;
            license.LicenseFrom = fromNode.InnerText;
            license.Logo = logo;
            license.IsTrial = isTrial;
            license.LicenseTo = licenseToNode.InnerText;
            license.StartDate = startDate;
            license.ExpirationDate = expirationDate;
            license.OnlineUsersNum = onlineUsersNum;
            license.MACList = macList;

            return true;
        }

        /// <summary>
        /// An empty path makes LoadLicense use the default license file in the application base
        /// directory, which is the same path SaveLocalLicenseFile writes to.
        /// </summary>
        public static bool GetLocalLicense(string strLicenseFile, out License lic, ref StringBuilder sbrMsg)
        {
            return LoadLicense(strLicenseFile, out lic, ref sbrMsg);
        }

        /// <summary>
        /// The steps must run in this order: split the file, decrypt it with a key derived from the
        /// signature, check the signature against the decrypted XML, and parse only verified XML.
        /// On any failure before parsing, license stays null.
        /// </summary>
        private static bool LoadLicense(string licenseFile, out License license, ref StringBuilder messages)
        {
            license = null;
            if (string.IsNullOrEmpty(licenseFile))
            {
                licenseFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Core2.ResourceKeys.arap());
            }
            string encryptedContent = string.Empty;
            string signature = string.Empty;
            if (!ReadLicenseFile(licenseFile, ref encryptedContent, ref signature, ref messages))
            {
                return false;
            }

            if (string.IsNullOrEmpty(encryptedContent) || string.IsNullOrEmpty(signature))
            {
                messages.AppendLine(Core2.ResourceKeys.araq());
                return false;
            }
            // The DES key is the MD5 of the Base64 signature text, so the signature must be read
            // before anything can be decrypted. SetLocalLicenseContent derives the key the same
            // way.
            string desKey = CryptKit.MD5(signature);

            string licenseXml = null;
            try
            {
                // A wrong key or damaged content surfaces as an exception from CryptKit and is
                // turned into a message here.
                licenseXml = CryptKit.DESDecryptFromBase64(encryptedContent, desKey);
            }
            catch (Exception)
            {
                messages.AppendLine(Core2.ResourceKeys.arar());
                return false;
            }

            // The signature covers the UTF-8 bytes of the decrypted XML, the same bytes
            // SetLocalLicenseContent hashed. Any change to the XML text or its encoding therefore
            // fails verification.
            byte[] xmlBytes = System.Text.Encoding.UTF8.GetBytes(licenseXml);
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(PublicKeyXml);
                RSAPKCS1SignatureDeformatter deformatter = new RSAPKCS1SignatureDeformatter(rsa);
                // This hash name must match the SHA-1 hash computed below, just as the signer
                // pairs the same name with SHA-1.
                deformatter.SetHashAlgorithm(Core2.ResourceKeys.aras());
                byte[] signatureBytes = Convert.FromBase64String(signature);

                var hash = new SHA1Managed().ComputeHash(xmlBytes);
                if (!deformatter.VerifySignature(hash, signatureBytes))
                {
                    messages.AppendLine(Core2.ResourceKeys.arat());
                    return false;
                }
            }

            if (!ParseLicenseXml(licenseXml, out license, ref messages))
            {
                return false;
            }

            // The fingerprint is taken over the stored text, meaning the encrypted content and
            // signature joined by the ResourceKeys separator, rather than over the XML.
            string licenseMD5 = CryptKit.MD5(encryptedContent + Core2.ResourceKeys.arau() + signature);
            license.LicenseMD5 = licenseMD5;

            return true;
        }

        /// <summary>
        /// Reads the whole file as UTF-8 and expects exactly one NUL character, which splits it
        /// into encrypted content and signature. Loading only works if the separator
        /// SetLocalLicenseContent writes splits here into exactly two parts.
        /// </summary>
        private static bool ReadLicenseFile(string licenseFile, ref string content, ref string signature, ref StringBuilder messages)
        {
            if (!File.Exists(licenseFile))
            {
                messages.AppendLine(Core2.ResourceKeys.arav());
                return false;
            }

            string text = null;
            using (StreamReader reader = new StreamReader(licenseFile, System.Text.Encoding.UTF8))
            {
                text = reader.ReadToEnd();
            }
            if (string.IsNullOrEmpty(text))
            {
                messages.AppendLine(Core2.ResourceKeys.araw());
                return false;
            }

            string[] parts = text.Split(new char[] { '\0' });
            // For example, text "abc\0xyz" gives content "abc" and signature "xyz". Text "abc"
            // with no NUL gives one part, and text with two NULs gives three parts; both get the
            // format message.
            if (parts.Length != 2)
            {
                messages.AppendLine(Core2.ResourceKeys.arax());
                return false;
            }

            content = parts[0];
            signature = parts[1];
            return true;
        }

        /// <summary>
        /// The result tells which check failed. Messages only receives a line when license is null.
        /// </summary>
        internal static bool VerifyLicense(License license, int onlineUsers, out LicenseVerifyResult result, ref StringBuilder messages)
        {
            return VerifyLicenseCore(license, onlineUsers, out result, ref messages);
        }

        private static bool VerifyLicenseCore(License license, int onlineUsers, out LicenseVerifyResult result, ref StringBuilder messages)
        {
            if (license == null)
            {
                messages.AppendLine(Core2.ResourceKeys.aray());
                result = LicenseVerifyResult.Error;
                return false;
            }

            // Trial licenses skip the MAC check entirely. A non-trial license with an empty MAC
            // list is accepted on any machine.
            if (!license.IsTrial)
            {
                if (license.MACList.Count > 0)
                {
                    bool matched = false;
                    if ((localMacAddresses == null) || (localMacAddresses.Count < 1))
                    {
                        localMacAddresses = new HardwareInfo().GetMacAddress();
                    }

                    foreach (var localMac in localMacAddresses)
                    {
                        foreach (var licensedMac in license.MACList)
                        {
                            // The comparison ignores case, so 00-1A-2B and 00-1a-2b match. Any one
                            // local address equal to any one licensed address is enough.
                            if (string.Compare(localMac, licensedMac, true) == 0)
                            {
                                matched = true;
                                break;
                            }
                        }
                        if (matched)
                        {
                            break;
                        }
                    }

                    if (!matched)
                    {
                        result = LicenseVerifyResult.NotAuthorized;
                        return false;
                    }
                }
            }

            if (license.ExpirationDate.HasValue)
            {
                // The comparison is strict, so a license whose expiry equals the current local
                // time still passes.
                if (DateTime.Now > license.ExpirationDate)
                {
                    result = LicenseVerifyResult.HasExpired;
                    return false;
                }
            }

            if (license.OnlineUsersNum != null)
            {
                // onlineUsers must be below the limit: with OnlineUsersNum 5, a count of 4 passes
                // and 5 gives OnlineUsersFull. Checks run in the order MAC, expiry, user count, so
                // only the first failure is reported.
                if (onlineUsers >= license.OnlineUsersNum.Value)
                {
                    result = LicenseVerifyResult.OnlineUsersFull;
                    return false;
                }
            }

            result = LicenseVerifyResult.OK;
            return true;
        }

        public static bool SetLicenseToXml(out string strXml, License license, ref StringBuilder sbrMsg)
        {
            strXml = string.Empty;
            XmlDocument ele = new XmlDocument();
            ele.LoadXml(Core2.ResourceKeys.araz());
            XmlElement infoElement = ele.CreateElement(Core2.ResourceKeys.arba());
            ele.DocumentElement.AppendChild(infoElement);
            if (string.IsNullOrWhiteSpace(license.ProductName))
            {
                sbrMsg.AppendLine(Core2.ResourceKeys.arbb());
                return false;
            }
            AppendElement(ele, infoElement, Core2.ResourceKeys.arbc(), license.ProductName);

            if (string.IsNullOrWhiteSpace(license.LicenseFrom))
            {
                sbrMsg.AppendLine(Core2.ResourceKeys.aqzt());
                return false;
            }
            AppendElement(ele, infoElement, Core2.ResourceKeys.akez(), license.LicenseFrom);

            if (string.IsNullOrWhiteSpace(license.LicenseTo))
            {
                sbrMsg.AppendLine(Core2.ResourceKeys.arac());
                return false;
            }
            AppendElement(ele, infoElement, Core2.ResourceKeys.aqqu(), license.LicenseTo);

            // The logo is optional and is omitted when null or empty, which the parser also
            // accepts.
            if ((license.Logo != null) && (license.Logo.Length > 0))
            {
                AppendElement(ele, infoElement, Core2.ResourceKeys.arbd(), Convert.ToBase64String(license.Logo));
            }

            if (string.IsNullOrWhiteSpace(license.CopyRightCN))
            {
                sbrMsg.AppendLine(Core2.ResourceKeys.aqzy());
                return false;
            }
            AppendElement(ele, infoElement, Core2.ResourceKeys.arbe(), license.CopyRightCN);

            if (string.IsNullOrWhiteSpace(license.CopyRightEN))
            {
                sbrMsg.AppendLine(Core2.ResourceKeys.arbf());
                return false;
            }
            AppendElement(ele, infoElement, Core2.ResourceKeys.arbg(), license.CopyRightEN);

            // Unlike the parser, the writer has no unlimited marker: null or a value below 1 is
            // rejected.
            if (license.OnlineUsersNum == null || license.OnlineUsersNum < 1)
            {
                sbrMsg.AppendLine(Core2.ResourceKeys.arbh());
                return false;
            }
            AppendElement(ele, ele.DocumentElement, Core2.ResourceKeys.arbi(), license.OnlineUsersNum.ToString());

            // bool.ToString writes the flag as True or False.
            AppendElement(ele, ele.DocumentElement, Core2.ResourceKeys.arbj(), license.IsTrial.ToString());

            AppendElement(ele, ele.DocumentElement, Core2.ResourceKeys.arbk(), license.LevelId.ToString());
            if (license.StartDate == null)
            {
                sbrMsg.AppendLine(Core2.ResourceKeys.arbl());
                return false;
            }
            // DateTime.ToString writes dates in the current culture's default format, so reading
            // them back depends on what DataConvert.ToDateTime accepts.
            AppendElement(ele, ele.DocumentElement, Core2.ResourceKeys.arbm(), license.StartDate.ToString());

            // A null expiration is rejected, so files written here always carry a concrete end
            // date.
            if (license.ExpirationDate == null)
            {
                sbrMsg.AppendLine(Core2.ResourceKeys.arbn());
                return false;
            }
            AppendElement(ele, ele.DocumentElement, Core2.ResourceKeys.arbo(), license.ExpirationDate.ToString());
            // The MAC container element is always written, even with no entries. A null MACList
            // simply leaves it empty.
            XmlElement macsElement = ele.CreateElement(Core2.ResourceKeys.arbp());
            ele.DocumentElement.AppendChild(macsElement);
            if (license.MACList != null)
            {
                foreach (var item in license.MACList)
                {
                    AppendElement(ele, macsElement, Core2.ResourceKeys.arbq(), item);
                }
            }
            strXml = ele.OuterXml;
            return true;
        }

        /// <summary>
        /// Setting InnerText escapes markup characters, so values containing &lt; or &amp; stay
        /// text.
        /// </summary>
        private static void AppendElement(XmlDocument doc, XmlElement parent, string name, string value)
        {
            XmlElement element = doc.CreateElement(name);
            element.InnerText = value;
            parent.AppendChild(element);
        }

        /// <summary>
        /// Builds the content and then saves it. The initial ResourceKeys value is replaced on
        /// success, and nothing is saved on failure.
        /// </summary>
        public static bool SetLocalLicense(License lic, ref StringBuilder sbrMsg)
        {
            string strLicContent = Core2.ResourceKeys.ahpr();
            if (!SetLocalLicenseContent(lic, ref strLicContent, ref sbrMsg))
            {
                return false;
            }
            if (!SaveLocalLicenseFile(strLicContent, ref sbrMsg))
            {
                return false;
            }
            return true;
        }

        public static bool SetLocalLicenseContent(License lic, ref string licenseContent, ref StringBuilder sbrMsg)
        {
            string strLicenseXML = string.Empty;
            if (!SetLicenseToXml(out strLicenseXML, lic, ref sbrMsg))
            {
                return false;
            }

            string strSignCode = string.Empty;
            // The hash is computed over the UTF-8 bytes of the plain XML, the same bytes
            // LoadLicense verifies after decrypting.
            byte[] hash = new SHA1Managed().ComputeHash(System.Text.Encoding.UTF8.GetBytes(strLicenseXML));
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(PrivateKeyXml);
                RSAPKCS1SignatureFormatter formatter = new RSAPKCS1SignatureFormatter(rsa);
                formatter.SetHashAlgorithm(Core2.ResourceKeys.aras());
                strSignCode = Convert.ToBase64String(formatter.CreateSignature(hash));
            }

            // The signature also serves as key material: the MD5 of its Base64 text is the DES
            // key, so the reader can recover the key from the stored signature.
            string desKey = CryptKit.MD5(strSignCode);
            string strLicContent = CryptKit.DESEncryptToBase64(strLicenseXML, desKey);
            // The stored layout is the encrypted Base64 content, then the separator, then the
            // Base64 signature. ReadLicenseFile expects this to split into exactly two parts.
            licenseContent = strLicContent + Core2.ResourceKeys.arau() + strSignCode;
            return true;
        }

        public static bool SaveLocalLicenseFile(string licenseContent, ref StringBuilder sbrMsg)
        {
            // Always overwrites the default license file in the base directory. I/O errors
            // propagate as exceptions, since there is no path that returns false. Encoding.UTF8
            // writes a byte-order mark, which the UTF-8 StreamReader in ReadLicenseFile strips
            // when reading.
            using (StreamWriter writer = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Core2.ResourceKeys.arap()), false, System.Text.Encoding.UTF8))
            {
                writer.Write(licenseContent);
                writer.Close();
            }
            return true;
        }

        /// <summary>
        /// Overwrites every field of the given License. It becomes a non-trial license running from
        /// now for ten years, with 100 users, level 1, no logo and an empty MAC list, which
        /// VerifyLicenseCore accepts on any machine. Issuer and licensee are set to the same
        /// ResourceKeys text.
        /// </summary>
        public static void SetDefaultLicense(License license)
        {
            license.ProductName = Core2.ResourceKeys.arbr();
            license.CopyRightCN = Core2.ResourceKeys.arbs();
            license.CopyRightEN = Core2.ResourceKeys.arbt();
            license.LicenseFrom = Core2.ResourceKeys.arbu();
            license.Logo = null;
            license.IsTrial = false;
            license.LicenseTo = Core2.ResourceKeys.arbu();
            license.StartDate = DateTime.Now;
            license.ExpirationDate = DateTime.Now.AddYears(10);
            license.OnlineUsersNum = 100;
            license.LevelId = 1;
            license.MACList = new List<string>();
        }
    }
}
