/*
 * Static string checks for form input, each returning a bool: email shapes, required text boxes,
 * dotted IPv4 addresses and server ports.
 */
using System.Text.RegularExpressions;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
	internal sealed class Validator
	{
		/// <summary>
		/// 验证是否合法的email.
		/// </summary>
		public static bool IsEmail(string source)
		{
			return Regex.IsMatch(source, @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$", RegexOptions.Compiled);
		}

    public static bool IsEmailLogin(string source)
    {
        return Regex.IsMatch(source, @".+@\w+([-.]\w+)*\.\w+([-.]\w+)*", RegexOptions.Compiled);
    }
		
		public static bool ControlTextRequired(GTextBox textbox, int length = 1)
		{
			// True when the text has at least length characters; with the default of 1 this means
			// non-empty. On failure the box takes focus.
			bool result = !string.IsNullOrEmpty(textbox.Text) && !(textbox.Text.Length < length);
			if (!result)
			{
                textbox.Focus();
			}
			return result;
		}

    /// <summary>
    /// Validator IP地址是否正确
    /// </summary>
    /// <param name="strIn"></param>
    /// <returns></returns>
    public static bool IsValidIp(string strIn)
    {
        // Each octet must be 0 to 255. One- or two-digit forms such as 01 pass, and 256 fails.
        return Regex.IsMatch(strIn, @"^(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])$");
    }
	
    /// <summary>
    /// Validator Port 是否正确
    /// </summary>
    /// <param name="strIn"></param>
    /// <returns></returns>
    public static bool IsValidServerPort(string strIn)
    {
        // The pattern allows 1 to 99999 with no leading zero, so int.Parse cannot overflow; the
        // range check then rejects values such as 70000.
        if (Regex.IsMatch(strIn, @"^[1-9]\d{0,4}$"))
        {
            int port = int.Parse(strIn);
            if (port > 0 && port <= 65535)
            {
                return true;
            }
        }
        return false;
    }	}
}
