/*
 * Assembly-level attribute that takes a string, an integer and a flag in its constructor and
 * exposes each value through a read-only property.
 */
using System;
namespace A
{
    [AttributeUsage(AttributeTargets.Assembly), global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class AppSettingAttribute : Attribute
    {
        private string text;
        private bool flag;
        private int number;
        /// <summary>
        /// The arguments come in the order text, number, flag, which differs from the field order;
        /// the values are set only here.
        /// </summary>
        public AppSettingAttribute(string text, int number, bool flag)
        {
            this.text = text;
            this.number = number;
            this.flag = flag;
        }
        public string Text
        {
            get
            {
                return this.text;
            }
        }
        public bool Flag
        {
            get
            {
                return this.flag;
            }
        }
        public int Number
        {
            get
            {
                return this.number;
            }
        }
    }
}
