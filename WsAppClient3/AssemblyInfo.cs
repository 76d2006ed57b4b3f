[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MinoVo.Tests")]
