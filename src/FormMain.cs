/*
 * Runs the main window of a single-instance desktop tool. Main holds a global named mutex, so a
 * second start in any user session exits at once. The constructor picks the UI language from a
 * registry value, loads strings through a static ResourceManager and initializes DseRdwLib. It
 * then builds the tree view and the soft key and menu key bars, and shows a system info view on
 * the right. The status bar shows a localized status kept as a key, the version, the controller
 * type, and an interrupt counter that a 100 ms timer refreshes. F2 to F8 drive the soft keys, and
 * closing the window disposes the timer and closes DseRdwLib.
 */
namespace BelneVel.DseRdw
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Threading;
	using System.Globalization;
	using Microsoft.Win32;
	using System.Resources;

	public class FormMain : Form
	{
		[STAThread]
		static void Main()
		{
			// Global mutex enables check over multiple user sessions
        	bool bAppStartNew = false;
        	// With initiallyOwned true, bAppStartNew is true only when this call created the
        	// mutex. A second instance gets false and Main returns without ever showing a window.
        	Mutex mutexApp = new Mutex( true, "Global\\gDSERDWAppMutex", out bAppStartNew );
			if ( bAppStartNew )
			{
				Application.Run( new FormMain() );
				// This runs only after Application.Run returns, when the main window has closed,
				// so the mutex is held for the whole life of the window.
				mutexApp.ReleaseMutex();
			}
		}

		#region ***** Constructor & Dispose *****

		/// <summary>
		/// The order of steps matters. Language must be set before SetTitleBar, and the tree and
		/// key bars must exist before ResetLanguageStrings and CheckTestMenuItems use them.
		/// </summary>
		public FormMain()
		{
			InitializeComponent();

			// Init keyboard hook
			m_keyboardHook = new KeybordHook( this );

			// Init
			m_bDpramEditActive = false;

			// Determine language
			try
			{
				RegistryKey registryCurrentUser = Registry.CurrentUser;
				RegistryKey registryGermanLanguage = registryCurrentUser.OpenSubKey( "Software\\LANDALIA Roboter GmbH\\Database" );
				// If the key is missing, OpenSubKey yields null, the next call throws, and the catch
				// below falls back to English; a missing value reads as empty, which is English too.
				string key = registryGermanLanguage.GetValue( "Language", "" ).ToString();
				registryGermanLanguage.Close();
				// German language
				if ( key.Trim( '0' ) == "7" )
				{
					// Trim strips zeros at both ends, so "7", "07", "0007" and "70" all select
					// German, while "17" falls to English.
					Thread.CurrentThread.CurrentUICulture = new CultureInfo( "de" );
					isGerman = true;
				}
				else
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo( "en" );
					isGerman = false;
				}
			}
			catch
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo( "en" );
				isGerman = false;
			}

			// This field is static and shared by every caller of GetLangString, so it has to be
			// assigned before the first lookup at the next line.
			Language = new ResourceManager( "BelneVel.DseRdw.Language.StringsDseRdw", this.GetType().Assembly );

			SetTitleBar();

			// A resource key is stored rather than text, so that ResetLanguageStrings can
			// translate it again after a language change. The text first appears at
			// ResetLanguageStrings below.
			m_strStatus = "keyStatusReady";

			// Init DseRdwLib
			DseRdwLib.Init();

			treeView = new MyTreeView( this );
			softKeyBar = new SoftKeyBar( this );
			menuKeyBar = new MenuKeyBar( this );

			StartInterruptCounter();

			SetControlType();
			
			this.panelTree.Controls.Add( this.treeView );
			this.panelSoftKey.Controls.AddRange( new System.Windows.Forms.Control[] {
				this.softKeyBar.buttonSK[6], 
				this.softKeyBar.buttonSK[5], 
				this.softKeyBar.buttonSK[4], 
				this.softKeyBar.buttonSK[3], 
				this.softKeyBar.buttonSK[2],
				this.softKeyBar.buttonSK[1],
				this.softKeyBar.buttonSK[0]} );
			this.panelMenuKey.Controls.AddRange( new System.Windows.Forms.Control[] {
				this.menuKeyBar.buttonMK[7], 
				this.menuKeyBar.buttonMK[6], 
				this.menuKeyBar.buttonMK[5], 
				this.menuKeyBar.buttonMK[4], 
				this.menuKeyBar.buttonMK[3],
				this.menuKeyBar.buttonMK[2],
				this.menuKeyBar.buttonMK[1],
				this.menuKeyBar.buttonMK[0]} );

			ResetLanguageStrings();

			// ShowUserControl replaces anything in panelView, so this becomes the first view on
			// screen.
			ShowUserControl( UCSystemInfo.Instance( 0xD0000u ) );

			CheckTestMenuItems();

			SetSizeAndBorderStyle();

			// Init focus
			treeView.Select();
		}


		// Set size and border style 
		// If resolution is 640x480 pixel the dialog will be displayed in fullscreen mode 
		private void SetSizeAndBorderStyle()
		{
			int iLocationX = 0;
			int iLocationY = 0;
			
			// These are the bounds of the screen that holds the form, not the working area.
			Rectangle wa = Screen.GetBounds( this );
			
			if ( wa.Width == 640 && wa.Height == 480 )
			{
				this.FormBorderStyle = FormBorderStyle.None;
				this.WindowState = FormWindowState.Normal;
				this.Size = wa.Size;
			}
			else
			{
				this.FormBorderStyle = FormBorderStyle.Sizable;
				// Position dialog in the middle of the screen
				iLocationX = ( wa.Width - Width ) / 2;
				// The form's current outer size is used here, before ClientSize is set below. For
				// example, a 1024 wide screen and a 650 wide form give X = (1024 - 650) / 2 = 187.
				iLocationY = ( wa.Height - Height ) / 2;
			}
			
			// Both branches end with a 640x480 client area. In the borderless case, client and
			// outer size are equal, so the form covers the whole screen.
			this.ClientSize = new System.Drawing.Size( 640, 480 );
			this.Location = new Point( iLocationX, iLocationY );
		}
		
		
		/// <summary>
		/// The cast assumes that panelView's only child is a MyUserControl, which ShowUserControl
		/// ensures by clearing before it adds.
		/// </summary>
		public void ResetLanguageStrings()
		{
			SetTitleBar();
			
			this.statusBarPanelText.Text = GetLangString( m_strStatus);
			
			treeView.ResetLanguageStrings();
			softKeyBar.ResetLanguageString();
			if ( panelView.Controls.Count != 0 )
				( (MyUserControl) this.panelView.Controls[ 0 ] ).ResetLanguageStrings();
		}


		private void PanelSoftKey_OnResize(object sender, System.EventArgs e)
		{
			for ( int iSoftKey=0; iSoftKey<7; iSoftKey++ )
			{
				// The widths come from the form's width, not the panel's, using integer division.
				// A 640 wide form gives 91 per soft key and 80 per menu key, and the remainder
				// stays empty.
				softKeyBar.buttonSK[ iSoftKey ].Width = this.Width / 7;
			}

			for ( int iMenuKey=0; iMenuKey<8; iMenuKey++ )
			{
				menuKeyBar.buttonMK[ iMenuKey ].Width = this.Width / 8;
			}
		}

		public void SetTitleBar()
		{
			if ( Global.IsExpert == true )
				Text = GetLangString( "keyTitleExpert" );
			else
				Text = GetLangString( "keyTitleUser" );
			statusBarPanelVersion.Text = "V" + Application.ProductVersion;
		}
		
		/// <summary>
		/// When a key is missing from the resources, the key itself is shown, for example
		/// "keyStatusReady", instead of empty text.
		/// </summary>
		public static string GetLangString( string strKey)
		{
			string strValue = Language.GetString( strKey);
			if ( strValue == null)
				strValue = strKey;
			
			return strValue;
		}

		public void SetStatus( string key )
		{
			m_strStatus = key;
			statusBarPanelText.Text = GetLangString( m_strStatus );
		}

		/// <summary>
		/// panelView keeps at most one control, so index 0 always means the current view.
		/// </summary>
		public void ShowUserControl( MyUserControl uc )
		{
			if ( panelView.Controls.Count != 0 )
				panelView.Controls[ 0 ].Visible = false;
			panelView.Controls.Clear();
			panelView.Controls.Add( uc );
			panelView.Controls[ 0 ].Visible = true;
		}

		// Soft keys can be activated with F2-F8 
		protected override void OnKeyDown( KeyEventArgs e )
		{
			// KeyData includes modifiers, so Shift+F2 matches no case. KeyPreview is set, so the
			// form sees these keys before the focused control does.
			switch ( e.KeyData )
			{
				case Keys.F2:
				case Keys.F3:
				case Keys.F4:
				case Keys.F5:
				case Keys.F6:
				case Keys.F7:
				case Keys.F8:
					// F2 to F8 are consecutive Keys values, so F5 minus F2 gives 3, which selects
					// buttonSK[3]. The press state is set before the click, and OnKeyUp releases
					// it.
					this.softKeyBar.buttonSK[ e.KeyData - Keys.F2 ].OnButtonPressed();
					this.softKeyBar.buttonSK[ e.KeyData - Keys.F2 ].PerformClick();
				break;
				case Keys.Left:
					// Dpram-Edit left key press handling exceptional case
					if ( m_bDpramEditActive == false )
						treeView.Select();
				break;
			}
			
			base.OnKeyDown( e );
		}


		// Soft keys can be activated with F2-F8 
		protected override void OnKeyUp( KeyEventArgs e )
		{
			switch ( e.KeyData )
			{
				case Keys.F2:
				case Keys.F3:
				case Keys.F4:
				case Keys.F5:
				case Keys.F6:
				case Keys.F7:
				case Keys.F8:
					this.softKeyBar.buttonSK[ e.KeyData - Keys.F2 ].OnButtonReleased();
				break;
			}
			
			base.OnKeyUp( e );
		}

		// Sets wait cursor
		public void SetWaitCursor( bool bWait )
		{
			if ( bWait )
				Cursor = Cursors.WaitCursor;
			else
				Cursor = Cursors.Default;
		}

		// Checks corresponding menu items for emulation DPRAMs
		public void CheckTestMenuItems()
		{
			// Items are only ever checked here and never cleared. The Krc None and Mfc None cases
			// share the same m_mITestNone item.
			if ( Global.IsExpert == true )
			{
				// Krc
				if ( Krc.Type == Krc.EType.None )
					menuKeyBar.m_mITestNone.Checked = true;
				if ( Krc.Type == Krc.EType.Krc1 )
					menuKeyBar.m_mITestKrc1.Checked = true;
				if ( Krc.Type == Krc.EType.Krc1a )
					menuKeyBar.m_mITestKrc1a.Checked = true;
				if ( Krc.Type == Krc.EType.Krc2 )
					menuKeyBar.m_mITestKrc2.Checked = true;
				if ( Krc.Type == Krc.EType.Krc2Cx )
					menuKeyBar.m_mITestKrc2c.Checked = true;
				if ( Krc.Type == Krc.EType.Krc3 )
					menuKeyBar.m_mITestKrc3.Checked = true;
				
				// Mfc
				if ( Mfc.Type == Mfc.EType.None )
					menuKeyBar.m_mITestNone.Checked = true;
				if ( Mfc.Type == Mfc.EType.Mfc1 )
					menuKeyBar.m_mITestMfc1.Checked = true;
				if ( Mfc.Type == Mfc.EType.Mfc2 )
					menuKeyBar.m_mITestMfc2.Checked = true;
				
				// Dse1
				if ( Dse.FirstType == Dse.EType.None )
					menuKeyBar.m_mITestFirstDseNone.Checked = true;
				if ( Dse.FirstType == Dse.EType.At )
					menuKeyBar.m_mITestFirstDseAt.Checked = true;
				if ( Dse.FirstType == Dse.EType.Ibs )
					menuKeyBar.m_mITestFirstDseIbs.Checked = true;
				if ( Dse.FirstType == Dse.EType.Pb )
					menuKeyBar.m_mITestFirstDsePb.Checked = true;
				
				// Dse2
				if ( Dse.SecondType == Dse.EType.None )
					menuKeyBar.m_mITestSecondDseNone.Checked = true;
				if ( Dse.SecondType == Dse.EType.At )
					menuKeyBar.m_mITestSecondDseAt.Checked = true;
				if ( Dse.SecondType == Dse.EType.Ibs )
					menuKeyBar.m_mITestSecondDseIbs.Checked = true;
				if ( Dse.SecondType == Dse.EType.Pb )
					menuKeyBar.m_mITestSecondDsePb.Checked = true;
				
				// Rdw1
				if ( Rdw.FirstType == Rdw.EType.None )
					menuKeyBar.m_mITestFirstRdwNone.Checked = true;
				if ( Rdw.FirstType == Rdw.EType.Rdw1 )
					menuKeyBar.m_mITestFirstRdw1.Checked = true;
				if ( Rdw.FirstType == Rdw.EType.Rdw2 )
					menuKeyBar.m_mITestFirstRdw2.Checked = true;
				if ( Rdw.FirstType == Rdw.EType.RdwSafe )
					menuKeyBar.m_mITestFirstRdwSafe.Checked = true;
				
				// Rdw2
				if ( Rdw.SecondType == Rdw.EType.None )
					menuKeyBar.m_mITestSecondRdwNone.Checked = true;
				if ( Rdw.SecondType == Rdw.EType.Rdw1 )
					menuKeyBar.m_mITestSecondRdw1.Checked = true;
				if ( Rdw.SecondType == Rdw.EType.Rdw2 )
					menuKeyBar.m_mITestSecondRdw2.Checked = true;
				if ( Rdw.SecondType == Rdw.EType.RdwSafe )
					menuKeyBar.m_mITestSecondRdwSafe.Checked = true;
			}
		}

		private void FormMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// This pairs with DseRdwLib.Init and StartInterruptCounter in the constructor.
			m_timerInterrupt.Dispose();
			DseRdwLib.Close();
		}

		#endregion

		#region ***** Interrupt counter *****

		public void StartInterruptCounter()
		{
			System.Timers.Timer timer = new System.Timers.Timer();
			timer.Elapsed += new System.Timers.ElapsedEventHandler( this.SetInterruptCounter );
			// The ticks come on the window's thread, which owns the status bar
			timer.SynchronizingObject = this;
			// With a 100 ms interval, the counter text is rebuilt about ten times a second. The
			// timer is kept in a field at the next line so that FormMain_Closing can dispose it.
			timer.Interval = 100;
			timer.Start();
			m_timerInterrupt = timer;
		}

		private void SetInterruptCounter( object source, System.Timers.ElapsedEventArgs e )
		{
			statusBarPanelInterrupt.Text = GetLangString( "keyInterruptCounter" ) + " " + Dse.InterruptCounter;
		}

		public void SetControlType()
		{
			// When no controller type is set, the panel shows "---" instead of the enum name.
			if ( Krc.Type != Krc.EType.None )
				statusBarPanelController.Text = Krc.Type.ToString();
			else
				statusBarPanelController.Text = "---";
		}

		#endregion


		#region ***** Member variables *****

		// Components
		private System.ComponentModel.Container components = null;
		public System.Windows.Forms.Panel panelMenuKey;
		public System.Windows.Forms.Panel panelTree;
		public System.Windows.Forms.Panel panelView;
		public System.Windows.Forms.Panel panelSoftKey;
		public System.Windows.Forms.Splitter splitter;
		public System.Windows.Forms.StatusBar statusBar;
		public System.Windows.Forms.StatusBarPanel statusBarPanelText;
		public System.Windows.Forms.StatusBarPanel statusBarPanelController;
		public System.Windows.Forms.StatusBarPanel statusBarPanelInterrupt;
		/// <summary>
		/// This is static, so FormMain.GetLangString works without a form instance once the
		/// constructor has run.
		/// </summary>
		public static System.Resources.ResourceManager Language;

		public bool isGerman;

		public MyTreeView treeView;
		public SoftKeyBar softKeyBar;
		public MenuKeyBar menuKeyBar;

		/// <summary>
		/// This holds a resource key, not display text. Set it through SetStatus so that the panel
		/// and the field stay in step.
		/// </summary>
		public string m_strStatus;
		/// <summary>
		/// While this is true, the Left key no longer moves focus to the tree, so the focused
		/// editor keeps it.
		/// </summary>
		public bool m_bDpramEditActive;
		public KeybordHook m_keyboardHook;
		private System.Timers.Timer m_timerInterrupt;

		private System.Windows.Forms.StatusBarPanel statusBarPanelVersion;

		public bool m_bIsEditAcitve;

		#endregion
		
		#region ***** Dispose *****

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.statusBarPanelText = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelController = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelInterrupt = new System.Windows.Forms.StatusBarPanel();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.splitter = new System.Windows.Forms.Splitter();
			this.panelTree = new System.Windows.Forms.Panel();
			this.panelView = new System.Windows.Forms.Panel();
			this.panelSoftKey = new System.Windows.Forms.Panel();
			this.panelMenuKey = new System.Windows.Forms.Panel();
			this.statusBarPanelVersion = new System.Windows.Forms.StatusBarPanel();

			( (System.ComponentModel.ISupportInitialize)( this.statusBarPanelText ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.statusBarPanelController ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.statusBarPanelInterrupt ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.statusBarPanelVersion ) ).BeginInit();
			this.SuspendLayout();
			// 
			// statusBarPanelText
			// 
			this.statusBarPanelText.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelText.Width = 399;
			// 
			// statusBarPanelController
			// 
			this.statusBarPanelController.Text = "Type";
			this.statusBarPanelController.Width = 50;
			// 
			// statusBarPanelInterrupt
			// 
			this.statusBarPanelInterrupt.Text = "Interrupt counter: 654B";
			this.statusBarPanelInterrupt.Width = 120;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point( 0, 396 );
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange( new System.Windows.Forms.StatusBarPanel[] {
					this.statusBarPanelText,
					this.statusBarPanelVersion,
					this.statusBarPanelController,
					this.statusBarPanelInterrupt} );
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size( 632, 20 );
			this.statusBar.SizingGrip = false;
			this.statusBar.TabIndex = 3;
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point( 200, 20 );
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size( 3, 376 );
			this.splitter.TabIndex = 9;
			this.splitter.TabStop = false;
			// 
			// panelTree
			// 
			this.panelTree.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelTree.Location = new System.Drawing.Point( 0, 20 );
			this.panelTree.Name = "panelTree";
			this.panelTree.Size = new System.Drawing.Size( 200, 376 );
			this.panelTree.TabIndex = 7;
			// 
			// panelView
			// 
			this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelView.Location = new System.Drawing.Point( 200, 20 );
			this.panelView.Name = "panelView";
			this.panelView.Size = new System.Drawing.Size( 432, 376 );
			this.panelView.TabIndex = 8;
			// 
			// panelSoftKey
			// 
			this.panelSoftKey.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSoftKey.Location = new System.Drawing.Point( 0, 416 );
			this.panelSoftKey.Name = "panelSoftKey";
			this.panelSoftKey.Size = new System.Drawing.Size( 632, 30 );
			this.panelSoftKey.TabIndex = 5;
			this.panelSoftKey.Resize += new System.EventHandler( this.PanelSoftKey_OnResize );
			// 
			// panelMenuKey
			// 
			this.panelMenuKey.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMenuKey.Name = "panelMenuKey";
			this.panelMenuKey.Size = new System.Drawing.Size(632, 26);
			this.panelMenuKey.TabIndex = 6;
			// 
			// statusBarPanelVersion
			// 
			this.statusBarPanelVersion.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelVersion.Text = "V1.0.1.10";
			this.statusBarPanelVersion.Width = 63;
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.ClientSize = new System.Drawing.Size( 632, 446 );
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
					this.splitter,
					this.panelView,
					this.panelTree,
					this.panelMenuKey,
					this.statusBar,
					this.panelSoftKey} );
			this.KeyPreview = true;
			this.Name = "FormMain";
			this.Text = "DSE-RDW-Tool";
			this.Closing += new System.ComponentModel.CancelEventHandler( this.FormMain_Closing );
			( (System.ComponentModel.ISupportInitialize)( this.statusBarPanelText ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.statusBarPanelController ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.statusBarPanelInterrupt ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.statusBarPanelVersion ) ).EndInit();
			this.ResumeLayout( false );
		}

		#endregion
	}
}
