namespace A
{
	/// <summary>
	/// Flag values listed out of numeric order, where 0 means none. Each value is a distinct bit.
	/// </summary>
	internal enum HLM
	{
		I = 0,
		Z = 1,
		AB = 0x20,
		BB = 0x40,
		CB = 0x80,
		DB = 0x100,
		EB = 0x800,
		FB = 2,
		GB = 4,
		HB = 8,
		IB = 0x10,
		JB = 0x200,
		KB = 0x400,
		LB = 0x2000,
		MB = 0x1000
	}
}
