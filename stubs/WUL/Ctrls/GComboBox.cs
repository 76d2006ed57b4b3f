// Stand-in for WUL.Ctrls.GComboBox: a plain ComboBox.
using System;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GComboBox : ComboBox
    {
        /// <summary>
        /// A choice from the list changes Text, so TextChanged follows as in WinForms; Mono's
        /// ComboBox raises only SelectedIndexChanged.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (this.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                OnTextChanged(EventArgs.Empty);
            }
        }
    }
}
