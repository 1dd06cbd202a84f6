/*
 * A singleton RDW page showing the hardware configuration words, as numbered rows with four-digit
 * hex values.
 */
using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// The hardware configuration words of the RDW
	/// </summary>
	public class UCRdwHwConfig : UCValueList
	{
		private static MyUserControl instance = null;

		private UCRdwHwConfig()
			: base(HWType.RDW, "keyRdwHwConfig", new string[] { "keyColumnWord", "keyColumnValue" }, false)
		{
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCRdwHwConfig();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		protected override string[][] ReadRows()
		{
			// Four number captions pair with the words from Rdw.GetHwConfig in order.
			return WordRows(NumberCaptions(4), Rdw.GetHwConfig(m_nDseBaseAdr), "X4");
		}
	}
}
