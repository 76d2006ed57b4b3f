using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Remoting;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Examples
{
    /// <summary>
    /// Example product app: connects to the running WAF helper process of an appId (WAF.Start),
    /// calls it as a product app with a window would (FormHelper.ShowDialog) and prints each WAF
    /// event it receives meanwhile.
    ///   ProductApp.exe appId IsAlive
    ///   ProductApp.exe appId MethodOfWAFServices [arguments...]   (hwnd is passed as zero)
    /// e.g. ProductApp.exe com.syromex.demo ShowFeedBackForm com.syromex.demo
    /// </summary>
    internal static class ProductApp
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ProductApp.exe appId IsAlive | ProductApp.exe appId Method [arguments...]");
                return 1;
            }
            IWAFServices services = WAF.Start(args[0]);
            if (args[1] == "IsAlive")
            {
                Console.WriteLine(((IComObjectAlive)services).IsAlive());
                return 0;
            }
            WAF.MemberStatusChanged += delegate(object sender, AsyncTaskCompletedEventArgs e) { Console.WriteLine("MemberStatusChanged " + e.Status); PrintMember(); };
            WAF.MemberInfoChanged += delegate { Console.WriteLine("MemberInfoChanged"); PrintMember(); };
            WAF.MemberLicenseChanged += delegate { Console.WriteLine("MemberLicenseChanged"); PrintMember(); };
            WAF.LoadLicenseCompleted += delegate(object sender, AsyncTaskCompletedEventArgs e) { Console.WriteLine("LoadLicenseCompleted " + e.Status); };
            WAF.Updating += delegate { Console.WriteLine("Updating"); };
            WAF.Execute += delegate { Console.WriteLine("Execute"); };
            // The example shows the feature itself: the helper's purchase dialog is cancelled.
            WAF.FeatureShowing += delegate(object sender, FeatureShowingEventArgs e) { Console.WriteLine("FeatureShowing " + e.FunctionId); e.Cancel = true; };

            string[] values = args.Skip(2).ToArray();
            MethodInfo method = typeof(IWAFServices).GetMethods().FirstOrDefault(m => m.Name == args[1]
                && m.GetParameters().Count(p => p.ParameterType != typeof(IntPtr)) == values.Length);
            if (method == null)
            {
                Console.Error.WriteLine("no method " + args[1] + " with " + values.Length + " arguments");
                return 1;
            }
            object result = FormHelper.ShowDialog<object>(delegate(IntPtr hwnd, object state)
            {
                int next = 0;
                object[] call = method.GetParameters().Select(p => p.ParameterType == typeof(IntPtr) ? (object)hwnd
                    : p.ParameterType == typeof(object) ? values[next++]
                    : TypeDescriptor.GetConverter(p.ParameterType).ConvertFromInvariantString(values[next++])).ToArray();
                object value;
                try
                {
                    value = method.Invoke(services, call);
                }
                catch (TargetInvocationException e)
                {
                    // The helper refused the call, or has gone while it was waiting: then it no
                    // longer answers, though WAF's watch may not have seen that yet.
                    try
                    {
                        ((IComObjectAlive)services).IsAlive();
                    }
                    catch (Exception)
                    {
                        return "the helper has exited";
                    }
                    return e.InnerException.Message;
                }
                IAsyncTask task = value as IAsyncTask;
                if (task != null)
                {
                    task.WaitDone();
                    return task.CompletedStatus + " " + task.Result + " " + task.ErrorText;
                }
                return value;
            }, IntPtr.Zero);
            Console.WriteLine(WAF.IsExited ? "the helper has exited" : result);
            return 0;
        }

        /// <summary>
        /// The signed-in member's info and licences of the product.
        /// </summary>
        private static void PrintMember()
        {
            WAFMemberInfo member = WAF.MemberInfo;
            if (member != null)
            {
                Console.WriteLine("  member " + member.ID + " " + member.Email + " " + member.NickName + " " + member.FirstName + " " + member.LastName);
                foreach (WAFLicenseInfo license in WAF.LicenseInfos)
                {
                    Console.WriteLine("  licence " + license.Name + " " + license.LicenseType + " " + license.ExpireDate + " " + license.RemainingNumber);
                }
            }
        }
    }
}
