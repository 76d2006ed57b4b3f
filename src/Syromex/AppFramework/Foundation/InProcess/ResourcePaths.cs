/*
 * Builds the folder and executable paths for one module once, at construction, and exposes them
 * through read-only properties. All paths are rooted at Config.RootFolder/<executing assembly
 * version>/<appid>. LaunchExePath is the only property that does work when read: it creates its
 * folder if missing and logs any failure instead of throwing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Configuration;

namespace Syromex.AppFramework.Foundation.InProcess
{
	/// <summary>
	/// 获取资源路径.
	/// </summary>
	internal class ResourcePaths
	{
		string installPath;
		string languagesPath;
		string skinPath;
		string resourcesPath;
		string appClientPath;
		string launchExePath;

        string forcedUpdateExePath;
		/// <summary>
		/// 读取路径
		/// </summary>
		/// <param name="appid">用于定位Module的安装位置</param>
		public ResourcePaths( string appid )
		{
			string assemblyVer = Assembly.GetExecutingAssembly().GetName().Version.ToString();

			// 正常启动进程加载
			installPath = Path.Combine( Config.RootFolder, Path.Combine( assemblyVer, appid ) );

			languagesPath = Path.Combine( installPath, "Languages" );
			skinPath = Path.Combine( installPath, "Skin" );
			resourcesPath = Path.Combine( installPath, "Resources" );
			launchExePath = Path.Combine( installPath, "LaunchExe" );

			// The executable paths are only combined here; nothing checks that the files exist.
			appClientPath = Path.Combine( installPath, "WsAppClient3.exe" );
            forcedUpdateExePath = Path.Combine(installPath, "WsAppForcedUpdate.exe");
		}
        

        public void Init( string appid )
		{
		}

        
		public string InstallPath
		{
			get
			{
				return installPath;
			}
		}

		public string LanguagesPath
		{
			get
			{
				return languagesPath;
			}
		}

		public string SkinPath
		{
			get
			{
				return skinPath;
			}
		}

		public string ResourcesPath
		{
			get
			{
				return resourcesPath;
			}
		}

		public string AppClientPath
		{
			get
			{
				return appClientPath;
			}
		}

        /// <summary>
        /// "强制更新"exe 包含更新下载界面
        /// </summary>
		public string ForcedUpdateExePath
		{
			get
			{
                return forcedUpdateExePath;
			}
		}
        
		/// <summary>
		/// 获取启动程序的默认目录(如果当前目录不可写时)
		/// </summary>
		public string LaunchExePath
		{
			get
			{
				// Creates the folder lazily on each read if it is missing. If creation fails, the
				// path is still returned although the folder may not exist, so callers must cope
				// with a missing directory.
				if( !string.IsNullOrEmpty( launchExePath ) && !Directory.Exists( launchExePath ) )
				{
					try
					{
						Directory.CreateDirectory( launchExePath );
					}
					catch( Exception ex )
					{
						Trace.WriteLine( "LaunchExePath Error", ex.ToString() );
					}
				}

				return launchExePath;
			}
		}

	}
}
