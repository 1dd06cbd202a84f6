/*
 * A singleton RDW page with one row per axis showing that axis's signed offset and symmetry in
 * decimal.
 */
using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// Offset and symmetry of the resolver axes 1-8
	/// </summary>
	public class UCRdwOffsetSymm : UCValueList
	{
		private static MyUserControl instance = null;

		private UCRdwOffsetSymm()
			: base(HWType.RDW, "keyRdwOffsetSymm", new string[] { "keyRdwAxis", "keyRdwOffset", "keyRdwSymmetry" }, false)
		{
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
				instance = new UCRdwOffsetSymm();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		protected override string[][] ReadRows()
		{
			string[] astrCaption = AxisCaptions();
			// The array interleaves the values, with offset at 2i and symmetry at 2i+1; for
			// example, axis 3 (i = 2) takes entries 4 and 5. A null array fills both columns with
			// "?".
			short[] anOffsetSymm = Rdw.GetOffsetSymm(m_nDseBaseAdr);
			string[][] aastrRow = new string[8][];
			for (int i = 0; i < 8; i++)
				aastrRow[i] = new string[] { astrCaption[i],
					anOffsetSymm != null ? anOffsetSymm[2 * i].ToString() : "?",
					anOffsetSymm != null ? anOffsetSymm[2 * i + 1].ToString() : "?" };
			return aastrRow;
		}
	}
}
