/*
 * A page for one InterBus device of a KRC2. It starts with a blank title, and SetParameter fills
 * it from the clicked tree node. Each read gives eight rows: four with the node's own values, then
 * four state words that Ibs.GetDeviceState reads for that module. The protected constructor lets a
 * derived page reuse all of this.
 */
using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// One InterBus device of a KRC2: the values of its node and its state words
	/// </summary>
	public class UCDriveBusDiagnosticsIbsKrc2Info : UCValueList
	{
		private static MyUserControl instance = null;

		/// <summary>
		/// These are set only by SetParameter; until then the rows show module 00 and empty texts.
		/// </summary>
		private int m_nModuleNo;
		private int m_nKsdNo;
		private string m_strIdCode = "";
		private string m_strDevice = "";

		protected UCDriveBusDiagnosticsIbsKrc2Info()
			: base(HWType.DRIVEBUS, "", new string[] { "keyColumnName", "keyColumnValue" }, false)
		{
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCDriveBusDiagnosticsIbsKrc2Info();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		/// <summary>
		/// Takes the values of the device node; its text ("03-KSD1") is the title
		/// </summary>
		public override void SetParameter(int moduleNo, string strIdCode, int ksdNo, string trDevice)
		{
			m_nModuleNo = moduleNo;
			m_strIdCode = strIdCode;
			m_nKsdNo = ksdNo;
			m_strDevice = trDevice;
			m_strTitleKey = moduleNo.ToString("D2") + "-" + trDevice;
			ResetLanguageStrings();
		}

		protected override string[][] ReadRows()
		{
			string[] astrCaption = new string[] { FormMain.GetLangString("keyIbsNumber"), FormMain.GetLangString("keyIbsModule"),
				FormMain.GetLangString("keyIbsIdCode"), FormMain.GetLangString("keyIbsKsdNumber") };
			string[] astrValue = new string[] { m_nModuleNo.ToString("D2"), m_strDevice, m_strIdCode, m_nKsdNo.ToString() };
			// State words of the stored module, numbered by NumberCaptions(4) and formatted as
			// four hex digits.
			string[][] aastrState = WordRows(NumberCaptions(4), Ibs.GetDeviceState(m_nDseBaseAdr, m_nModuleNo), "X4");
			// Rows 0-3 are the node values and rows 4-7 the state words. The loop reads
			// aastrState[0] to aastrState[3], so WordRows must return at least four rows.
			string[][] aastrRow = new string[8][];
			for (int i = 0; i < 4; i++)
			{
				aastrRow[i] = new string[] { astrCaption[i], astrValue[i] };
				// Each state row caption joins the translated state word label and the number
				// caption, with a space between them.
				aastrRow[4 + i] = new string[] { FormMain.GetLangString("keyIbsStateWord") + " " + aastrState[i][0], aastrState[i][1] };
			}
			return aastrRow;
		}
	}
}
