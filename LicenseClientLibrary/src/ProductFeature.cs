/*
 * Holds one license feature's dates, day count, description and XML payload as settable
 * properties. DataXml hands out copies of the stored Data element.
 */
using System;
using System.Xml.Linq;

namespace LicenseClientLibrary
{
    public class ProductFeature : IReadableProductFeature, IDateValidable
    {
        public string FeatureName { get; set; }
        public DateTime? Activated { get; set; }
        public DateTime? Start { get; set; }
        public DateTime? Expire { get; set; }
        public int? ExpireDays { get; set; }
        public string Description { get; set; }
        public XElement Data { get; set; }

        public string UserDataInfo { get; set; }

        public XElement DataXml
        {
            // The copy constructor returns a deep copy, so editing the result leaves the stored
            // Data unchanged.
            get { return new XElement(Data); }
        }
    }
}
