/*
 * Checks the settings menu behind the first menu key and the test menu behind the second one. The
 * Settings helper returns item n of the settings menu: item 0 toggles user and expert mode, item 1
 * the language, item 2 the tree. Each toggle is clicked twice to see the window return to where it
 * started. Test menu choices switch the emulated hardware and redraw the tree and the view at
 * once.
 */
using System.Windows.Forms;
using BelneVel.DseRdw;
using Xunit;

namespace DseRdw.Tests
{
	public class MenuTests
	{
		private static MenuItem Settings(FormMain formMain, int nItem)
		{
			return formMain.menuKeyBar.buttonMK[0].ContextMenu.MenuItems[nItem];
		}

		[Fact]
		public void UserGroupSwitchesExpertPagesTitleAndTestMenu()
		{
			FormMain formMain = App.Start();
			// In user mode the second menu key has no menu, and the DSE node lists only
			// Information.
			Assert.Null(formMain.menuKeyBar.buttonMK[1].ContextMenu);
			Assert.Equal(new[] { "Information" }, App.Texts(formMain.treeView.Nodes[2].Nodes));

			// Expert mode changes the title and adds pages, with DPRAM drawn in red. It gives the
			// second key its test menu with KRC3 checked, and the RDW table gets Send on the third
			// soft key.
			Settings(formMain, 0).PerformClick();

			Assert.Equal("DSE-RDW-Tool - Expert", formMain.Text);
			Assert.Equal(new[] { "Information", "Mastering", "DPRAM", "Robot runtime" }, App.Texts(formMain.treeView.Nodes[2].Nodes));
			Assert.Equal(System.Drawing.Color.Red, formMain.treeView.Nodes[2].Nodes[2].ForeColor);
			Assert.NotNull(formMain.menuKeyBar.buttonMK[1].ContextMenu);
			Assert.True(formMain.menuKeyBar.m_mITestKrc3.Checked);
			App.Open(formMain, "1. RDW2", "Table");
			Assert.Equal("Send", formMain.softKeyBar.buttonSK[2].Text);

			// Back in user mode, the view returns to System Information, and Send stays missing
			// even when the table is opened again.
			Settings(formMain, 0).PerformClick();

			Assert.Equal("DSE-RDW-Tool", formMain.Text);
			Assert.Null(formMain.menuKeyBar.buttonMK[1].ContextMenu);
			Assert.IsType<UCSystemInfo>(formMain.panelView.Controls[0]);
			Assert.Equal("", formMain.softKeyBar.buttonSK[2].Text);
			App.Open(formMain, "1. RDW2", "Table");
			Assert.Equal("", formMain.softKeyBar.buttonSK[2].Text);
		}

		[Fact]
		public void LanguageSwitchTranslatesEveryVisibleText()
		{
			FormMain formMain = App.Start();
			App.Open(formMain, "1. DSE IBS", "Information");

			// In German the tree, page title and labels change, while "Information" and "1. DSE -
			// Information" read the same in both languages. The language item then offers English.
			Settings(formMain, 1).PerformClick();

			Assert.True(formMain.isGerman);
			Assert.Equal("Systeminformation", formMain.treeView.Nodes[0].Text);
			Assert.Equal("Information", formMain.treeView.Nodes[2].Nodes[0].Text);
			Assert.Equal("1. DSE - Information", App.Field<Label>(formMain.panelView.Controls[0], "label").Text);
			Assert.Equal("Prozessor", App.Field<Label>(formMain.panelView.Controls[0], "labelDseInfoProcessor").Text);
			Assert.Equal("Einstellungen", formMain.menuKeyBar.buttonMK[0].Text);
			Assert.Equal("Sprache: Englisch", Settings(formMain, 1).Text);

			Settings(formMain, 1).PerformClick();

			Assert.False(formMain.isGerman);
			Assert.Equal("Processor", App.Field<Label>(formMain.panelView.Controls[0], "labelDseInfoProcessor").Text);
			Assert.Equal("Language: German", Settings(formMain, 1).Text);
		}

		[Fact]
		public void TreeHidesAndComesBackAtItsLastWidth()
		{
			FormMain formMain = App.Start();
			// Hiding sets the tree panel's width to 0; showing it again restores the 180 set
			// before.
			formMain.panelTree.Width = 180;

			Settings(formMain, 2).PerformClick();
			Assert.Equal(0, formMain.panelTree.Width);
			Assert.Equal("Show tree", Settings(formMain, 2).Text);

			Settings(formMain, 2).PerformClick();
			Assert.Equal(180, formMain.panelTree.Width);
		}

		[Fact]
		public void TestMenuEmulatesHardwareAndShowsItAtOnce()
		{
			FormMain formMain = App.StartExpert();
			App.Open(formMain, "1. DSE IBS", "DPRAM");

			// Picking KRC2 unchecks KRC3, so only one control type is checked. The view switches
			// to System Information with the new hardware, and the tree is rebuilt with DSE AT and
			// RDW1 nodes, RDW1 offering Phase shift.
			formMain.menuKeyBar.m_mITestKrc2.PerformClick();
			formMain.menuKeyBar.m_mITestFirstDseAt.PerformClick();
			formMain.menuKeyBar.m_mITestFirstRdw1.PerformClick();

			Assert.True(formMain.menuKeyBar.m_mITestKrc2.Checked);
			Assert.False(formMain.menuKeyBar.m_mITestKrc3.Checked);
			Assert.True(formMain.menuKeyBar.m_mITestFirstDseAt.Checked);
			Assert.True(formMain.menuKeyBar.m_mITestFirstRdw1.Checked);
			UCSystemInfo ucSystemInfo = Assert.IsType<UCSystemInfo>(formMain.panelView.Controls[0]);
			Assert.Equal("Krc2", ucSystemInfo.tBControlType.Text);
			Assert.Equal("DSE AT", ucSystemInfo.tBDse1.Text);
			Assert.Equal("Krc2", formMain.statusBarPanelController.Text);
			Assert.Equal(new[] { "System Information", "MFC2", "1. DSE AT", "1. RDW1", "1. Drive bus", "2. DSE PB", "2. RDW1", "2. Drive bus" },
				App.Texts(formMain.treeView.Nodes));
			Assert.Contains("Phase shift", App.Texts(formMain.treeView.Nodes[3].Nodes));
		}
	}
}
