/*
 * A singleton page that shows the InterBus error list as numbered rows, each value in four hex
 * digits.
 */
using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// The error list of the InterBus
	/// </summary>
	public class UCDriveBusDiagnosticsIbsErrorList : UCValueList
	{
		private static MyUserControl instance = null;

		private UCDriveBusDiagnosticsIbsErrorList()
			: base(HWType.DRIVEBUS, "keyDriveBusDiagnosticsErrorList", new string[] { "keyColumnNumber", "keyColumnError" }, false)
		{
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCDriveBusDiagnosticsIbsErrorList();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		protected override string[][] ReadRows()
		{
			// Eight number captions pair with the error words in order; the X4 format prints a
			// word of 10 as 000A.
			return WordRows(NumberCaptions(8), Ibs.GetErrorList(m_nDseBaseAdr), "X4");
		}
	}
}
