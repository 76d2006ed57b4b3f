using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

//
// 有关程序集的一般信息由以下属性集
// 控制。更改这些属性值可修改
// 与程序集相关联的信息。
//
[assembly: AssemblyDescription("MinoVo.dll - Application Framework on Managed Components of Syromex")]
[assembly: AssemblyProduct("Application Framework on Managed Components")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("2.1.4.4")]
[assembly: InternalsVisibleTo("WsAppClient3")]
[assembly: InternalsVisibleTo("MinoVo.Tests")]
