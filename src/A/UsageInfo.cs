/*
 * Copies usage data from an LGM source once in the constructor and exposes it through read-only
 * properties. The key field and the private Code property have no public accessor.
 */
namespace A
{
    using System;

    public class UsageInfo
    {
        private string key;
        private string name;
        private string code;
        private string version;
        private AFM kind;
        private DateTime time;
        private int value1;
        private int value2;
        private int value3;
        private int value4;

        internal UsageInfo(LGM source)
        {
            // Key, name, code and version are read from the object that source.I() returns, and
            // source.I() is called once per field.
            this.key = source.I().OB();
            this.name = source.I().I;
            this.code = source.I().Z;
            this.version = source.I().AB;
            this.kind = source.AB();
            this.time = source.BB();
            this.value1 = source.CB();
            this.value2 = source.DB();
            this.value3 = source.EB();
            this.value4 = source.FB();
        }

        public string Name =>
            this.name;

        private string Code =>
            this.code;

        public string Version =>
            this.version;

        public AFM Kind =>
            this.kind;

        public DateTime Time =>
            this.time;

        public int Value1 =>
            this.value1;

        public int Value2 =>
            this.value2;

        public int Value3 =>
            this.value3;

        public int Value4 =>
            this.value4;
    }
}
