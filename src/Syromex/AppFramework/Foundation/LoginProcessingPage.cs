/*
 * A fixed login-in-progress page with a label and a loading image, all laid out by
 * InitializeComponent.
 */
using System.Windows.Forms;
using WUL.Ctrls;
using System.ComponentModel;

namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem(true)]
    public partial class LoginProcessingPage : GUserControl
    {
        public LoginProcessingPage()
        {
            InitializeComponent();
        }
    }
}
