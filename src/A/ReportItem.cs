/*
 * Wraps an XmlReport with a creation time from AUL.Z and a flag stored as 1 or 0 from
 * WAFGateway.EB, both taken once at construction.
 */
namespace A
{
    using System;

    public class ReportItem
    {
        public DateTime CreatedAt;
        public int Flag;
        public XmlReport Report;

        public ReportItem(XmlReport xml)
        {
            this.CreatedAt = AUL.Z();
            this.Report = xml;
            this.Flag = WAFGateway.EB ? 1 : 0;
        }

        /// <summary>
        /// GetXml and Complete dereference Report directly, so they require a non-null report,
        /// unlike Title.
        /// </summary>
        public string GetXml() =>
            this.Report.GetXml();

        public void Complete()
        {
            this.Report.Complete();
        }

        public string Title
        {
            get
            {
                if (this.Report != null)
                {
                    return this.Report.Title;
                }
                return string.Empty;
            }
        }
    }
}
