/*
 * Keeps each report in two forms at once: an XmlDocument with a declaration and root element, and
 * a YFM record. Each Add writes the same name and value to both. Configure, Title and Complete use
 * only the record, while GetXml returns the document markup. Sections should come from
 * CreateSection so they share this document, then be attached with AddSection.
 */
namespace A
{
    using System.Xml;

    public class XmlReport
    {
        private XmlElement root;
        private YFM record;
        private XmlDocument document = new XmlDocument();

        /// <summary>
        /// Failures while building the declaration or root are swallowed and leave root null, so
        /// later values reach only the record.
        /// </summary>
        public XmlReport(string strRootNode)
        {
            try
            {
                XmlDeclaration newChild = this.document.CreateXmlDeclaration(StringTable.Get(0x49), StringTable.Get(0x50), NNM.I);
                this.document.AppendChild(newChild);
                this.root = this.document.CreateElement(strRootNode);
                this.document.AppendChild(this.root);
            }
            catch
            {
            }
            this.record = new YFM(strRootNode);
        }

        public string Title
        {
            get
            {
                if (this.record == null)
                {
                    return string.Empty;
                }
                return this.record.Z();
            }
        }

        public void Configure(string strNode, int compress, string strAppKey)
        {
            this.record.I(strNode);
            this.record.I(compress);
            this.record.Z(strAppKey);
        }

        public XmlSection CreateSection()
        {
            return new XmlSection(this.document, StringTable.Get(0xaa8));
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
        /// A null or empty name is ignored by both targets. Values become text through ToString, so
        /// a double follows the current culture: 1.5 may become "1,5". A null string value throws
        /// inside the try, so no element is added, but the record still receives it.
        /// </summary>
        private void AddValue(string strNode, object objValue)
        {
            if (string.IsNullOrEmpty(strNode))
            {
                return;
            }
            try
            {
                if (this.root != null)
                {
                    XmlElement newChild = this.document.CreateElement(strNode);
                    newChild.InnerText = objValue.ToString();
                    this.root.AppendChild(newChild);
                }
            }
            catch
            {
            }
            if (this.record != null)
            {
                this.record.I(strNode, objValue);
            }
        }

        /// <summary>
        /// The section's element must belong to this document. An element from another XmlDocument,
        /// or a null element, makes AppendChild throw, and nothing here catches it.
        /// </summary>
        public void AddSection(XmlSection section)
        {
            if (this.root != null)
            {
                this.root.AppendChild(section.Element);
            }
            if (this.record != null)
            {
                this.record.I(section.Record);
            }
        }

        /// <summary>
        /// InnerXml includes the XML declaration added in the constructor.
        /// </summary>
        public string GetXml()
        {
            if (this.document == null)
            {
                return string.Empty;
            }
            return this.document.InnerXml;
        }

        public void Complete()
        {
            if (this.record != null)
            {
                this.record.jk();
            }
        }
    }
}
