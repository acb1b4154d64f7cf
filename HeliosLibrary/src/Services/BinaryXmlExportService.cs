using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace HeliosLibrary.Services
{
    /// <summary>
    /// Turns an XElement tree into a tag-prefixed binary stream. Element start is 0x00, end 0x01,
    /// attribute 0x02 and text contents 0x03.
    /// </summary>
    public static class BinaryXmlExportService
    {
        public const string BinaryContentsConversionFlag = "{BINARY_CONTENTS}";

        // Header derived from simple configuration file encoded in binary
        // There is no evidence that DDA file need the 64-Byte header, but encoding is right and I think it may help.
        private static readonly byte[] DdaHeaderFirst16Bytes = new byte[] { 73, 80, 72, 69, 76, 73, 79, 83, 1, 0, 0, 0, 0, 0, 0, 0 };

        #region [I. Metodi da XML a DDA]

        /// <summary>
        /// Header layout: bytes 0 to 15 are fixed, 16 to 19 hold the data length, 20 to 23 the
        /// checksum, 24 to 27 the Unix time in seconds, 28 to 31 hold 1,2,3,4, and 32 to 63 stay
        /// zero. All integers are in machine byte order as written by BitConverter.
        /// </summary>
        private static byte[] AttachHeader(byte[] ddaFile)
        {
            byte[] ddaFileAttached = new byte[64 + ddaFile.Length];
            // Copy first 16 bytes
            DdaHeaderFirst16Bytes.CopyTo(ddaFileAttached, 0);
            // Copy lenght
            BitConverter.GetBytes((uint)ddaFile.Length).CopyTo(ddaFileAttached, 16);
            // Copy checksum
            BitConverter.GetBytes(CreateChecksum(ddaFile)).CopyTo(ddaFileAttached, 20);
            // Copy UTC timestamp
            BitConverter.GetBytes(Convert.ToUInt32((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds)).CopyTo(ddaFileAttached, 24);
            // Copy tail of header
            ddaFileAttached[28] = 1;
            ddaFileAttached[29] = 2;
            ddaFileAttached[30] = 3;
            ddaFileAttached[31] = 4;
            // Copy data
            ddaFile.CopyTo(ddaFileAttached, 64);
            return ddaFileAttached;
        }
        private static byte[] CreateBinaryAttribute(string attribute, string value)
        {
            byte[] attributeBuffer = Encoding.ASCII.GetBytes(attribute);
            byte[] valueBuffer = Encoding.ASCII.GetBytes(value);
            byte[] destination = new byte[attributeBuffer.Length + valueBuffer.Length + 5];
            destination[0] = 0x02;
            // The length byte counts the name plus its zero terminator, so names must be 254 bytes
            // or shorter or the cast wraps around. For example, "id" gives 02 03 'i' 'd' 00.
            destination[1] = (byte)(attributeBuffer.Length + 1);
            attributeBuffer.CopyTo(destination, 2);
            destination[2 + attributeBuffer.Length] = 0x00;
            destination[3 + attributeBuffer.Length] = (byte)(valueBuffer.Length + 1);
            valueBuffer.CopyTo(destination, 4 + attributeBuffer.Length);
            destination[destination.Length - 1] = 0x00;
            return destination;
        }
        private static byte[] CreateBinaryContentsNode(string contents)
        {
            // Text that starts with the flag is Base64 decoded and written as raw bytes; any other
            // text is written as ASCII, and non-ASCII characters become '?'.
            bool explicitBinaryData = contents.StartsWith(BinaryContentsConversionFlag);
            byte[] valueBuffer = (explicitBinaryData ? Convert.FromBase64String(contents.Substring(BinaryContentsConversionFlag.Length)) : Encoding.ASCII.GetBytes(contents));
            byte[] destination = new byte[5 + valueBuffer.Length];
            destination[0] = 0x03;
            // Unlike names, contents use a 4-byte length and have no terminator.
            BitConverter.GetBytes((uint)valueBuffer.Length).CopyTo(destination, 1);
            valueBuffer.CopyTo(destination, 5);
            return destination;
        }
        private static byte[] CreateBinaryEndTag()
        {
            return new byte[] { 0x01 };
        }
        private static byte[] CreateBinaryStartTag(string tagName)
        {
            byte[] attributeBuffer = Encoding.ASCII.GetBytes(tagName);
            byte[] destination = new byte[attributeBuffer.Length + 3];
            destination[0] = 0x00;
            destination[1] = (byte)(attributeBuffer.Length + 1);
            attributeBuffer.CopyTo(destination, 2);
            destination[destination.Length - 1] = 0x00;
            return destination;
        }
        private static UInt32 CreateChecksum(byte[] data)
        {
            UInt32 checksum = 0;
            for (int i = 0; i < data.Length; i++)
            {
                // Rotate left by 5 bits, then XOR the next byte in. An empty array gives 0.
                checksum = (checksum << 5) | (checksum >> 27);
                checksum ^= data[i];
            }
            return checksum;
        }

        /// <summary>
        /// Traduzione di un file DDA sorgente XML in un file DDA in formato binario. Simile a un StringToBytes perchè il fomato DDA
        /// è limitato quindi è possibile codificare una stringa XML in binario e produrne valore equivalenti avendo lo stesso
        /// valore convertito in binario.
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static byte[] Export(string xml)
        {
            return Export(XElement.Parse(xml));
        }

        /// <summary>
        /// Traduzione di un file DDA sorgente XML in un file DDA in formato binario. Simile a un StringToBytes perchè il fomato DDA
        /// è limitato quindi è possibile codificare una stringa XML in binario e produrne valore equivalenti avendo lo stesso
        /// valore convertito in binario.
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static byte[] Export(XElement xml)
        {
            return Export(xml, false);
        }

        /// <summary>
        /// Traduzione di un file DDA sorgente XML in un file DDA in formato binario. Simile a un StringToBytes perchè il fomato DDA
        /// è limitato quindi è possibile codificare una stringa XML in binario e produrne valore equivalenti avendo lo stesso
        /// valore convertito in binario.
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static byte[] Export(XElement xml, bool attachHeader)
        {
            byte[] bytes = new byte[0];
            using (MemoryStream ms = new MemoryStream())
            {
                // Writes a single root element; any declaration or sibling nodes of the XElement
                // are not written.
                WriteElement(xml, ms);
                // ToArray copies the whole buffer whatever the position, so resetting it here has
                // no effect on the result.
                ms.Position = 0;
                bytes = ms.ToArray();
            }
            if (attachHeader)
                return AttachHeader(bytes);
            return bytes;
        }

        /// <summary>
        /// Versione ricorsiva di scrittura su un memory stream. Non è da utilizzare su singolo elemento.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="memoryStream"></param>
        private static void WriteElement(XElement element, MemoryStream memoryStream)
        {
            byte[] startTag = CreateBinaryStartTag(element.Name.LocalName);
            memoryStream.Write(startTag, 0, startTag.Length);
            byte[] buffer;
            // Scrittura attributi
            foreach (XAttribute att in element.Attributes())
            {
                buffer = CreateBinaryAttribute(att.Name.LocalName, att.Value);
                memoryStream.Write(buffer, 0, buffer.Length);
            }
            // Scrittura Elementi interni
            foreach (XElement curElement in element.Elements())
            {
                WriteElement(curElement, memoryStream);
            }
            // Scrittura del valore del nodo
            foreach (XNode node in element.Nodes())
            {
                if (node.NodeType == System.Xml.XmlNodeType.Text || node.NodeType == System.Xml.XmlNodeType.CDATA)
                {
                    // Only the first text node is written; later text between child elements is
                    // dropped. The decoded value is written, so &amp; becomes &.
                    buffer = CreateBinaryContentsNode(((XText)node).Value);
                    memoryStream.Write(buffer, 0, buffer.Length);
                    break;
                }
            }
            // Node end
            byte[] endTag = CreateBinaryEndTag();
            memoryStream.Write(endTag, 0, endTag.Length);
        }
        #endregion
    }
}
