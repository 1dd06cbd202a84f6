/*
 * A singleton RDW page with a single row holding the board temperature.
 */
using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// The RDW temperature, read only; "?" where the board reports none
	/// </summary>
	public class UCRdwTemperature : UCValueList
	{
		private static MyUserControl instance = null;

		private UCRdwTemperature()
			: base(HWType.RDW, "keyRdwTemperature", new string[] { "keyColumnName", "keyColumnValue" }, false)
		{
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCRdwTemperature();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		protected override string[][] ReadRows()
		{
			// The value string is shown as Rdw.GetRdwTemperature returns it, with no formatting
			// here; the caption is translated at each read.
			return new string[][] { new string[] { FormMain.GetLangString("keyTemperature"), Rdw.GetRdwTemperature(m_nDseBaseAdr) } };
		}
	}
}
