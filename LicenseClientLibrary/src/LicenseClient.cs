using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Xml;

namespace LicenseClientLibrary
{
    public class LicenseClient
    {
        // *** Fields...
        private static readonly LicenseClient _Instance;

        private readonly List<ProductLicense> _LicenseList = new List<ProductLicense>();

        private readonly List<String> _LicensePaths = new List<String>();

        private string _ComputerID = null;

        private EventHandler _ActiveLicenseChanged;

        private System.Threading.Timer _NextLicenseTimer;

        private String _OperatingSystemID = null;

        private String _ProcessorID = null;

        private String _PhysicalMediaID = null;

        private String _PublicKeyString = null;

        private List<Guid> _RegistryLIDs;

        /// <summary>
        /// Protected constructor. Use the 'Instance' static property instead.
        /// </summary>
        protected LicenseClient()
        {
            SetComputerID();
            _RegistryLIDs = RegistryUtils.ReadGuids();
        }

        /// <summary>
        /// Static constructor. Initialize instance.
        /// </summary>
        static LicenseClient()
        {
            _Instance = new LicenseClient();
        }

        /// <summary>
        /// Notification about new license loaded and active license changed.
        /// </summary>
        public event EventHandler ActiveLicenseChanged
        {
            add
            {
                EventHandler comparand, original;
                original = this._ActiveLicenseChanged;
                do
                {
                    comparand = original;
                    EventHandler value2 = (EventHandler)
                        Delegate.Combine(comparand, value);
                    original = Interlocked.CompareExchange<EventHandler>(ref this._ActiveLicenseChanged, value2, comparand);
                } while (original != comparand);
            }

            remove
            {
                EventHandler comparand, original;
                original = this._ActiveLicenseChanged;
                do
                {
                    comparand = original;
                    EventHandler value2 = (EventHandler)
                        Delegate.Remove(comparand, value);
                    original = Interlocked.CompareExchange<EventHandler>(ref this._ActiveLicenseChanged, value2, comparand);
                } while (original != comparand);
            }
        }

        /// <summary>
        /// Computer ID string that include processor id, physical media id and operation system id.
        /// </summary>
        public string ComputerID
        {
            get
            {
                return this._ComputerID;
            }
        }

