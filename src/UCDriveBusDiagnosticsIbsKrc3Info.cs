using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// One InterBus device of a KRC3: the values of its node and its state words
	/// </summary>
	public class UCDriveBusDiagnosticsIbsKrc3Info : UCDriveBusDiagnosticsIbsKrc2Info
	{
		private static MyUserControl instance = null;

		private UCDriveBusDiagnosticsIbsKrc3Info()
		{
		}

		public static new MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCDriveBusDiagnosticsIbsKrc3Info();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}
	}
}
