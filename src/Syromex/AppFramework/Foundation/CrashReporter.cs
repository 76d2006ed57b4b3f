/*
 * Declares a crash reporter. Its two static handlers match the signatures of
 * AppDomain.UnhandledException and Application.ThreadException, and static Init and
 * CaptureException take an app id and an exception. Each instance has write-only error properties,
 * methods to attach additional or resource files, and methods to build a record or a report.
 */
using System;
using System.Security;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Syromex.AppFramework.Foundation
{
	public class CrashReporter
	{
        /// <summary>
        /// The callback receives the exception together with the reporter handling it.
        /// </summary>
        public delegate void ExceptionCallback(Exception exception, CrashReporter reporter);
        
        /// <summary>
        /// The error properties have setters only, so no getter can read them back.
        /// </summary>
        public string ErrorAction
        {
            set 
            {

            }
        }

        public string ErrorCode
        {
            set 
            {

            }
        }

        public string ErrorSrcfile
        {
            set 
            {
            
            }
        }

        public string ErrorSrcline 
        {
            set {
            
            }		
        }
        
        /// <summary>
        /// SecurityCritical marks these handlers as critical code under the .NET security
        /// transparency model.
        /// </summary>
        [SecurityCritical]
        public static void AppDomainUnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs args)
        {
        }

        [SecurityCritical]
        public static void ApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs args)
        {
        }

        public CrashReporter()
        {
        }
        
        public static void CaptureException(Exception e)
        {
        }

        public int AddAdditionalFile(string filename)
        {
            return 0;
        }

        public int AddResourceFile(string filename)
        {
            return 0;
        }

        public void createRecord()
        {
        }
        
        public void createReport(Exception e)
        {

        }

        public static void Init(string appid)
        {
        }
    }
}
