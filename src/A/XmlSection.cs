/*
 * Pairs a named element with a YFM record that both receive the same name-value pairs. The element
 * is only linked into a report when passed to XmlReport.AddSection.
 */
namespace A
{
    using System.Xml;

    public class XmlSection
    {
        public XmlDocument Document;
        public XmlElement Element;
        internal YFM Record;

        /// <summary>
        /// With a null document, or a name CreateElement rejects, Element stays null and values go
        /// only to the record.
        /// </summary>
        public XmlSection(XmlDocument doc, string strNode)
        {
            try
            {
                if (doc != null)
                {
                    this.Document = doc;
                    this.Element = doc.CreateElement(strNode);
                }
            }
            catch
            {
            }
            this.Record = new YFM(strNode);
        }

        public void Add(string strNode, string value)
        {
            this.AddValue(strNode, value);
        }

        public void Add(string strNode, long value)
        {
            this.AddValue(strNode, value);
        }

        public void Add(string strNode, int value)
        {
            this.AddValue(strNode, value);
        }

        public void Add(string strNode, double value)
        {
            this.AddValue(strNode, value);
        }

        public void Add(string strNode, float value)
        {
            this.AddValue(strNode, value);
        }

        public void Add(string strNode, bool value)
        {
            this.AddValue(strNode, value);
        }

        /// <summary>
        /// A null or empty name is skipped. A null value throws inside the try, so no element is
        /// added, but the record still gets the pair. Numbers are turned into text using the
        /// current culture.
        /// </summary>
        private void AddValue(string strNode, object objValue)
        {
            if (string.IsNullOrEmpty(strNode))
            {
                return;
            }
            try
            {
                if ((this.Document != null) && (this.Element != null))
                {
                    XmlElement newChild = this.Document.CreateElement(strNode);
                    newChild.InnerText = objValue.ToString();
                    this.Element.AppendChild(newChild);
                }
            }
            catch
            {
            }
            if (this.Record != null)
            {
                this.Record.I(strNode, objValue);
            }
        }
    }
}
