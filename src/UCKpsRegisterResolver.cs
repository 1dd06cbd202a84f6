/*
 * A singleton KPS page listing the resolver registers, numbered rows with four-digit hex values.
 */
using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// The resolver registers of the KPS
	/// </summary>
	public class UCKpsRegisterResolver : UCValueList
	{
		private static MyUserControl instance = null;

		private UCKpsRegisterResolver()
			: base(HWType.KPS, "keyKpsRegisterResolver", new string[] { "keyColumnRegister", "keyColumnValue" }, false)
		{
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCKpsRegisterResolver();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		protected override string[][] ReadRows()
		{
			// Eight number captions pair in order with the words from Dse.GetKpsResolver; X4
			// prints 255 as 00FF.
			return WordRows(NumberCaptions(8), Dse.GetKpsResolver(m_nDseBaseAdr), "X4");
		}
	}
}
