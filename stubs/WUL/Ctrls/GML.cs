// Stand-in for WUL.Ctrls.GML: tells every open GHostForm and its GUserControls that the language changed.
using System.Collections.Generic;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public static class GML
    {
        /// <summary>
        /// Calls OnLanguageChanged on every open GHostForm, then on each GUserControl in it, on the
        /// form's UI thread.
        /// </summary>
        public static void LoadFormsLangRes()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                forms.Add(form);
            }
            foreach (Form form in forms)
            {
                GHostForm host = form as GHostForm;
                if (host == null || host.IsDisposed || host.Disposing)
                {
                    continue;
                }
                if (host.InvokeRequired)
                {
                    host.Invoke(new MethodInvoker(delegate { Notify(host); }));
                }
                else
                {
                    Notify(host);
                }
            }
        }

        private static void Notify(GHostForm host)
        {
            host.RaiseLanguageChanged();
            foreach (GUserControl control in GHostForm.FindUserControls(host))
            {
                control.RaiseLanguageChanged();
            }
        }
    }
}
