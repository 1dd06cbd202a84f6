namespace BelneVel.DseRdw
{
	/// <summary>
	/// The hardware a page belongs to; MyUserControl.GetHwString names it in the page title
	/// </summary>
	public enum HWType
	{
		NONE,
		DRIVEBUS,
		DSE,
		KPS,
		MFC,
		POWERMODULE,
		RDW
	}
}
