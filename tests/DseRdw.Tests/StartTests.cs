/*
 * xUnit tests that start the main window through the App helper class and check what it shows: the
 * title, the status bar panels, the system information page, the key bar labels and the tree
 * nodes. Other tests set a language value in the user registry, change the static Krc and Dse
 * types before pressing F8, and move focus between the tree and the pages by keys and by
 * selection.
 */
using System.Windows.Forms;
using BelneVel.DseRdw;
using Microsoft.Win32;
using Xunit;

namespace DseRdw.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsWindowStatusAndSystemInformation()
		{
			FormMain formMain = App.Start();

			Assert.Equal("DSE-RDW-Tool", formMain.Text);
			Assert.Equal("Ready", formMain.statusBarPanelText.Text);
			Assert.Equal("Krc3", formMain.statusBarPanelController.Text);
			Assert.StartsWith("Interrupt counter:", formMain.statusBarPanelInterrupt.Text);
			// the counter is set on the window's thread, while it runs its messages
			string strCounter = formMain.statusBarPanelInterrupt.Text;
			// The thread sleeps without running messages, so the counter text must not change
			// during these 300 ms.
			System.Threading.Thread.Sleep(300);
			Assert.Equal(strCounter, formMain.statusBarPanelInterrupt.Text);
			// The condition handed to App.Wait is a changed counter text, and the next assert
			// requires exactly that.
			App.Wait(() => formMain.statusBarPanelInterrupt.Text != strCounter);
			Assert.NotEqual(strCounter, formMain.statusBarPanelInterrupt.Text);
			UCSystemInfo ucSystemInfo = Assert.IsType<UCSystemInfo>(formMain.panelView.Controls[0]);
			// Unlike the other text boxes, tBDriver is read by name through App.Field.
			Assert.Equal("Opened", App.Field<TextBox>(ucSystemInfo, "tBDriver").Text);
			Assert.Equal("MFC 2 (V2.3) Port: 0x300", ucSystemInfo.tBMfcType.Text);
			Assert.Equal("DSE IBS 3", ucSystemInfo.tBDse1.Text);
			Assert.Equal("DSE PB", ucSystemInfo.tBDse2.Text);
			Assert.Equal("Settings", formMain.menuKeyBar.buttonMK[0].Text);
			Assert.Equal("Refresh", formMain.softKeyBar.buttonSK[6].Text);
			// Each numbered DSE entry is followed by its RDW node and its drive bus node, in the
			// order given here.
			Assert.Equal(new[] { "System Information", "MFC2", "1. DSE IBS", "1. RDW2", "1. Drive bus", "2. DSE PB", "2. RDW1", "2. Drive bus" },
				App.Texts(formMain.treeView.Nodes));
		}

		[Fact]
		public void StartsInGermanWhenTheRegistrySaysSeven()
		{
			// CreateSubKey opens the key if it already exists, so this works whether or not the
			// key was there.
			RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\LANDALIA Roboter GmbH\\Database");
			key.SetValue("Language", "7");
			try
			{
				FormMain formMain = App.Start();

				Assert.True(formMain.isGerman);
				Assert.Equal("Bereit", formMain.statusBarPanelText.Text);
				Assert.Equal("Systeminformation", formMain.treeView.Nodes[0].Text);
				Assert.Equal("Aktualisieren", formMain.softKeyBar.buttonSK[6].Text);
				Assert.Equal("Geöffnet", App.Field<TextBox>(formMain.panelView.Controls[0], "tBDriver").Text);
			}
			finally
			{
				// Only the value is deleted, and it happens even when an assert fails; the key
				// itself stays.
				key.DeleteValue("Language");
			}
		}

		[Fact]
		public void F8PressesTheRefreshKeyOfSystemInformation()
		{
			FormMain formMain = App.Start();
			// The types change after the start, so only the refresh that F8 triggers can bring
			// Krc2 and Missing onto the screen.
			Krc.Type = Krc.EType.Krc2;
			Dse.SecondType = Dse.EType.None;

			App.Press(formMain, Keys.F8);

			Assert.Equal("Krc2", formMain.statusBarPanelController.Text);
			Assert.Equal("Missing", ((UCSystemInfo)formMain.panelView.Controls[0]).tBDse2.Text);
			Assert.DoesNotContain("2. DSE PB", App.Texts(formMain.treeView.Nodes));
		}

		[Fact]
		public void APageShownTwiceGetsItsSoftKeysAgain()
		{
			FormMain formMain = App.StartExpert();

			App.Open(formMain, "1. DSE IBS", "DPRAM");
			App.Open(formMain, "1. DSE IBS", "Information");
			// The Information page leaves soft key 2 empty, so a later "Export" means DPRAM set
			// its keys again.
			Assert.Equal("", formMain.softKeyBar.buttonSK[2].Text);
			App.Open(formMain, "1. DSE IBS", "DPRAM");

			Assert.Equal("Export", formMain.softKeyBar.buttonSK[2].Text);
		}

		[Fact]
		public void RightEntersThePageAndLeftReturnsToTheTree()
		{
			FormMain formMain = App.Start();
			MyUserControl page = App.Open(formMain, "1. DSE IBS", "Information");
			formMain.treeView.Select();

			App.Press(formMain.treeView, Keys.Right);
			// Any of these three focus states counts as having entered the page.
			Assert.True(page.ContainsFocus || page == formMain.ActiveControl || page.Contains(formMain.ActiveControl));

			App.Press(formMain, Keys.Left);
			Assert.Same(formMain.treeView, formMain.ActiveControl);
		}

		[Fact]
		public void AClickIntoAPageFocusesWhatWasClicked()
		{
			FormMain formMain = App.Start();
			UCRdwTable page = (UCRdwTable)App.Open(formMain, "1. RDW2", "Table");

			// a mouse click selects the control under the mouse, the page is entered on the way
			page.listTable.Select();
			// DoEvents runs the pending messages so that the focus change reaches the form before
			// ActiveControl is checked.
			Application.DoEvents();

			Assert.Same(page.listTable, page.ActiveControl);
			Assert.Same(page, formMain.ActiveControl);
		}
	}
}
