/*
 * A singleton InterBus page with one row per device that Ibs.GetDevices returns for the page's
 * base address: number, module, ID code and KSD number.
 */
using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// The devices on the InterBus: number, module, ID code and KSD number
	/// </summary>
	public class UCDriveBusDiagnosticsIbs : UCValueList
	{
		/// <summary>
		/// One page per class, created by the first Instance call and reused afterwards.
		/// </summary>
		private static MyUserControl instance = null;

		private UCDriveBusDiagnosticsIbs()
			: base(HWType.DRIVEBUS, "keyDriveBusDiagnostics", new string[] { "keyIbsNumber", "keyIbsModule", "keyIbsIdCode", "keyIbsKsdNumber" }, false)
		{
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCDriveBusDiagnosticsIbs();
			// Every call initializes the page again with its address, so the last caller's address
			// is the one that is read.
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		protected override string[][] ReadRows()
		{
			Ibs.Device[] aDevices = Ibs.GetDevices(m_nDseBaseAdr);
			string[][] aastrRow = new string[aDevices.Length][];
			// D2 pads the number, so device 3 shows as 03; an empty device array gives an empty
			// list.
			for (int i = 0; i < aDevices.Length; i++)
				aastrRow[i] = new string[] { aDevices[i].Number.ToString("D2"), aDevices[i].Module, aDevices[i].IDCode, aDevices[i].KSDNumber.ToString() };
			return aastrRow;
		}
	}
}