        /// <summary>
        /// Get singleton instance.
        /// </summary>
        public static LicenseClient Instance
        {
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// Get public key string. Key read from embedded resources.
        /// </summary>
        public string PublicKeyString
        {
            get
            {
                if (_PublicKeyString == null)
                {
                    var assembly = Assembly.GetExecutingAssembly();
                    using (Stream stream = assembly.GetManifestResourceStream("LicenseClientLibrary.public.key"))
                    {
                        using (StreamReader sr = new StreamReader(stream))
                        {
                            _PublicKeyString = sr.ReadToEnd();
                        }
                    }
                }
                return _PublicKeyString;
            }
        }

        /// <summary>
        /// Add license to the list.
        /// </summary>
        /// <param name="license">Licanse object.</param>
        protected void AddLicense(ProductLicense license)
        {
            _LicenseList.Add(license);
        }

        /// <summary>
        /// Add new license and save. License should be stored near application.
        /// </summary>
        /// <param name="userID">Identification of current user.</param>
        /// <param name="licensePath">Path to license.</param>
        /// <returns>True if license is added.</returns>
        public Boolean? AddLicense(string userID, string licensePath)
        {
            return AddLicense(userID, File.ReadAllText(licensePath), false);
        }

        /// <summary>
        /// Add new license and save. License should be stored near application.
        /// </summary>
        /// <param name="userID">Identification of current user.</param>
        /// <param name="licData">Data of new license.</param>
        /// <returns>True if license is added.</returns>
        public Boolean? AddLicense(string userID, string licData, bool isTrial)
        {
            var now = DateTime.Now.Date;
            var verificationResult = VerifyLicense(licData, PublicKeyString);

            if (!verificationResult.HasValue || !verificationResult.Value)
            {
                return verificationResult;
            }

            var newLicense = ProductLicense.FromString(licData);

            if (_RegistryLIDs.Contains(newLicense.LID))
            {
                //
                // License with this LID was already installed.
                // Don't  allow replacing currently installed license.
                //
                return false;
            }

            // License out of date should not be added.
            if (newLicense.Expire != null)
            {
                if (newLicense.Expire.Value < now)
                {
                    return false;
                }
            }

            if (!String.IsNullOrEmpty(newLicense.OwnerID))
            {
                if (!VerifyIDs(newLicense.OwnerID))
                {
                    return false;
                }
            }

            // Add license
            newLicense.OwnerID = _ComputerID;
            newLicense.Activated = now;
            foreach (var f in newLicense.Features)
            {
                f.Activated = now;
            }

            bool isSigned = true;
            var licData2 = newLicense.ToXml(out isSigned);
            licData2 = SignLicense(licData2);

            if (isSigned)
            {
                // Save license and add to list.
                File.WriteAllText(GetAppDirPath() + newLicense.LID + ".lic", licData2);
                RegistryUtils.WriteGuid(newLicense.LID);
                _LicenseList.Add(newLicense);

                NextLicenseTimerElapsed(null);
            }
            else
            {
                if (isTrial)
                {
                    throw new ApplicationException("Just added trial should be ALWAYS valid!");
                }
            }

            return isSigned;
        }

        private void CalculateNextLicenseTime()
        {
            var now = DateTime.Now;
            var nearest = DateTime.MaxValue;

            //
            // Get nearest time
            //
            foreach (var license in GetReadableLicenses())
            {
                if (license.Start != null)
                    nearest = ExtractNearest(license.Start.Value, now, nearest);

                if (license.Expire != null)
                    nearest = ExtractNearest(license.Expire.Value, now, nearest);

                if (license.Start != null && license.ExpireDays != null)
                    nearest = ExtractNearest(license.Start.Value.AddDays(license.ExpireDays.Value), now, nearest);
            }

            if (_NextLicenseTimer == null)
            {
                _NextLicenseTimer = new System.Threading.Timer(NextLicenseTimerElapsed);
            }

            var diff = nearest - now;

            var time = Int32.MaxValue;
            try
            {
                time = Convert.ToInt32(diff.TotalMilliseconds);
            }
            catch (Exception)
            {
            }

            _NextLicenseTimer.Change(time, Int32.MaxValue);
        }

        private String ConvertToBase64(String id)
        {
            return ConvertToBase64(System.Text.Encoding.UTF8.GetBytes(id));
        }

        private String ConvertToBase64(byte[] data)
        {
            return System.Convert.ToBase64String(data);
        }

        private DateTime ExtractNearest(DateTime date, DateTime now, DateTime current)
        {
            if (date > now)
            {
                if (date < current)
                {
                    return date;
                }
            }
            return current;
        }

        private static String GetAppDirPath()
        {
            var codeBasePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase);
            return (codeBasePath.Substring(codeBasePath.IndexOf('\\') + 1)) + "\\";
        }

        /// <summary>
        /// Obtain feature data by name.
        /// </summary>
        /// <param name="featureName">Feature name;</param>
        /// <returns>Feature data.</returns>
        public List<System.Xml.Linq.XElement> GetFeatureData(string featureName)
        {
            return GetFeatureData(featureName, DateTime.Now);
        }

        protected List<System.Xml.Linq.XElement> GetFeatureData(string featureName, DateTime date)
        {
            var featureNames = new List<System.Xml.Linq.XElement>();

            var license = GetLicenseForProduct(date);

            foreach (var l in license)
            {
                foreach (var f in l.Features)
                {
                    if (f.FeatureName == featureName)
                        if (ValidateDates(f, date))
                            featureNames.Add(f.Data);
                }
            }
            return featureNames;
        }

        /// <summary>
        /// Obtain list of available features.
        /// </summary>
        /// <returns>Feature list.</returns>
        public List<String> GetFeatureNames()
        {
            var list = new List<String>();
            foreach (var license in this._LicenseList)
            {
                foreach (var f in license.Features)
                {
                    if (!list.Contains(f.FeatureName))
                        list.Add(f.FeatureName);
                }
            }

            return list;
        }

        private List<ProductLicense> GetLicenseForProduct(DateTime date)
        {
            var list = new List<ProductLicense>();

            foreach (var l in _LicenseList)
            {
                if (ValidateDates(l, date))
                    list.Add(l);
            }
            return list;
        }

