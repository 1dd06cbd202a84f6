using System;
using System.Windows.Forms;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// A page that lists what the board reports, one row each, read when the page becomes visible,
	/// on its Refresh key and, with continuous display, on every timer tick
	/// </summary>
	public class UCValueList : MyUserControl
	{
		private System.ComponentModel.Container components = null;
		public System.Windows.Forms.Label label;
		public System.Windows.Forms.ListView listValues;

		protected string m_strTitleKey;
		private string[] m_astrColumnKey;
		private bool m_bContinuous;

		protected UCValueList(HWType hwType, string strTitleKey, string[] astrColumnKey, bool bContinuous)
		{
			this.hwType = hwType;
			m_strTitleKey = strTitleKey;
			m_astrColumnKey = astrColumnKey;
			m_bContinuous = bContinuous;

			InitializeComponent();
			foreach (string strColumnKey in astrColumnKey)
				listValues.Columns.Add(strColumnKey, 140, HorizontalAlignment.Left);

			InitializeTimer(new EventHandler(OnRefresh));
		}

		/// <summary>
		/// The rows of the page, captions translated
		/// </summary>
		protected virtual string[][] ReadRows()
		{
			return new string[0][];
		}

		/// <summary>
		/// One row per caption with its word in the given format, "?" where the board gives none
		/// </summary>
		protected static string[][] WordRows(string[] astrCaption, short[] anWord, string strFormat)
		{
			string[][] aastrRow = new string[astrCaption.Length][];
			for (int i = 0; i < astrCaption.Length; i++)
				aastrRow[i] = new string[] { astrCaption[i], anWord != null ? anWord[i].ToString(strFormat) : "?" };
			return aastrRow;
		}

		/// <summary>
		/// Captions "1" to nCount
		/// </summary>
		protected static string[] NumberCaptions(int nCount)
		{
			string[] astrCaption = new string[nCount];
			for (int i = 0; i < nCount; i++)
				astrCaption[i] = (i + 1).ToString();
			return astrCaption;
		}

		/// <summary>
		/// Captions of the resolver axes 1-8
		/// </summary>
		protected static string[] AxisCaptions()
		{
			string[] astrCaption = new string[8];
			for (int i = 0; i < 8; i++)
				astrCaption[i] = FormMain.GetLangString("keyRdwAxis" + (i + 1));
			return astrCaption;
		}

		public void RefillList()
		{
			string[][] aastrRow = ReadRows();
			if (listValues.Items.Count != aastrRow.Length)
			{
				listValues.Items.Clear();
				foreach (string[] astrRow in aastrRow)
					listValues.Items.Add(new ListViewItem(astrRow));
				return;
			}
			// only changed cells are written, so the continuous display does not repaint the list
			for (int i = 0; i < aastrRow.Length; i++)
				for (int j = 0; j < aastrRow[i].Length; j++)
					if (listValues.Items[i].SubItems[j].Text != aastrRow[i][j])
						listValues.Items[i].SubItems[j].Text = aastrRow[i][j];
		}

		public override void ResetLanguageStrings()
		{
			label.Text = GetLabelString(m_strTitleKey);
			for (int i = 0; i < m_astrColumnKey.Length; i++)
				listValues.Columns[i].Text = FormMain.GetLangString(m_astrColumnKey[i]);
			// the rows carry translated captions; a hidden page reads its rows when it is shown
			if (Visible)
				RefillList();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
			{
				InitializeSoftKeys();
				RefillList();
				if (m_bContinuous && !m_bSingleStep)
					m_timer.Start();
			}
			else if (m_timer != null)
				m_timer.Stop();
		}

		public override void InitializeSoftKeys()
		{
			base.InitializeSoftKeys();
			if (m_bContinuous)
				InitializeDisplaySk(new EventHandler(OnRefresh));
			else
				m_softKey[6] = new SoftKeyTemplate("keySkRefresh", new EventHandler(OnRefresh));
			SetSoftkeyBar(m_softKey);
		}

		private void OnRefresh(object sender, EventArgs e)
		{
			RefillList();
		}

		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label = new System.Windows.Forms.Label();
			this.listValues = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label.Dock = System.Windows.Forms.DockStyle.Top;
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(432, 23);
			this.label.TabIndex = 1;
			this.label.Text = "label";
			// 
			// listValues
			// 
			this.listValues.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listValues.FullRowSelect = true;
			this.listValues.GridLines = true;
			this.listValues.HideSelection = false;
			this.listValues.MultiSelect = false;
			this.listValues.Name = "listValues";
			this.listValues.TabIndex = 0;
			this.listValues.View = System.Windows.Forms.View.Details;
			// 
			// UCValueList
			// 
			this.Controls.Add(this.listValues);
			this.Controls.Add(this.label);
			this.Name = "UCValueList";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
