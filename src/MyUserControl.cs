using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// SUPPORT
	/// Das zugrundeliegende Anwender-UserControl. Jedes Anwender-UserControl
	/// wird von diesem UserControl abgeleitet.
	/// </summary>
	public class MyUserControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		public HWType			hwType;
		public uint				m_nDseBaseAdr;
		public SoftKeyTemplate[] m_softKey;
		/// <summary>
		/// Static, so the single-step/continuous mode is shared by every panel, and a panel opened
		/// later shows the mode left by another.
		/// </summary>
		public static bool		m_bSingleStep = true;
		public System.Windows.Forms.Timer m_timer;
		public static EventHandler	m_ehRefresh;
		private bool			m_bEntering;

		// SUPPORT
		public MyUserControl()
		{
			// Designer-Unterstützung
			InitializeComponent();

			this.Dock = DockStyle.Fill;

			// zunächst unsichtbar
			this.Visible = false;
		}

		/// <summary>
		/// Parametrisierung
		/// nach Aufruf dieser Methode kann der Linktest durchgeführt werden
		/// </summary>
		public void Init(uint nDseBaseAdr)
		{
			m_nDseBaseAdr = nDseBaseAdr;
		}

		public string GetHwString()
		{
			string strLang	= "";
			// Any other base address leaves this empty, so the unsuffixed key is looked up, e.g.
			// "keyDse".
			string strNum	= "";

			// 1 steht für ganz rechts
			// Basisadresse DSE/RDW 0x0D0000
			if ( m_nDseBaseAdr == 0xD0000 ) strNum = "1";
			// Basisadresse DSE/RDW 0x0D1000
			if ( m_nDseBaseAdr == 0xD1000 ) strNum = "2";

			// HWType.NONE, or any value not listed here, returns an empty string.
			switch ( this.hwType )
			{
				case HWType.DRIVEBUS:
					strLang = FormMain.GetLangString("keyDriveBus" + strNum);
					break;
				case HWType.DSE:
					strLang = FormMain.GetLangString("keyDse" + strNum);
					break;
				case HWType.KPS:
					strLang = "KPS";
					break;
				case HWType.MFC:
					strLang = "MFC";
					break;
				case HWType.POWERMODULE:
					strLang = FormMain.GetLangString("keyPowerModule");
					break;
				case HWType.RDW:
					strLang = FormMain.GetLangString("keyRdw" + strNum);
					break;
				case HWType.NONE:
					strLang = "";
					break;
			}

			return strLang;
		}

		/// <summary>
		/// Label in der Titelzeile, wird vor den Stringwert noch mit einem Bindestrich dargestellt
		/// </summary>
		public string GetLabelString(string strKey)
		{
			// Gives "<board> - <text>"; with no board the result starts with " - ".
			return GetHwString() + " - " + FormMain.GetLangString(strKey);
		}

		/// <summary>
		/// definiert den Timer für die zyklische Wertaktualisierung
		/// </summary>
		protected void InitializeTimer(EventHandler ehTimer)
		{
			// Anbindung an den Timer
			m_timer = new System.Windows.Forms.Timer();
			// Ticks about ten times a second; the timer is created stopped.
			m_timer.Interval = 100;
			m_timer.Tick += ehTimer;
		}

		public virtual void ResetLanguageStrings()
		{
		}

		/// <summary>
		/// Under Mono, a page whose Enter handler selects one of its children is entered again by
		/// that Select: the page is not entered again while it is being entered.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			if ( m_bEntering )
				return;
			m_bEntering = true;
			try
			{
				base.OnEnter(e);
			}
			finally
			{
				m_bEntering = false;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// Standardverhalten
			base.OnVisibleChanged(e);

			// Under Mono, a list whose column texts were set while its page was hidden shows an
			// empty header row until it is laid out again
			if ( this.Visible )
				foreach ( Control control in this.Controls )
					if ( control is ListView )
					{
						( (ListView) control ).BeginUpdate();
						( (ListView) control ).EndUpdate();
					}

			try
			{
				// das Hauptfenster ist das Fenster, das zwei Ebenen höher liegt
				// das ist wichtig, da diese Methode in allen Module-UserControls aufgerufen wird
				FormMain frmMain = (FormMain)this.Parent.Parent;
				// Statusanzeige oben links löschen
				// wird nur hier aufgerufen, damit nicht bei jedem Wechsel extra gelöscht wird
				frmMain.SetStatus("");
			}
			catch
			{}
		}

		/// <summary>
		/// Unlike the yes/no variant, this does not push the keys to the bar.
		/// </summary>
		public virtual void InitializeSoftKeys()
		{
			// 7 SoftKeys
			m_softKey = new SoftKeyTemplate[7];

			// eine Hilfskonstruktion zum Setzen der leeren Softkeytexte
			m_softKey[0] = new SoftKeyTemplate("", null);
			m_softKey[1] = new SoftKeyTemplate("", null);
			m_softKey[2] = new SoftKeyTemplate("", null);
			m_softKey[3] = new SoftKeyTemplate("", null);
			m_softKey[4] = new SoftKeyTemplate("", null);
			m_softKey[5] = new SoftKeyTemplate("", null);
			m_softKey[6] = new SoftKeyTemplate("", null);
		}

		public virtual void InitializeSoftKeysYesNo(EventHandler eHYes, EventHandler eHNo)
		{
			// 7 SoftKeys
			m_softKey = new SoftKeyTemplate[7];

			m_softKey[0] = new SoftKeyTemplate("", null);
			m_softKey[1] = new SoftKeyTemplate("", null);
			m_softKey[2] = new SoftKeyTemplate("", null);
			m_softKey[3] = new SoftKeyTemplate("", null);
			m_softKey[4] = new SoftKeyTemplate("", null);
			m_softKey[5] = new SoftKeyTemplate("keyYes", eHYes);
			m_softKey[6] = new SoftKeyTemplate("keyNo", eHNo);

			// setze die SoftKeys
			this.SetSoftkeyBar(m_softKey);
		}

		public void InitializeDisplaySk(EventHandler ehRefresh)
		{
			// Needs m_softKey already allocated with at least two entries. Slot 0 is written
			// before the refresh handler is put into slot 1.
			InitializeContinuousDisplaySk();
			InitializeRefreshSk(ehRefresh);
		}

		public virtual void SetParameter(int moduleNo, string strIdCode, int ksdNo, string trDevice)
		{
		}

		/// <summary>
		/// initialisiere den Continuous-Display-Softkey
		/// </summary>
		private void InitializeContinuousDisplaySk()
		{
			if ( m_bSingleStep )
			{
				m_softKey[0] = new SoftKeyTemplate("keySkContinuousDisplayStart", new EventHandler(OnContinuousDisplay));
				// Refresh-SK enablen
				FormMain frmMain = (FormMain)this.Parent.Parent;
				frmMain.softKeyBar.buttonSK[1].Enabled = true;
			}
			else
			{
				m_softKey[0] = new SoftKeyTemplate("keySkContinuousDisplayStop", new EventHandler(OnContinuousDisplay));
				// Refresh-SK disablen
				FormMain frmMain = (FormMain)this.Parent.Parent;
				frmMain.softKeyBar.buttonSK[1].Enabled = false;
			}
		}

		/// <summary>
		/// initialisiere den Refresh-Softkey
		/// </summary>
		protected void InitializeRefreshSk(EventHandler ehRefresh)
		{
			m_softKey[1] = new SoftKeyTemplate("keySkRefresh", ehRefresh);
		}

		/// <summary>
		/// wechselt zwischen Single-Step-Methode und Continuous-Methode
		/// </summary>
		private void OnContinuousDisplay(object sender, EventArgs e)
		{
			// Flag umschalten
			m_bSingleStep = !m_bSingleStep;

			// Timer ggf. starten
			if ( m_bSingleStep == true )
			{
				// m_timer is only created by InitializeTimer, so that must run before this toggle
				// is used.
				m_timer.Stop();
			}
			else
			{
				// erster Aufruf nach 100 Millisekunden siehe InitializeTimer
				m_timer.Start();
			}

			// SK-Beschriftung
			InitializeContinuousDisplaySk();
			// Slot 0 only gets its new start/stop label once the whole bar is pushed again.
			this.SetSoftkeyBar(m_softKey);
		}

		/// <summary>
		/// setze die SoftKeys in der Leiste ganz unten
		/// </summary>
		protected void SetSoftkeyBar(SoftKeyTemplate[] softKey)
		{
			// Same hosting rule as OnVisibleChanged, but here nothing catches the exception if the
			// parent chain is different.
			FormMain frmMain = (FormMain)this.Parent.Parent;
			frmMain.softKeyBar.SetSoftKeyBar(softKey);
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
				// the timer of the continuous display is not one of the components
				if (m_timer != null)
					m_timer.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// MyUserControl
			// 
			this.Name = "MyUserControl";
			this.Size = new System.Drawing.Size(432, 376);

		}
		#endregion
	}
}