        private String GetMd5Hash(String text)
        {
            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
            byte[] bs = System.Text.Encoding.UTF8.GetBytes(text);
            bs = x.ComputeHash(bs);
            return ConvertToBase64(bs);
        }

        /// <summary>
        /// Obtain immutable list of application licenses.
        /// </summary>
        /// <returns>Returns immutable list of licenses.</returns>
        public List<IReadableProductLicense> GetReadableLicenses()
        {
            return new List<IReadableProductLicense>(this._LicenseList);
        }

        /// <summary>
        /// Fetch licenses from assembly path.
        /// </summary>
        /// <param name="ownerID">Identification of current user.</param>
        public void InitializeLicenses(string ownerID)
        {
            var licensePathList = new List<String>();

            var appPathDir = new DirectoryInfo(GetAppDirPath());
            foreach (var f in appPathDir.GetFiles("*.lic"))
            {
                licensePathList.Add(f.FullName);
            }

            InitializeLicenses(ownerID, licensePathList.ToArray());
            NextLicenseTimerElapsed(null);
        }

        public void InitializeLicenses(string ownerID, params string[] paths)
        {
            foreach (var p in paths)
            {
                //
                // Store license path if it's not stored before.
                //
                if (!this._LicensePaths.Contains(p))
                {
                    this._LicensePaths.Add(p);
                }
            }

            var trialLID = Guid.Parse(Resources.KeyResources.TrialLicenseLID);
            bool trialInstalled = this._RegistryLIDs.Contains(trialLID);

            //
            // Install or uninstall licensed from _LicensePaths list.
            //
            foreach (var p in this._LicensePaths)
            {
                try
                {
                    //
                    // Read license data
                    //
                    var licenseData = File.ReadAllText(p);

                    var verificationResult = VerifyLicense(licenseData, Resources.KeyResources.ClientKey);

                    //
                    // Delete license if it not valid
                    //
                    if (!verificationResult.HasValue || !verificationResult.Value)
                    {
                        File.Delete(p);
                        continue;
                    }

                    //
                    // Check if license registered
                    //
                    ProductLicense license = ProductLicense.FromString(licenseData);
                    if (!this._RegistryLIDs.Contains(license.LID))
                    {
                        continue;
                    }

                    //
                    // Check license id. Delete license if customer ID is wrong
                    //
                    if (!VerifyIDs(license.OwnerID))
                    {
                        File.Delete(p);
                        continue;
                    }

                    trialInstalled |= (license.LID == trialLID);
                    this._LicenseList.Add(license);
                }
                catch (Exception)
                {
                }
            }

            //
            // Install new license if no trial version installed
            //
            if (!trialInstalled)
            {
                AddLicense(ownerID, Resources.KeyResources.TrialLicense, true);
            }
        }

        private void NextLicenseTimerElapsed(object stateInfo)
        {
            if (_ActiveLicenseChanged != null)
            {
                _ActiveLicenseChanged(this, EventArgs.Empty);
            }

            CalculateNextLicenseTime();
        }

        /// <summary>
        /// Remove all licenses.
        /// </summary>
        protected void Reset()
        {
            this._LicenseList.Clear();
            this._LicensePaths.Clear();
        }

        private String RunQuery(String TableName, String MethodName)
        {
            using (ManagementObjectSearcher Объект = new ManagementObjectSearcher("Select * from Win32_" + TableName))
            {
                ManagementObjectCollection MOC = Объект.Get();
                if (MOC != null)
                {
                    foreach (ManagementObject MO in MOC)
                    {
                        if (MO != null)
                        {
                            if (MO[MethodName] != null)
                            {
                                return MO[MethodName].ToString() + ";";
                            }
                        }
                        return String.Empty;
                    }
                }
            }

            return String.Empty;
        }

        private void SetComputerID()
        {
            String Processor = RunQuery("Processor", "ProcessorId");
            String PhysicalMedia = RunQuery("PhysicalMedia", "SerialNumber");
            String OperatingSystem = RunQuery("OperatingSystem", "SerialNumber");

            this._ProcessorID = GetMd5Hash(Processor);
            this._PhysicalMediaID = GetMd5Hash(PhysicalMedia);
            this._OperatingSystemID = GetMd5Hash(OperatingSystem);

            this._ComputerID = this._ProcessorID + ";" + this._PhysicalMediaID + ";" + this._OperatingSystemID;
        }

