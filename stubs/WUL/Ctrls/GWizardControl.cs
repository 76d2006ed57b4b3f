// Stand-in for WUL.Ctrls.GWizardControl: a page control whose pages are GWizardPages.
namespace WUL.Ctrls
{
    public class GWizardControl : GPageControl
    {
    }
}
