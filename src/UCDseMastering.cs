/*
 * A singleton DSE page showing the mastering value of each axis, with axis captions and decimal
 * values.
 */
using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// The mastering of axes 1-8 as the DSE holds it
	/// </summary>
	public class UCDseMastering : UCValueList
	{
		private static MyUserControl instance = null;

		private UCDseMastering()
			: base(HWType.DSE, "keyDseMastering", new string[] { "keyRdwAxis", "keyColumnValue" }, false)
		{
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCDseMastering();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		protected override string[][] ReadRows()
		{
			// The D format prints plain decimal digits, unlike the hex pages; axis caption i pairs
			// with mastering word i.
			return WordRows(AxisCaptions(), Dse.GetMastering(m_nDseBaseAdr), "D");
		}
	}
}
