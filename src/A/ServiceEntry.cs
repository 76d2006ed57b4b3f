/*
 * Copies identifying and value fields from a QLM source, or fewer from an SLM account, and
 * forwards Execute to the source. Execute returns null when built from an account or when the call
 * throws. A thrown exception is passed to the optional handler and to OSL.I.
 */
namespace A
{
    using System;

    public class ServiceEntry
    {
        private QLM source;
        private IHM errorHandler;
        public string Id;
        public string Name;
        public string Code;
        public string Value1;
        public string Value2;
        public string Value3;
        public string Value4;
        public string Value5;

        internal ServiceEntry(QLM source, IHM errorHandler)
        {
            this.errorHandler = errorHandler;
            this.source = source;
            this.Id = source.CB();
            this.Code = source.DB();
            this.Name = source.IB();
            this.Value1 = source.EB();
            this.Value2 = source.GB();
            this.Value3 = source.JB();
            // If LB throws, both Value4 and Value5 stay null, while the fields read above are
            // kept.
            try
            {
                this.Value4 = source.LB();
                this.Value5 = source.MB();
            }
            catch (Exception)
            {
            }
        }

        internal ServiceEntry(SLM account)
        {
            // Id and Name both come from account.I(); Value fields stay null.
            this.Id = account.I();
            this.Code = account.AB();
            this.Name = account.I();
        }

        public NRL Execute(object argument)
        {
            try
            {
                if (this.source != null)
                {
                    return this.source.BB(argument);
                }
            }
            catch (Exception exception)
            {
                if (this.errorHandler != null)
                {
                    this.errorHandler.Z(exception);
                }
                OSL.I(StringTable.Get(0xa7d), exception);
            }
            return null;
        }
    }
}
