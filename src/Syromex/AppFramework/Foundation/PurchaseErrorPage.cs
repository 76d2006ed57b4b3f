/*
 * An error page of the purchase form: SetError shows a message, and Retry asks the hosting
 * PurchaseForm to reload its purchase page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem(false)]
    public partial class PurchaseErrorPage : GUserControl
    {
       
        public PurchaseErrorPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// errCode is ignored; a null or empty message keeps the current text, which starts as
        /// "Error".
        /// </summary>
        internal void SetError(int errCode, string msg)
        {
            //提示文字
            if (!string.IsNullOrEmpty(msg))
            {
                linkErrorText.Text = msg;
            }            
        }


        private void btnRetry_Click(object sender, EventArgs e)
        {
            ((PurchaseForm)FindForm()).ReLoadPurchasePage();
        }
       
    }
}
