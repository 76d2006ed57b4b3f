using System;

namespace A
{
	/// <summary>
	/// Bit flags. SB is 21 (1|4|16 = I|AB|CB) and TB is 23 (SB|Z), so both are combinations rather
	/// than separate bits.
	/// </summary>
	[Flags]
	internal enum BLM : uint
	{
		I = 1u,
		Z = 2u,
		AB = 4u,
		BB = 8u,
		CB = 16u,
		DB = 32u,
		EB = 64u,
		FB = 128u,
		GB = 256u,
		HB = 512u,
		IB = 1024u,
		JB = 2048u,
		KB = 4096u,
		LB = 8192u,
		MB = 16384u,
		NB = 32768u,
		OB = 65536u,
		PB = 131072u,
		QB = 262144u,
		RB = 524288u,
		SB = 21u,
		TB = 23u
	}
}