        private string SignLicense(string licenseXml)
        {
            string signedLicense = String.Empty;
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                // Import the private key used for signing
                rsa.FromXmlString(Resources.KeyResources.ClientKey);

                // Create a new XML document.
                XmlDocument xmlDoc = new XmlDocument();

                // Preserves whitespace in the document. No insignificant whitespace is 
                // introduced when the document is saved.
                xmlDoc.PreserveWhitespace = true;

                // Load and XML from string.
                xmlDoc.LoadXml(licenseXml);

                // Create a SignedXml object.
                SignedXml signedXml = new SignedXml(xmlDoc);

                // Add the key to the SignedXml document. 
                signedXml.SigningKey = rsa;

                // Create a reference to be signed
                Reference reference = new Reference();
                reference.Uri = "";

                // Add an enveloped transformation to the reference.
                XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
                reference.AddTransform(env);

                // Add the reference to the SignedXml object.
                signedXml.AddReference(reference);

                // Compute the signature.
                signedXml.ComputeSignature();

                // Get the XML representation of the signature and save
                // it to an XmlElement object.
                XmlElement xmlDigitalSignature = signedXml.GetXml();

                // Append the element to the XML document.
                XmlNode newNode = xmlDoc.ImportNode(xmlDigitalSignature, true);
                xmlDoc.DocumentElement.AppendChild(newNode);

                StringBuilder sb = new StringBuilder();
                using (StringWriter strWriter = new StringWriter(sb))
                {
                    using (XmlTextWriter txtWriter = new XmlTextWriter(strWriter))
                    {
                        xmlDoc.WriteTo(txtWriter);
                        signedLicense = sb.ToString();
                    }
                }
            }
            return signedLicense;
        }

        private Boolean ValidateDates(IDateValidable toValidate, DateTime date)
        {
            // If there is no dates at all return true.
            if (toValidate.Start == null && toValidate.Expire == null
                && toValidate.ExpireDays == null)
            {
                return true;
            }

            // If feature has start date then it should be validate by it.
            if (toValidate.Start != null)
            {
                if (toValidate.Start > date)
                {
                    return false;
                }
            }

            if (toValidate.ExpireDays != null)
            {
                if (toValidate.Activated > date)
                {
                    return false;
                }
            }

            if (toValidate.Expire != null)
            {
                if (toValidate.Expire < date)
                {
                    return false;
                }
            }

            if (toValidate.ExpireDays != null)
            {
                if (toValidate.Activated.Value.AddDays(toValidate.ExpireDays.Value) < date)
                {
                    return false;
                }
            }

            return true;
        }

        private Boolean VerifyIDs(String idString)
        {
            var pcIDs = idString.Split(';');
            return (pcIDs[0] == this._ProcessorID
                || pcIDs[1] == this._PhysicalMediaID
                || pcIDs[2] == this._OperatingSystemID);
        }

        private Boolean? VerifyLicense(string license, string key)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                try
                {
                    // Import the public key used for signing
                    string publicKey = key;
                    rsa.FromXmlString(publicKey);

                    // Create a new XML document.
                    XmlDocument xmlDoc = new XmlDocument();

                    // Preserves whitespace in the document. No insignificant whitespace is 
                    // introduced when the document is saved.
                    xmlDoc.PreserveWhitespace = true;

                    // Load and XML from string.
                    xmlDoc.LoadXml(license);

                    // Create a SignedXml object.
                    SignedXml signedXml = new SignedXml(xmlDoc);

                    // Add the key to the SignedXml document. 
                    signedXml.SigningKey = rsa;

                    // Find the "Signature" node and create a new XmlNodeList object.
                    XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Signature");

                    // Load the signature node.
                    signedXml.LoadXml((XmlElement)nodeList[0]);

                    return signedXml.CheckSignature(rsa);
                }
                catch (Exception xe) when (xe is XmlException || xe is System.Security.XmlSyntaxException)
                {
                    BraviRo.LogUtils.Error(xe.Message);

                    var caption = "Error importing license";
                    var message = String.Format("License import failed. The imported file is corrupted or in unknown format.");
                    var args = new BraviRo.UserNotificationArgs() { Caption = caption, MessageText = message };
                    BraviRo.UserNotification.ShowError(args);
                    return null;
                }
            }
        }
    }
}
