/*
 * Builds the eight menu keys for the top of the main window. The first key gets a settings context
 * menu, and the second gets a Test menu only in expert mode; clicking a key that has a menu pops
 * it up under the key. Settings items flip shared state (the static expert flag, the form's
 * language flag, the tree visibility) and then relabel the menus, because each label names the
 * state it switches to. Test items set the emulated controller, MFC, DSE and RDW types in static
 * driver classes, clear every check mark, and show and reread the system information page.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// The eight menu keys at the top of the main window: the settings menu (user group,
	/// language, tree) and, in expert mode, the Test menu of the emulated hardware
	/// </summary>
	public class MenuKeyBar
	{
		/// <summary>
		/// Eight keys built in the constructor; only keys 0 and 1 get texts and menus in this
		/// class, so a click on any other key does nothing in OnMenuKey.
		/// </summary>
		public Button[] buttonMK;

		// Settings
		private ContextMenu m_menuSettings;
		private MenuItem m_mIUserGroup;
		private MenuItem m_mILanguage;
		private MenuItem m_mITree;
		/// <summary>
		/// Starts true and changes only in OnTree, which passes it on to ShowTree;
		/// ResetLanguageStrings reads it to pick the item text.
		/// </summary>
		private bool m_bTreeShown = true;

		// Test: menu items for emulation DPRAMs
		private ContextMenu m_menuTest;
		private MenuItem m_mITestKrc;
		private MenuItem m_mITestMfc;
		private MenuItem m_mITestFirstDse;
		private MenuItem m_mITestSecondDse;
		private MenuItem m_mITestFirstRdw;
		private MenuItem m_mITestSecondRdw;
		/// <summary>
		/// OnTestMenuItem matches each leaf item by reference against the sender, so a new item
		/// needs both a field here and a branch there.
		/// </summary>
		public MenuItem m_mITestNone;
		public MenuItem m_mITestKrc1;
		public MenuItem m_mITestKrc1a;
		public MenuItem m_mITestKrc2;
		public MenuItem m_mITestKrc2c;
		public MenuItem m_mITestKrc3;
		public MenuItem m_mITestMfc1;
		public MenuItem m_mITestMfc2;
		public MenuItem m_mITestFirstDseNone;
		public MenuItem m_mITestFirstDseAt;
		public MenuItem m_mITestFirstDseIbs;
		public MenuItem m_mITestFirstDsePb;
		public MenuItem m_mITestSecondDseNone;
		public MenuItem m_mITestSecondDseAt;
		public MenuItem m_mITestSecondDseIbs;
		public MenuItem m_mITestSecondDsePb;
		public MenuItem m_mITestFirstRdwNone;
		public MenuItem m_mITestFirstRdw1;
		public MenuItem m_mITestFirstRdw2;
		public MenuItem m_mITestFirstRdwSafe;
		public MenuItem m_mITestSecondRdwNone;
		public MenuItem m_mITestSecondRdw1;
		public MenuItem m_mITestSecondRdw2;
		public MenuItem m_mITestSecondRdwSafe;

		private FormMain m_formMain;

		public MenuKeyBar( FormMain formMain )
		{
			m_formMain = formMain;

			// Dock Left stacks the buttons against the left edge, and TabStop false keeps the Tab
			// key from landing on them.
			buttonMK = new Button[ 8 ];
			for ( int iMenuKey=0; iMenuKey<8; iMenuKey++ )
			{
				buttonMK[ iMenuKey ] = new Button();
				buttonMK[ iMenuKey ].Dock = DockStyle.Left;
				buttonMK[ iMenuKey ].TabStop = false;
				// All eight keys share OnMenuKey, which finds the pressed key through the sender.
				buttonMK[ iMenuKey ].Click += new EventHandler( OnMenuKey );
			}

			// Order matters: InitializeMenus creates the MenuItem objects that
			// ResetLanguageStrings writes texts into, and only then are the menus bound to the
			// keys; calling ResetLanguageStrings first would hit null items.
			InitializeMenus();
			ResetLanguageStrings();
			AppendMenuItemsFunctions();
		}

		private void InitializeMenus()
		{
			// One handler serves every leaf of the Test menu; OnTestMenuItem tells the leaves
			// apart by sender.
			EventHandler ehTest = new EventHandler( OnTestMenuItem );

			// Empty texts are filled from the language table by ResetLanguageStrings, while items
			// given a fixed hardware name such as KRC1 keep that literal text in every language.
			m_mIUserGroup = new MenuItem( "", new EventHandler( OnUserGroup ) );
			m_mILanguage = new MenuItem( "", new EventHandler( OnLanguage ) );
			m_mITree = new MenuItem( "", new EventHandler( OnTree ) );
			m_menuSettings = new ContextMenu( new MenuItem[] { m_mIUserGroup, m_mILanguage, m_mITree } );

			m_mITestNone = new MenuItem( "", ehTest );
			m_mITestKrc1 = new MenuItem( "KRC1", ehTest );
			m_mITestKrc1a = new MenuItem( "KRC1a", ehTest );
			m_mITestKrc2 = new MenuItem( "KRC2", ehTest );
			m_mITestKrc2c = new MenuItem( "KRC2 CX", ehTest );
			m_mITestKrc3 = new MenuItem( "KRC3", ehTest );
			m_mITestMfc1 = new MenuItem( "MFC1", ehTest );
			m_mITestMfc2 = new MenuItem( "MFC2", ehTest );
			// The two DSE and two RDW none items share one language text, keyInfoMissing.
			m_mITestFirstDseNone = new MenuItem( "", ehTest );
			m_mITestFirstDseAt = new MenuItem( "AT", ehTest );
			m_mITestFirstDseIbs = new MenuItem( "IBS", ehTest );
			m_mITestFirstDsePb = new MenuItem( "PB", ehTest );
			m_mITestSecondDseNone = new MenuItem( "", ehTest );
			m_mITestSecondDseAt = new MenuItem( "AT", ehTest );
			m_mITestSecondDseIbs = new MenuItem( "IBS", ehTest );
			m_mITestSecondDsePb = new MenuItem( "PB", ehTest );
			m_mITestFirstRdwNone = new MenuItem( "", ehTest );
			m_mITestFirstRdw1 = new MenuItem( "RDW1", ehTest );
			m_mITestFirstRdw2 = new MenuItem( "RDW2", ehTest );
			m_mITestFirstRdwSafe = new MenuItem( "RDW Safe", ehTest );
			m_mITestSecondRdwNone = new MenuItem( "", ehTest );
			m_mITestSecondRdw1 = new MenuItem( "RDW1", ehTest );
			m_mITestSecondRdw2 = new MenuItem( "RDW2", ehTest );
			m_mITestSecondRdwSafe = new MenuItem( "RDW Safe", ehTest );

			// Group items take no handler and only open their submenu; the MFC group keeps the
			// fixed text MFC and is never relabeled.
			m_mITestKrc = new MenuItem( "", new MenuItem[] {
				m_mITestNone, m_mITestKrc1, m_mITestKrc1a, m_mITestKrc2, m_mITestKrc2c, m_mITestKrc3 } );
			m_mITestMfc = new MenuItem( "MFC", new MenuItem[] { m_mITestMfc1, m_mITestMfc2 } );
			m_mITestFirstDse = new MenuItem( "", new MenuItem[] {
				m_mITestFirstDseNone, m_mITestFirstDseAt, m_mITestFirstDseIbs, m_mITestFirstDsePb } );
			m_mITestSecondDse = new MenuItem( "", new MenuItem[] {
				m_mITestSecondDseNone, m_mITestSecondDseAt, m_mITestSecondDseIbs, m_mITestSecondDsePb } );
			m_mITestFirstRdw = new MenuItem( "", new MenuItem[] {
				m_mITestFirstRdwNone, m_mITestFirstRdw1, m_mITestFirstRdw2, m_mITestFirstRdwSafe } );
			m_mITestSecondRdw = new MenuItem( "", new MenuItem[] {
				m_mITestSecondRdwNone, m_mITestSecondRdw1, m_mITestSecondRdw2, m_mITestSecondRdwSafe } );
			// OnTestMenuItem clears check marks by walking exactly these two levels, groups and
			// then their leaves.
			m_menuTest = new ContextMenu( new MenuItem[] {
				m_mITestKrc, m_mITestMfc, m_mITestFirstDse, m_mITestSecondDse, m_mITestFirstRdw, m_mITestSecondRdw } );
		}

		public void ResetLanguageStrings()
		{
			// Only the two keys that can carry a menu get a text.
			buttonMK[ 0 ].Text = FormMain.GetLangString( "keyMenuSettings" );
			buttonMK[ 1 ].Text = FormMain.GetLangString( "keyMenuTest" );
			// each item names what it switches to
			m_mIUserGroup.Text = FormMain.GetLangString( Global.IsExpert ? "keyMenuUser" : "keyMenuExpert" );
			m_mILanguage.Text = FormMain.GetLangString( m_formMain.isGerman ? "keyMenuEnglish" : "keyMenuGerman" );
			m_mITree.Text = FormMain.GetLangString( m_bTreeShown ? "keyMenuTreeHide" : "keyMenuTreeShow" );

			m_mITestKrc.Text = FormMain.GetLangString( "keyMenuTestController" );
			m_mITestNone.Text = FormMain.GetLangString( "keyMenuTestNone" );
			m_mITestFirstDse.Text = FormMain.GetLangString( "keyDse1" );
			m_mITestSecondDse.Text = FormMain.GetLangString( "keyDse2" );
			m_mITestFirstRdw.Text = FormMain.GetLangString( "keyRdw1" );
			m_mITestSecondRdw.Text = FormMain.GetLangString( "keyRdw2" );
			// Both none entries of each pair share the same text.
			m_mITestFirstDseNone.Text = m_mITestSecondDseNone.Text = FormMain.GetLangString( "keyInfoMissing" );
			m_mITestFirstRdwNone.Text = m_mITestSecondRdwNone.Text = FormMain.GetLangString( "keyInfoMissing" );
		}

		/// <summary>
		/// Binds each menu key to its menu for the current user group
		/// </summary>
		public void AppendMenuItemsFunctions()
		{
			// This runs again on every user group switch, so with Global.IsExpert false the Test
			// key has no menu and clicking it opens nothing.
			buttonMK[ 0 ].ContextMenu = m_menuSettings;
			buttonMK[ 1 ].ContextMenu = Global.IsExpert ? m_menuTest : null;
		}

		// a key with a menu opens it below itself
		private void OnMenuKey( object sender, EventArgs e )
		{
			// The cast holds because only the buttons in buttonMK subscribe to this handler.
			Button buttonMenuKey = (Button) sender;
			if ( buttonMenuKey.ContextMenu != null )
				buttonMenuKey.ContextMenu.Show( buttonMenuKey, new Point( 0, buttonMenuKey.Height ) );
		}

		private void OnUserGroup( object sender, EventArgs e )
		{
			// The flag is flipped first because the title, tree nodes, test check marks, menu
			// binding and labels that follow all read Global.IsExpert.
			Global.IsExpert = !Global.IsExpert;
			m_formMain.SetTitleBar();
			m_formMain.treeView.SetTreeViewNodes();
			m_formMain.CheckTestMenuItems();
			AppendMenuItemsFunctions();
			ResetLanguageStrings();
			// no page or key of the other user group stays
			m_formMain.ShowUserControl( UCSystemInfo.Instance( 0xD0000 ) );
		}

		private void OnLanguage( object sender, EventArgs e )
		{
			// The flag and the thread's UI culture (de or en) change before any text is fetched
			// again, so the form and this bar relabel under the new choice.
			m_formMain.isGerman = !m_formMain.isGerman;
			Thread.CurrentThread.CurrentUICulture = new CultureInfo( m_formMain.isGerman ? "de" : "en" );
			m_formMain.ResetLanguageStrings();
			ResetLanguageStrings();
		}

		private void OnTree( object sender, EventArgs e )
		{
			// The tree is shown or hidden first, and then the item text is refreshed; for example,
			// with the tree hidden the item reads keyMenuTreeShow.
			m_bTreeShown = !m_bTreeShown;
			m_formMain.treeView.ShowTree( m_bTreeShown );
			ResetLanguageStrings();
		}

		/// <summary>
		/// Sets the chosen type in the driver, then refreshes like the System Information Refresh key
		/// </summary>
		private void OnTestMenuItem( object sender, EventArgs e )
		{
			// Each branch compares the sender by reference. The none entry of the controller group
			// resets both the Krc and the Mfc types. A sender that matches no branch changes no
			// type but still clears the checks and refreshes the page.
			if ( sender == m_mITestNone ) { Krc.Type = Krc.EType.None; Mfc.Type = Mfc.EType.None; }
			else if ( sender == m_mITestKrc1 ) Krc.Type = Krc.EType.Krc1;
			else if ( sender == m_mITestKrc1a ) Krc.Type = Krc.EType.Krc1a;
			else if ( sender == m_mITestKrc2 ) Krc.Type = Krc.EType.Krc2;
			else if ( sender == m_mITestKrc2c ) Krc.Type = Krc.EType.Krc2Cx;
			else if ( sender == m_mITestKrc3 ) Krc.Type = Krc.EType.Krc3;
			else if ( sender == m_mITestMfc1 ) Mfc.Type = Mfc.EType.Mfc1;
			else if ( sender == m_mITestMfc2 ) Mfc.Type = Mfc.EType.Mfc2;
			else if ( sender == m_mITestFirstDseNone ) Dse.FirstType = Dse.EType.None;
			else if ( sender == m_mITestFirstDseAt ) Dse.FirstType = Dse.EType.At;
			else if ( sender == m_mITestFirstDseIbs ) Dse.FirstType = Dse.EType.Ibs;
			else if ( sender == m_mITestFirstDsePb ) Dse.FirstType = Dse.EType.Pb;
			else if ( sender == m_mITestSecondDseNone ) Dse.SecondType = Dse.EType.None;
			else if ( sender == m_mITestSecondDseAt ) Dse.SecondType = Dse.EType.At;
			else if ( sender == m_mITestSecondDseIbs ) Dse.SecondType = Dse.EType.Ibs;
			else if ( sender == m_mITestSecondDsePb ) Dse.SecondType = Dse.EType.Pb;
			else if ( sender == m_mITestFirstRdwNone ) Rdw.FirstType = Rdw.EType.None;
			else if ( sender == m_mITestFirstRdw1 ) Rdw.FirstType = Rdw.EType.Rdw1;
			else if ( sender == m_mITestFirstRdw2 ) Rdw.FirstType = Rdw.EType.Rdw2;
			else if ( sender == m_mITestFirstRdwSafe ) Rdw.FirstType = Rdw.EType.RdwSafe;
			else if ( sender == m_mITestSecondRdwNone ) Rdw.SecondType = Rdw.EType.None;
			else if ( sender == m_mITestSecondRdw1 ) Rdw.SecondType = Rdw.EType.Rdw1;
			else if ( sender == m_mITestSecondRdw2 ) Rdw.SecondType = Rdw.EType.Rdw2;
			else if ( sender == m_mITestSecondRdwSafe ) Rdw.SecondType = Rdw.EType.RdwSafe;

			// CheckTestMenuItems only ever checks
			foreach ( MenuItem mIGroup in m_menuTest.MenuItems )
				foreach ( MenuItem mITest in mIGroup.MenuItems )
					mITest.Checked = false;

			// The same page and base address as in OnUserGroup; the cast is needed to call
			// GetSystemInfo, which rereads the page after it is shown.
			UCSystemInfo ucSystemInfo = (UCSystemInfo) UCSystemInfo.Instance( 0xD0000 );
			m_formMain.ShowUserControl( ucSystemInfo );
			ucSystemInfo.GetSystemInfo();
		}
	}
}
