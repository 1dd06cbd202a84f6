/*
 * A singleton RDW page listing fourteen communication words, each under its own caption and shown
 * as four hex digits.
 */
using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// The communication words of the RDW: order, axes 1-8, value, error, checksum, error state and counter
	/// </summary>
	public class UCRdwCheckComm : UCValueList
	{
		private static MyUserControl instance = null;

		private UCRdwCheckComm()
			: base(HWType.RDW, "keyRdwCheckComm", new string[] { "keyColumnName", "keyColumnValue" }, true)
		{
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCRdwCheckComm();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		protected override string[][] ReadRows()
		{
			// Caption layout: 0 is the order, 1-8 are the eight axis captions copied in by CopyTo,
			// and 9-13 are value, error, checksum, error state and error counter.
			string[] astrCaption = new string[14];
			astrCaption[0] = FormMain.GetLangString("keyRdwOrder");
			AxisCaptions().CopyTo(astrCaption, 1);
			astrCaption[9] = FormMain.GetLangString("keyRdwValue");
			astrCaption[10] = FormMain.GetLangString("keyRdwError");
			astrCaption[11] = FormMain.GetLangString("keyRdwChecksum");
			astrCaption[12] = FormMain.GetLangString("keyRdwErrorState");
			astrCaption[13] = FormMain.GetLangString("keyRdwErrorCounter");

			// The loop reads fourteen entries, so GetRdwCom must return at least fourteen words;
			// word i goes under caption i.
			ushort[] anCom = Rdw.GetRdwCom(m_nDseBaseAdr);
			string[][] aastrRow = new string[14][];
			for (int i = 0; i < 14; i++)
				aastrRow[i] = new string[] { astrCaption[i], anCom[i].ToString("X4") };
			return aastrRow;
		}
	}
}
