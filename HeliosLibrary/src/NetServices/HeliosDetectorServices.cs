/*
 * Reads a terminal's state over HTTP and maps XML onto models by reflection. TerminalStatus owns
 * one TerminalSession: ReadStatus logs in, fetches the state document and logs out; PrintStatus
 * dumps two element levels to the session's debug buffer and a file; FeedModelFromXML walks a
 * model's public properties, recursing into nested ModelBase values and handing the rest to
 * FeedValue, which converts one child element's text by property type. UdpDeviceInfo is a plain
 * set of string fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using BraviRo;
using HeliosLibrary.Models.TerminalSettings;

namespace HeliosLibrary.NetServices
{
    public class UdpDeviceInfo
    {
        public string ipAddress;
        public string httpPort;
        public string description;
        public string macAddress;
        public string version;
        public string serialNumber;
    }

    public class TerminalStatus
    {
        private TerminalSession Session
        {
            get;
            set;
        }

        public TerminalStatus(NetData data)
        {
            Session = new TerminalSession(data);
        }

        public String ReadStatus()
        {
            // A failed login yields an empty string and sends no request.
            if (!Session.Login()) return "";

            String s = Session.HttpRequest("GET", "", "/enu/sec/state.xml.p?sid=" + Session.HeliosSessionID, "application/x-www-form-urlencoded");

          Session.Logout();

            return s;
        }

        public void PrintStatus(String status)
        {
            // Parse throws on input that is not well-formed XML, including the empty string
            // ReadStatus returns after a failed login.
            XDocument doc = XDocument.Parse(status);
            XElement xRoot = doc.Root;

            foreach (var xItem in xRoot.Elements())
            {
                Session.NetDebug.AppendLine("xItem2Name: " + xItem.Name);

                foreach (var xItem2 in xItem.Elements())
                {
                    Session.NetDebug.AppendLine("xItem2Name: " + xItem2.Name + " HasAtt: " + xItem2.HasAttributes + " xItem2Value: " + xItem2.Value);
                }
            }

            // The whole debug buffer, including anything logged before, overwrites NetDebug.log in
            // the current working directory.
            File.WriteAllText("NetDebug.log", Session.NetDebug.ToString());
            return;
        }

        public void FeedModelFromXML(ModelBase model, XElement xml)
        {
            List<PropertyInfo> properties = model.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty).ToList();

            foreach (var propertyInfo in properties.Where(x => x.Name != "ID"))
            {
                // Indexers are skipped because GetValue with null arguments cannot read them.
                if (propertyInfo.GetIndexParameters().Length > 0) continue;

                var valObj = propertyInfo.GetValue(model, null);
                var mb = valObj as ModelBase;

                // A property whose value is null is not a ModelBase here, so it falls to FeedValue
                // even if its type is a model.
                if (mb != null)
                {
                    // Splitting at every character that is not a digit or dot and joining the
                    // pieces keeps only the digits, from anywhere in the name: "Line2" gives "2",
                    // "A1b2" gives "12".
                    String indexDigits = String.Join(null, Regex.Split(propertyInfo.Name, "[^.\\d]"));

                    // Without digits the child element of the same name is used, and a missing one
                    // leaves the nested model unchanged.
                    if (indexDigits.Length == 0)
                    {
                        //Property match
                        XElement propertyElement = xml.Element(propertyInfo.Name);

                        if (propertyElement != null)
                        {
                            FeedModelFromXML(mb, propertyElement);
                        }
                    }
                    else
                    {
                        //Array
                        int arrayElementIndex = Convert.ToInt32(indexDigits);

                        // The digits give a zero-based position among all children, names ignored,
                        // so "Line2" reads the third child; the Count check leaves the model
                        // untouched when there are too few children.
                        IEnumerable<XElement> arrayElements = xml.Elements();
                        if (arrayElements != null && arrayElements.Count() > arrayElementIndex)
                        {
                            if (arrayElements.ElementAt(arrayElementIndex) != null)
                            {
                                FeedModelFromXML(mb, arrayElements.ElementAt(arrayElementIndex));
                            }
                        }
                    }
                }
                else
                {
                    FeedValue(propertyInfo, model, xml);
                }
            }
        }

        void FeedValue(PropertyInfo propertyInfo, object valObj, XElement xml)
        {
            // A missing child element leaves the property at its current value.
            XElement eValue = xml.Element(propertyInfo.Name);

            if (eValue == null) return;

            try
            {
                // Only exact type matches are set; other types, such as enums, nullable or 64-bit
                // values, keep their current value.
                if (propertyInfo.PropertyType == typeof(DateTime))
                {
                    propertyInfo.SetValue(valObj, XmlConvert.ToDateTime(eValue.Value), null);
                }

                if (propertyInfo.PropertyType == typeof(Int16))
                {
                    propertyInfo.SetValue(valObj, XmlConvert.ToInt16(eValue.Value), null);
                }

                if (propertyInfo.PropertyType == typeof(int))
                {
                    propertyInfo.SetValue(valObj, XmlConvert.ToInt32(eValue.Value), null);
                }

                if (propertyInfo.PropertyType == typeof(UInt16))
                {
                    propertyInfo.SetValue(valObj, XmlConvert.ToUInt16(eValue.Value), null);
                }

                if (propertyInfo.PropertyType == typeof(UInt32))
                {
                    propertyInfo.SetValue(valObj, XmlConvert.ToUInt32(eValue.Value), null);
                }

                if (propertyInfo.PropertyType == typeof(bool))
                {
                    // XmlConvert accepts only "true", "false", "1" and "0" here.
                    propertyInfo.SetValue(valObj, XmlConvert.ToBoolean(eValue.Value), null);
                }

                if (propertyInfo.PropertyType == typeof(String))
                {
                    propertyInfo.SetValue(valObj, eValue.Value, null);
                }
            }
            catch (Exception e)
            {
                // Conversion or assignment errors are logged and swallowed, so the property keeps
                // its old value and the walk goes on.
                Session.NetDebug.AppendLine("Parsing " + propertyInfo.Name + " failed: " + eValue.Value + " (" + e.Message + ")");
            }
        }
    }
}
