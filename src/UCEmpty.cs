using System;
using System.Windows.Forms;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// The page behind a popup node: shows nothing and blanks the soft keys, so the keys of the
	/// last page do not stay active
	/// </summary>
	public class UCEmpty : MyUserControl
	{
		private static MyUserControl instance = null;

		private UCEmpty()
		{
			hwType = HWType.NONE;
			InitializeTimer(null);
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCEmpty();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
				InitializeSoftKeys();
		}

		public override void InitializeSoftKeys()
		{
			base.InitializeSoftKeys();
			SetSoftkeyBar(m_softKey);
		}
	}
}
