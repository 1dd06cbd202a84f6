using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// The registers of an MFC1 card at Mfc.BaseAddress, port and value
	/// </summary>
	public class UCMfc1Register : UCValueList
	{
		private static MyUserControl instance = null;


		/// <summary>
		/// Register ports of the card; an MFC2-class card has more of them
		/// </summary>
		protected int m_nPorts = 8;

		protected UCMfc1Register()
			: base(HWType.MFC, "keyMfcRegister", new string[] { "keyColumnPort", "keyColumnValue" }, true)
		{
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCMfc1Register();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		protected override string[][] ReadRows()
		{
			string[][] aastrRow = new string[m_nPorts][];
			for (uint i = 0; i < m_nPorts; i++)
				aastrRow[i] = new string[] { "0x" + (Mfc.BaseAddress + i).ToString("X"), Mfc.ReadRegister(Mfc.BaseAddress + i).ToString("X4") };
			return aastrRow;
		}
	}
}
