using System;

namespace A
{
	[Flags]
	internal enum CLM : uint
	{
		I = 0u,
		Z = 1u,
		AB = 2u,
		BB = 4u,
		CB = 8u
	}
}
