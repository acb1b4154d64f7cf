/*
 * Holds one product license and its features, and converts it to and from XML text. FromString
 * builds a new instance from a License element. LID, Product and Features are required there;
 * other top-level fields are read only when present and non-empty. ToXml first checks the license
 * and each feature. If any check fails it returns an error report instead of XML; otherwise it
 * writes the element and attribute names FromString reads. A single static instance stands for an
 * unusable license.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace LicenseClientLibrary
{
    public class ProductLicense : IReadableProductLicense, IDateValidable
    {
        /// <summary>
        /// Features starts as an empty list, so ToXml can count it and FromString can add to it
        /// without a null check.
        /// </summary>
        public ProductLicense()
        {
            Features = new List<ProductFeature>();
        }

        public Guid LID { get; set; }
        public string Product { get; set; }
        public string ProcessorID { get; set; }
        public string PhysicalMediaID { get; set; }
        public string OperatingSystemID { get; set; }
        public string OwnerID { get; set; }
        public string OwnerName { get; set; }
        public DateTime? Activated { get; set; }
        public DateTime? Start { get; set; }
        public DateTime? Expire { get; set; }
        public int? ExpireDays { get; set; }
        public string Description { get; set; }
        public List<ProductFeature> Features { get; set; }

        public List<IReadableProductFeature> FeaturesList
        {
            get
            {
                // A new list is built on every call, so adding or removing through it leaves
                // Features unchanged; the feature objects themselves are shared.
                return new List<IReadableProductFeature>(Features);
            }
        }

        /// <summary>
        /// Throws if the text is not well-formed XML, if LID, Product or Features is missing, or if
        /// LID is not a GUID. A missing required element ends in an exception when its Value is
        /// read.
        /// </summary>
        public static ProductLicense FromString(string lic)
        {
            ProductLicense productlic = new ProductLicense();

            XElement xml = XElement.Parse(lic);

            productlic.LID = Guid.Parse(xml.Element(XName.Get("LID")).Value);
            productlic.Product = xml.Element(XName.Get("Product")).Value;

            // Each optional field needs both the element and non-empty text, so an absent OwnerID
            // and an empty OwnerID element both leave the property null.
            if (xml.Elements(XName.Get("OwnerID")).Any() && !string.IsNullOrEmpty(xml.Element(XName.Get("OwnerID")).Value))
            {
                productlic.OwnerID = xml.Element(XName.Get("OwnerID")).Value;
            }

            if (xml.Elements(XName.Get("OwnerName")).Any() && !string.IsNullOrEmpty(xml.Element(XName.Get("OwnerName")).Value))
            {
                productlic.OwnerName = xml.Element(XName.Get("OwnerName")).Value;
            }

            if (xml.Elements(XName.Get("Description")).Any() && !string.IsNullOrEmpty(xml.Element(XName.Get("Description")).Value))
            {
                productlic.Description = xml.Element(XName.Get("Description")).Value;
            }

            if (xml.Elements(XName.Get("Activated")).Any() && !string.IsNullOrEmpty(xml.Element(XName.Get("Activated")).Value))
            {
                // Convert.ToDateTime parses the text by the current culture's rules.
                productlic.Activated = Convert.ToDateTime(xml.Element(XName.Get("Activated")).Value);
            }

            if (xml.Elements(XName.Get("Start")).Any() && !string.IsNullOrEmpty(xml.Element(XName.Get("Start")).Value))
            {
                productlic.Start = Convert.ToDateTime(xml.Element(XName.Get("Start")).Value);
            }

            if (xml.Elements(XName.Get("Expire")).Any() && !string.IsNullOrEmpty(xml.Element(XName.Get("Expire")).Value))
            {
                productlic.Expire = Convert.ToDateTime(xml.Element(XName.Get("Expire")).Value);
            }

            if (xml.Elements(XName.Get("ExpireDays")).Any() && !string.IsNullOrEmpty(xml.Element(XName.Get("ExpireDays")).Value))
            {
                // Convert.ToInt32 throws on non-numeric text or a value beyond the int range. Zero
                // or negative counts are accepted here even though ToXml refuses them.
                productlic.ExpireDays = Convert.ToInt32(xml.Element(XName.Get("ExpireDays")).Value);
            }

            // An empty Features element yields a license with no features, which ToXml later
            // reports as invalid.
            foreach (XElement featxml in xml.Element(XName.Get("Features")).Elements(XName.Get("Feature")))
            {
                ProductFeature feat = new ProductFeature();
                feat.FeatureName = featxml.Attribute(XName.Get("FeatureName")).Value;
                // Every Feature element must contain Description; ToXml always writes one, so its
                // own output satisfies this.
                feat.Description = featxml.Element(XName.Get("Description")).Value;

                // Feature dates and day counts are attributes gated only on presence, not on
                // emptiness as the top-level elements are.
                if (featxml.Attributes(XName.Get("Activated")).Any())
                {
                    feat.Activated = Convert.ToDateTime(featxml.Attribute(XName.Get("Activated")).Value);
                }

                if (featxml.Attributes(XName.Get("Start")).Any())
                {
                    feat.Start = Convert.ToDateTime(featxml.Attribute(XName.Get("Start")).Value);
                }

                if (featxml.Attributes(XName.Get("Expire")).Any())
                {
                    feat.Expire = Convert.ToDateTime(featxml.Attribute(XName.Get("Expire")).Value);
                }

                if (featxml.Attributes(XName.Get("ExpireDays")).Any())
                {
                    feat.ExpireDays = Convert.ToInt32(featxml.Attribute(XName.Get("ExpireDays")).Value);
                }

                if (featxml.Elements(XName.Get("Data")).Any())
                {
                    // Only the first child node of Data is kept, and only if it is an element.
                    // Leading text, a comment or an empty Data leaves feat.Data null, and any
                    // later siblings are dropped.
                    XElement data = featxml.Element(XName.Get("Data"));
                    /* XML can consist of:
                     * <Data><ProdName>data</ProdName></Data>
                     *  (XContainer)
                     *      (XElement)-> <ProdName>data</ProdName>
                     *          (XAttribute)
                     *          (XElement)-> data
                     *              (XText)-> data as text
                     */

                    feat.Data = data.FirstNode as XElement;
                }

                productlic.Features.Add(feat);
            }

            return productlic;
        }

        /// <summary>
        /// One object is shared by every caller of InvalidLicense; its properties have public
        /// setters, so a change made through one reference shows in all.
        /// </summary>
        private static ProductLicense _InvalidLicense = new ProductLicense() { Product = "InvalidLicense", LID = Guid.Empty };
        public static ProductLicense InvalidLicense { get { return _InvalidLicense; } }

        /// <summary>
        /// Every check runs before the result is decided, so the report lists all problems at once.
        /// For example, ExpireDays 0 with no features gives the header line, then the ExpireDays
        /// line, then the empty-list line. Callers must test valid, since the report also comes
        /// back as a string.
        /// </summary>
        public string ToXml(out bool valid)
        {
            valid = true;
            StringBuilder result = new StringBuilder();

            if (string.IsNullOrEmpty(Product))
            {
                result.AppendLine("Product name is empty!");
                valid = false;
            }

            if ((Start != null) && (Expire != null))
            {
                // An equal start and expiry pass; only a start strictly later than the expiry
                // fails.
                if (Start.Value > Expire.Value)
                {
                    result.AppendLine("License expiration date is before start date!");
                    valid = false;
                }
            }

            if (ExpireDays != null)
            {
                if (ExpireDays.Value <= 0)
                {
                    result.AppendLine("License expiration in days is 0 or negative!");
                    valid = false;
                }
            }
            
            if (Features.Count == 0)
            {
                result.AppendLine("Feature list is empty!");
                valid = false;
            }

            for (int i= 0 ; i < Features.Count ; i++)
            {
                // Messages number features from one, so the feature at index 0 is reported as
                // Feature #1.
                int featno = i + 1;
                ProductFeature feat = Features[i];

                if (string.IsNullOrEmpty(feat.FeatureName))
                {
                    result.AppendLine("Feature #" + featno + " doesn't have a name!");
                    valid = false;
                }

                if ((feat.Start != null) && (feat.Expire != null))
                {
                    if (feat.Start.Value > feat.Expire.Value)
                    {
                        result.AppendLine("Feature #" + featno + " expiration is before start!");
                        valid = false;
                    }
                }

                if (feat.ExpireDays != null)
                {
                    if (feat.ExpireDays.Value <= 0)
                    {
                        result.AppendLine("Feature #" + featno + " expiration in days is 0 or negative!");
                        valid = false;
                    }
                }
            }

            if (!valid)
            {
                // The header is joined with Environment.NewLine, and each message already ends
                // with AppendLine's line break.
                return "Cannot generate license:"+Environment.NewLine+result.ToString();
            }

            XElement features = new XElement("Features");

            foreach (ProductFeature feat in Features)
            {
                // FeatureName, Description and Data are always written. A null Description or Data
                // gives an empty element, which FromString reads back as an empty description and
                // a null Data.
                XElement feature = new XElement("Feature", new XAttribute("FeatureName", feat.FeatureName), new XElement("Description", feat.Description), new XElement("Data", feat.Data));

                if (feat.Activated != null)
                {
                    // LINQ to XML formats the date in XML schema form when the attribute is built.
                    feature.Add(new XAttribute("Activated", feat.Activated));
                }

                if (feat.Start != null)
                {
                    feature.Add(new XAttribute("Start", feat.Start));
                }

                if (feat.Expire != null)
                {
                    feature.Add(new XAttribute("Expire", feat.Expire));
                }

                if (feat.ExpireDays != null)
                {
                    feature.Add(new XAttribute("ExpireDays", feat.ExpireDays));
                }

                features.Add(feature);
            }

            // The order here is LID, Product, the optional fields, then Features; FromString finds
            // elements by name, so reading back does not depend on this order.
            XElement newLicense = new XElement(XName.Get("License"),
                                     new XElement("LID", LID),
                                     new XElement("Product", Product));

            // Empty strings are left out like null, matching FromString, which skips empty
            // elements.
            if (!string.IsNullOrEmpty(OwnerID))
            {
                newLicense.Add(new XElement("OwnerID", OwnerID));
            }

            if (!string.IsNullOrEmpty(OwnerName))
            {
                newLicense.Add(new XElement("OwnerName", OwnerName));
            }

            if (!string.IsNullOrEmpty(Description))
            {
                newLicense.Add(new XElement("Description", Description));
            }

            if (Activated != null)
            {
                newLicense.Add(new XElement("Activated", Activated));
            }

            if (Start != null)
            {
                newLicense.Add(new XElement("Start", Start));
            }

            if (Expire != null)
            {
                newLicense.Add(new XElement("Expire", Expire));
            }

            if (ExpireDays != null)
            {
                newLicense.Add(new XElement("ExpireDays", ExpireDays));
            }

            newLicense.Add(features);

            // XElement.ToString yields indented XML without an XML declaration.
            string x = newLicense.ToString();

            return x;
        }
    }
}
