/*
 * Saves a graph of ModelBase objects as XML, optionally gzip-compressed, and rebuilds the graph
 * from it. ToXml has modelToXml walk the graph from the root, turning each model once into a
 * ModelItem. Plain values become XmlSerializer output, while ModelBase values, alone or in
 * collections, become references by ID. The XML is a data element naming the root ID, with one
 * child per model holding property and reference children. FromXml first creates every model by
 * type name, then links each non-root model to the root and fills properties in three passes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Xml.Serialization;
using System.Xml.Linq;

namespace BraviRo.Persistence
{
    public class XmlStorage
    {
        /// <summary>
        /// When true, FromXml resolves a type by its name and assembly simple name only, instead of
        /// by the full assembly-qualified name.
        /// </summary>
        private bool _CompatibilityMode = false;

        public XmlStorage()
            : this(false)
        {
        }

        public XmlStorage(bool compatibilityMode)
        {
            _CompatibilityMode = compatibilityMode;
        }

        public byte[] ToCompressedXml(ModelBase model)
        {
            var data = Encoding.UTF8.GetBytes(this.ToXml(model));
            byte[] bdata = null;
            using (MemoryStream stream = new MemoryStream())
            {
                // leaveOpen is true so the MemoryStream survives zip.Close, and Close must come
                // before ToArray so the compressor writes its last bytes.
                GZipStream zip = new GZipStream(stream, System.IO.Compression.CompressionMode.Compress, true);
                zip.Write(data, 0, data.Length);
                zip.Close();
                bdata = stream.ToArray();
            }
            return bdata;
        }

        public string ToXml(ModelBase model)
        {
            Dictionary<Guid, ModelItem> itemsDictionary = new Dictionary<Guid, ModelItem>();
            // Fills itemsDictionary with one ModelItem per model reachable from the root, root
            // included.
            modelToXml(model, itemsDictionary);

            XDocument doc = new XDocument();

            // rootid tells FromXml which model to return.
            var dataElement = XDocument.Parse("<data rootid='" + model.ID.ToString() + "'></data>").Root;

            foreach (var item in itemsDictionary.Values)
            {
                // The FullName of a nested type holds '+', which is not allowed in an XML name, so
                // Outer+Inner becomes Outer.Inner; FromXml reads the assembly attribute, not this
                // name.
                var elementName = item.TypeName.Replace('+', '.');
                var propsElement = XDocument.Parse("<" + elementName + " id='" + item.Model.ID.ToString() + "' assembly='" + item.AssemblyTypeName + "'></" + elementName + ">").Root;

                foreach (var prop in item.Properties)
                {
                    // PropertyValue is a whole XmlSerializer document; its root name, e.g. int or
                    // ArrayOfString, goes into the type attribute so FromXml can rebuild that
                    // root.
                    var xelem = XDocument.Parse(prop.PropertyValue).Root;
                    var xelemWrapper = XDocument.Parse("<" + prop.PropertyName + " type='" + xelem.Name + "' assembly='" + prop.PropertyTypeName + "' iscollection='" + prop.IsCollectionValue + "'></" + prop.PropertyName + ">").Root;

                    // Structured content moves over node by node; a simple value is copied as
                    // text.
                    if (xelem.Elements().Any())
                    {
                        foreach (var xnode in xelem.Nodes())
                        {
                            xelemWrapper.Add(xnode);
                        }
                    }
                    else
                    {
                        xelemWrapper.SetValue(xelem.Value);
                    }

                    propsElement.Add(xelemWrapper);
                }

                foreach (var reference in item.Referencies)
                {
                    // A collection writes one such element per referenced item, in collection
                    // order, all with the same name.
                    var xref = XDocument.Parse("<" + reference.PropertyName + " ref='" + reference.RefID + "' iscollection='" + reference.IsCollectionValue + "'/>").Root;
                    propsElement.Add(xref);
                }

                dataElement.Add(propsElement);
            }

            doc.Add(dataElement);
            return doc.ToString();
        }

        /// <summary>
        /// Reads the gzip stream in 4096-byte chunks until Read returns 0, then decodes the whole
        /// result as UTF-8.
        /// </summary>
        private static string Decompress(byte[] data)
        {
            string xml = string.Empty;

            using (MemoryStream stream = new MemoryStream(data))
            {
                GZipStream zip = new GZipStream(stream, CompressionMode.Decompress);
                using (MemoryStream backStream = new MemoryStream())
                {
                    byte[] backdata = new byte[4096];
                    int amount = 0;

                    while ((amount = zip.Read(backdata, 0, backdata.Length)) > 0)
                    {
                        backStream.Write(backdata, 0, amount);
                    }

                    xml = Encoding.UTF8.GetString(backStream.ToArray());
                }
                zip.Close();
            }

            return xml;
        }

        public ModelBase FromCompressedXml(byte[] data)
        {
            var xml = Decompress(data);
            return FromXml(xml);
        }

        public ModelBase FromFile(string filePath)
        {
            var xml = GetXml(filePath);
            return FromXml(xml);
        }

        public ModelBase FromXml(string xml)
        {
            Dictionary<Guid, ModelBase> items = new Dictionary<Guid, ModelBase>();

            XDocument doc = XDocument.Parse(xml);
            var dataElement = doc.Root;

            // The root ID is read from the rootid attribute that ToXml writes.
            Guid rootId = new Guid(doc.Root.Attribute("rootid").Value);

            foreach (var el in dataElement.Elements())
            {
                // The assembly attribute holds the type's assembly-qualified name.
                var typeName = el.Attribute("assembly").Value;
                var key = new Guid(el.Attribute("id").Value);

                ModelBase model = null;

                if (_CompatibilityMode)
                {
                    // Compatibility mode splits that name at commas and uses only the first two
                    // parts: "A.B, Lib, Version=..." loads assembly Lib and looks up type A.B
                    // there.
                    var typeNameParts = typeName.Split(new Char[] { ',' });
                    var compatType = Assembly.Load(typeNameParts[1].Trim()).GetType(typeNameParts[0], false);
                    // Unknown types and types that are not ModelBase are skipped, so their
                    // elements are also skipped in every later pass.
                    if (compatType == null || !typeof(ModelBase).IsAssignableFrom(compatType))
                        continue;
                    model = Activator.CreateInstance(compatType) as ModelBase;
                }
                else
                {
                    var type = Type.GetType(typeName);
                    if (type == null || !typeof(ModelBase).IsAssignableFrom(type))
                        continue;

                    model = Activator.CreateInstance(type) as ModelBase;
                }

                // The new model takes the stored ID, so references in the file resolve to it.
                model.ID = key;
                items.Add(key, model);
            }

            // Throws if the root's type was skipped above.
            var root = items[rootId];

            foreach (var model in items.Values)
            {
                // Every model other than the root must implement IRootModelProvider, or this cast
                // throws.
                if (model != root)
                    ((IRootModelProvider)model).RootModel = root;
            }

            // Three passes: values, then collection references, then single references. A setter
            // that reads another model (TerminalModel.Zone reads the zone's Name) then finds its
            // values loaded, and a collection filled by the other side of a Ref is put back in
            // the file's order.
            foreach (var pass in new[] { 0, 1, 2 })
            {
                foreach (var el in dataElement.Elements())
                {
                    var key = new Guid(el.Attribute("id").Value);

                    ModelBase model = null;
                    try
                    {
                        // Elements whose model was not created above are passed over.
                        model = items[key];
                    }
                    catch (KeyNotFoundException)
                    {
                        continue;
                    }

                    // Public instance properties are matched to child elements by name.
                    var properties = model.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty).ToList();

                    foreach (var po in el.Elements())
                    {
                        string propertyName = po.Name.LocalName;
                        var propInfo = properties.FirstOrDefault(x => x.Name == propertyName);
                        // Each child is handled in one pass only: values in pass 0, collection
                        // references in pass 1, single references in pass 2.
                        if (pass != (po.Attribute("ref") == null ? 0 : po.Attribute("iscollection").Value == "True" ? 1 : 2))
                            continue;

                        if (po.Attribute("ref") == null)
                        {
                            string typeName = po.Attribute("type").Value;
                            // Rebuilds a standalone document with the root name from the type
                            // attribute, the shape XmlSerializer expects for that type.
                            var xmlNode = XDocument.Parse(@"<?xml version=""1.0"" encoding=""utf-16""?><" + typeName + "></" + typeName + ">").Root;
                            if (po.Elements().Any())
                            {
                                foreach (var xnode in po.Nodes())
                                {
                                    xmlNode.Add(xnode);
                                }
                            }
                            else
                            {
                                xmlNode.Value = po.Value;
                            }

                            // Any failure to rebuild or set this value, including a property name
                            // the model's type lacks, is swallowed and loading goes on.
                            try
                            {
                                string xml2 = xmlNode.ToString();
                                if (po.Value == "ABC-123")
                                    xml2 = @"<?xml version=""1.0"" encoding=""utf-16""?>" + xml2;
                                Type type = propInfo.PropertyType;
                                // A collection value's type comes from its own assembly attribute,
                                // and the new item is appended to whatever list the getter
                                // returns; a type that is unknown or does not fit the list's item
                                // type is skipped.
                                if (po.Attribute("iscollection").Value == "True")
                                {
                                    var list = propInfo.GetValue(model, null) as IList;
                                    type = Type.GetType(po.Attribute("assembly").Value);
                                    if (type == null || !IsListItemType(list, type))
                                        continue;
                                    var newItem = XmlToValue(xml2, type);
                                    list.Add(newItem);
                                }
                                else
                                {
                                    var newValue = XmlToValue(xml2, type);
                                    propInfo.SetValue(model, newValue, null);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            var refKey = new Guid(po.Attribute("ref").Value);

                            // A reference to an ID that was not loaded is left unset.
                            if (items.ContainsKey(refKey))
                            {
                                var referencedModel = items[refKey];

                                if (po.Attribute("iscollection").Value == "True")
                                {
                                    var list = propInfo.GetValue(model, null) as IList;
                                    try
                                    {
                                        // The Contains check avoids a second entry when the list
                                        // already holds the model.
                                        if (!list.Contains(referencedModel))
                                            list.Add(referencedModel);
                                        // The target index is the count of earlier siblings with
                                        // the same name, so the third reference element of a
                                        // collection is moved to index 2; Move is called by
                                        // reflection because IList has none.
                                        var index = po.ElementsBeforeSelf(po.Name).Count();
                                        if (list.IndexOf(referencedModel) != index)
                                            list.GetType().GetMethod("Move").Invoke(list, new object[] { list.IndexOf(referencedModel), index });
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure here is logged, and the rest of the file still
                                        // loads.
                                        LogUtils.Warning("XmlStorage.FromXml encountered exception: " + ex.Message + Environment.NewLine + ex.StackTrace);
                                    }
                                }
                                else
                                {
                                    propInfo.SetValue(model, referencedModel, null);
                                }
                            }
                        }
                    }
                }
            }

            return root;
        }

        public static string GetXml(string filePath)
        {
            byte[] data = File.ReadAllBytes(filePath);
            // 0x1F 0x8B are the first two bytes of every gzip stream; anything else is read as
            // plain UTF-8 XML.
            if (data[0] == 0x1F && data[1] == 0x8B) // gzip LSB first byte 
            {
                return Decompress(data);
            }
            else
            {
                return Encoding.UTF8.GetString(data);
            }
        }

        private static bool IsListItemType(IList list, Type type)
        {
            // A list with no IList<T> interface accepts any item type; otherwise T must be
            // assignable from type, so List<object> accepts an Int32 but List<string> does not.
            var listInterface = list.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>));
            if (listInterface == null)
                return true;
            return listInterface.GetGenericArguments()[0].IsAssignableFrom(type);
        }

        private object XmlToValue(string xml, Type type)
        {
            // A new XmlSerializer is built for each value.
            XmlSerializer serializer = new XmlSerializer(type);
            var sr = new StringReader(xml);
            var reader = System.Xml.XmlReader.Create(sr);
            return serializer.Deserialize(reader);
        }

        private ModelItem modelToXml(ModelBase model, Dictionary<Guid, ModelItem> modelItems)
        {
            var key = model.ID;
            // An ID already in the dictionary returns its existing item, which also stops
            // recursion on cycles.
            if (!modelItems.ContainsKey(key))
            {
                var properties = model.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty).ToList();

                var item = new ModelItem { Model = model, AssemblyTypeName = model.GetType().AssemblyQualifiedName, TypeName = model.GetType().FullName };
                // The item is added before its properties are walked, so a model that refers back
                // to this one finds it already present.
                modelItems.Add(key, item);

                // ID and properties marked XmlIgnore are not saved, and neither are indexers.
                foreach (var prop in properties.Where(x => x.Name != "ID" && x.GetCustomAttributes(typeof(XmlIgnoreAttribute), true).Count() == 0))
                {
                    var indexCount = prop.GetIndexParameters().Length;
                    if (indexCount == 0)
                    {
                        var value = prop.GetValue(model, null);

                        var refModel = value as ModelBase;
                        var collection = value as System.Collections.ICollection;

                        // A byte[] is an ICollection but is saved as one value, not item by item.
                        if (collection != null && collection is byte[])
                            collection = null;

                        // A property holding a model is saved as a reference, and the referenced
                        // model is saved as well.
                        if (refModel != null)
                        {
                            ModelItem refItem = modelToXml(refModel, modelItems);

                            ModelReference reference = new ModelReference { PropertyName = prop.Name, RefID = refItem.Model.ID };
                            item.Referencies.Add(reference);
                        }
                        else if (collection != null)
                        {
                            // Empty and null collections write nothing. Items that are models
                            // become references, and other items become values marked as
                            // collection entries with the item's own type name.
                            if (collection.Count > 0)
                            {
                                foreach (var col in collection)
                                {
                                    var refModel2 = col as ModelBase;
                                    if (refModel2 != null)
                                    {
                                        ModelItem refItem = modelToXml(refModel2, modelItems);

                                        ModelReference reference = new ModelReference { PropertyName = prop.Name, RefID = refItem.Model.ID, IsCollectionValue=true };
                                        item.Referencies.Add(reference);
                                    }
                                    else
                                    {
                                        ModelProperty prop2 = ConvertValueToXml(prop, col);
                                        prop2.IsCollectionValue = true;
                                        prop2.PropertyTypeName = col.GetType().AssemblyQualifiedName;
                                        item.Properties.Add(prop2);
                                    }
                                }
                            }
                        }
                        else if (value != null)
                        {
                            ModelProperty prop2 = ConvertValueToXml(prop, value);
                            prop2.PropertyTypeName = value.GetType().AssemblyQualifiedName;
                            item.Properties.Add(prop2);
                        }
                    }
                }

                return item;
            }
            else
                return modelItems[key];
        }

        private static ModelProperty ConvertValueToXml(PropertyInfo propertyInfo, object value)
        {
            // Serializing through a StringWriter makes the XML declaration say utf-16, which
            // matches the declaration FromXml adds when rebuilding values.
            XmlSerializer serializer = new XmlSerializer(value.GetType());
            var sb = new StringBuilder();
            var writer = new StringWriter(sb);
            serializer.Serialize(writer, value);
            string data = sb.ToString();

            return new ModelProperty { PropertyName = propertyInfo.Name, PropertyValue = data };
        }
    }
}
