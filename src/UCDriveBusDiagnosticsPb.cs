/*
 * A singleton Profibus page showing four named words from Dse.GetPbDiagnostics, each as four hex
 * digits: state, station, error and error counter.
 */
using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// The Profibus diagnostic state of the board
	/// </summary>
	public class UCDriveBusDiagnosticsPb : UCValueList
	{
		private static MyUserControl instance = null;

		private UCDriveBusDiagnosticsPb()
			: base(HWType.DRIVEBUS, "keyDriveBusDiagnostics", new string[] { "keyColumnName", "keyColumnValue" }, false)
		{
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCDriveBusDiagnosticsPb();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		protected override string[][] ReadRows()
		{
			// Captions are translated at each read, so a language switch shows at the next read.
			// Caption i pairs with word i of the diagnostics.
			string[] astrCaption = new string[] { FormMain.GetLangString("keyPbState"), FormMain.GetLangString("keyPbStation"),
				FormMain.GetLangString("keyPbError"), FormMain.GetLangString("keyPbErrorCounter") };
			return WordRows(astrCaption, Dse.GetPbDiagnostics(m_nDseBaseAdr), "X4");
		}
	}
}
