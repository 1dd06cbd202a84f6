/*
 * Checks the DSE board pages: information, DPRAM view and export, continuous display, battery,
 * robot runtime and mastering. Most checks start in expert mode because the user mode tree lists
 * only Information under a DSE node, as MenuTests shows. Soft keys are pressed by their text,
 * which App maps to F2 and the keys after it. Results are read back from page controls found by
 * field name.
 */
using System.IO;
using System.Windows.Forms;
using BelneVel.DseRdw;
using Xunit;

namespace DseRdw.Tests
{
	public class DsePageTests
	{
		[Fact]
		public void InformationShowsTheBoardItWasOpenedOn()
		{
			FormMain formMain = App.Start();

			// The page object from this first Open is read again after the second Open, so the
			// same page instance is reused for both boards and fills itself for the board it was
			// opened on.
			MyUserControl page = App.Open(formMain, "1. DSE IBS", "Information");
			Assert.Equal("1. DSE - Information", App.Field<Label>(page, "label").Text);
			Assert.Equal("DSE IBS 3", App.Field<TextBox>(page, "textBoxDseHardware").Text);
			Assert.Equal("25 MHz", App.Field<TextBox>(page, "textBoxDseProcessor").Text);

			App.Open(formMain, "2. DSE PB", "Information");
			Assert.Equal("2. DSE - Information", App.Field<Label>(page, "label").Text);
			Assert.Equal("DSE PB", App.Field<TextBox>(page, "textBoxDseHardware").Text);
			Assert.Equal("2.2", App.Field<TextBox>(page, "textBoxClpd").Text);
		}

		[Fact]
		public void DpramShowsHexOrDecimalPagesAndExports()
		{
			FormMain formMain = App.StartExpert();
			// With eight words per row, offset 9 is word 1 of row 1, which is sub-item 2 because
			// sub-item 0 holds the address; in hex, -2 shows as its 16-bit form FFFE.
			Dse.EditDpram(0xD0000, 9, -2);
			UCDseDpram page = (UCDseDpram)App.Open(formMain, "1. DSE IBS", "DPRAM");
			Assert.Equal("FFFE", page.listDpram.Items[1].SubItems[2].Text);

			// Refresh redraws the list in decimal, where -2 is padded to "-00002", and the fourth
			// soft key then offers Hex to switch back.
			App.SoftKey(formMain, "Decimal");
			App.SoftKey(formMain, "Refresh");
			Assert.Equal("-00002", page.listDpram.Items[1].SubItems[2].Text);
			Assert.Equal("Hex", formMain.softKeyBar.buttonSK[3].Text);

			// Page down moves the selection away from row 0; two Page ups after a single Page down
			// still end at row 0, so paging up stops at the top.
			App.SoftKey(formMain, "Page down");
			Assert.True(page.listDpram.SelectedIndices[0] > 0);
			App.SoftKey(formMain, "Page up");
			App.SoftKey(formMain, "Page up");
			Assert.Equal(0, page.listDpram.SelectedIndices[0]);

			App.SoftKey(formMain, "Export");
			string[] astrLine = File.ReadAllLines("c:\\krc\\roboter\\log\\DSE1DPRAM.log");
			Assert.Equal(2 + 256, astrLine.Length);
			Assert.StartsWith("D0010\t00000\t-00002\t", astrLine[3]);
			Assert.Equal("Log file written", formMain.statusBarPanelText.Text);
		}

		[Fact]
		public void ContinuousDisplayReadsTheDpramUntilStopped()
		{
			FormMain formMain = App.StartExpert();
			UCDseDpram page = (UCDseDpram)App.Open(formMain, "2. DSE PB", "DPRAM");
			Assert.Equal("D1000", page.listDpram.Items[0].Text);

			// Continuous disables the second soft key, and the timer picks up the new DPRAM word
			// within App.Wait's one second.
			App.SoftKey(formMain, "Continuous");
			Assert.False(formMain.softKeyBar.buttonSK[1].Enabled);
			Dse.EditDpram(0xD1000, 0, 0x1234);
			App.Wait(() => page.listDpram.Items[0].SubItems[1].Text == "1234");

			// After Stop the key is enabled again, and a full second of waiting (the condition
			// never holds) leaves the old value, so reading has ended.
			App.SoftKey(formMain, "Stop");
			Assert.True(formMain.softKeyBar.buttonSK[1].Enabled);
			Dse.EditDpram(0xD1000, 0, 0x4321);
			App.Wait(() => false);
			Assert.Equal("1234", page.listDpram.Items[0].SubItems[1].Text);
		}

		[Fact]
		public void BatteryPowerOffTakesTheBoardDown()
		{
			FormMain formMain = App.StartExpert();
			formMain.menuKeyBar.m_mITestKrc2.PerformClick();
			App.Open(formMain, "2. DSE PB", "Battery");

			// Battery off on the second board under KRC2; after F8 on System Information, only the
			// second board reads "Not booted".
			App.SoftKey(formMain, "Battery off");

			App.Open(formMain, "System Information");
			App.Press(formMain, Keys.F8);
			UCSystemInfo ucSystemInfo = (UCSystemInfo)formMain.panelView.Controls[0];
			Assert.Equal("Not booted", App.Field<TextBox>(ucSystemInfo, "tBDse2Status").Text);
			Assert.Equal("Booted", App.Field<TextBox>(ucSystemInfo, "tBDse1Status").Text);
		}

		[Fact]
		public void RobotRuntimeIsWrittenAndReadBackPerBoard()
		{
			FormMain formMain = App.StartExpert();
			MyUserControl page = App.Open(formMain, "1. DSE IBS", "Robot runtime");
			TextBox textBox = App.Field<TextBox>(page, "textBoxRobRunTime");
			Assert.Equal("0", textBox.Text);

			// The value applied on the first board is not shown for the second board, and it comes
			// back when the first board is opened again; the same text box is reused throughout.
			textBox.Text = "4711";
			App.SoftKey(formMain, "Apply");
			App.Open(formMain, "2. DSE PB", "Robot runtime");
			Assert.Equal("0", textBox.Text);
			App.Open(formMain, "1. DSE IBS", "Robot runtime");

			Assert.Equal("4711", textBox.Text);

			// Input that is not a number is refused: the box goes back to the stored 4711 and the
			// form's cursor is the default one.
			textBox.Text = "47a1";
			App.SoftKey(formMain, "Apply");
			Assert.Equal("4711", textBox.Text);
			Assert.Equal(Cursors.Default, formMain.Cursor);
		}

		[Fact]
		public void MasteringShowsTheAxesOfTheBoard()
		{
			FormMain formMain = App.StartExpert();
			// Offset 0x20 + 5 on the second board is axis 6 (row 5) of the mastering list, shown
			// in decimal.
			Dse.EditDpram(0xD1000, 0x20 + 5, 1500);

			UCValueList page = (UCValueList)App.Open(formMain, "2. DSE PB", "Mastering");

			Assert.Equal("2. DSE - Mastering", page.label.Text);
			Assert.Equal(8, page.listValues.Items.Count);
			Assert.Equal(new[] { "Axis 6", "1500" }, App.Cells(page.listValues)[5]);
			Assert.Equal("Refresh", formMain.softKeyBar.buttonSK[6].Text);
		}
	}
}
