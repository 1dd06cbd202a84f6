using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// The registers of an MFC2-class card at Mfc.BaseAddress, port and value
	/// </summary>
	public class UCMfc2Register : UCMfc1Register
	{
		private static MyUserControl instance = null;

		private UCMfc2Register()
		{
			m_nPorts = 16;
		}

		public static new MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCMfc2Register();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}
	}
}
