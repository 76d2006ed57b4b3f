/*
 * Declares an XML-backed data object: a public XmlDocument and root XmlElement, a constructor
 * taking the document and a node name, and Append overloads pairing a node name with a string,
 * int, double, float, bool or long value.
 */
using System.Xml;

namespace Syromex.AppFramework.Collect
{
    public class WSDataObject
    {
        public XmlDocument doc;
        public XmlElement nodeRoot;

        public WSDataObject(XmlDocument doc, string nodeName)
        {
        }

        public void Append(string nodeName, string nodeValue)
        {
        }

        public void Append(string nodeName, int nodeValue)
        {
        }

        public void Append(string nodeName, double nodeValue)
        {
        }

        public void Append(string nodeName, float nodeValue)
        {
        }

        public void Append(string nodeName, bool nodeValue)
        {
        }

        public void Append(string nodeName, long nodeValue)
        {
        }
    }
}
