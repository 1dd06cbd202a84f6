/*
 * Checks the drive bus and KPS pages by starting a fresh main window through App, writing words
 * into a board's DPRAM with Dse.EditDpram, opening a tree node and comparing the list cells the
 * page shows. The first board's DPRAM starts at 0xD0000 and the second board's at 0xD1000.
 * Hardware picked from the expert test menu is chosen before the page is opened, so the page
 * opened afterwards reflects that choice.
 */
using BelneVel.DseRdw;
using Xunit;

namespace DseRdw.Tests
{
	public class DriveBusPageTests
	{
		[Fact]
		public void IbsDiagnosticsListTheDevicesAndTheirErrors()
		{
			FormMain formMain = App.Start();
			// Top-level node 4 holds the drive bus entries: two fixed pages followed by one node
			// per device on the shipped hardware.
			Assert.Equal(new[] { "Diagnostics", "Error list", "01-KPS600", "02-KSD1", "03-KSD1", "04-KSD1", "05-KSD1", "06-KSD1", "07-KSD1" },
				App.Texts(formMain.treeView.Nodes[4].Nodes));

			UCValueList page = (UCValueList)App.Open(formMain, "1. Drive bus", "Diagnostics");
			Assert.IsType<UCDriveBusDiagnosticsIbs>(page);
			Assert.Equal("1. Drive bus - Diagnostics", page.label.Text);
			// The list has twelve rows although only seven devices exist; row 11 shows dashes and
			// a zero, the form of an unused slot.
			Assert.Equal(12, page.listValues.Items.Count);
			Assert.Equal(new[] { "02", "KSD1", "12", "1" }, App.Cells(page.listValues)[1]);
			Assert.Equal(new[] { "00", "-----", "----", "0" }, App.Cells(page.listValues)[11]);

			// Offset 0x40 + 2 shows up in row 2 of the error list with the number "3", so the row
			// numbers count from 1.
			Dse.EditDpram(0xD0000, 0x40 + 2, 0x0B21);
			page = (UCValueList)App.Open(formMain, "1. Drive bus", "Error list");
			Assert.Equal(new[] { "3", "0B21" }, App.Cells(page.listValues)[2]);
		}

		[Fact]
		public void DeviceNodeShowsItsValuesAndStateWords()
		{
			FormMain formMain = App.Start();
			// Offset 0x100 + 4 * 3 + 1 is the word that the page for device 03 shows as "State
			// word 2" (hex 00FF).
			Dse.EditDpram(0xD0000, 0x100 + 4 * 3 + 1, 0x00FF);

			UCValueList page = (UCValueList)App.Open(formMain, "1. Drive bus", "03-KSD1");

			Assert.IsType<UCDriveBusDiagnosticsIbsKrc3Info>(page);
			Assert.Equal("1. Drive bus - 03-KSD1", page.label.Text);
			string[][] aastrCell = App.Cells(page.listValues);
			Assert.Equal(new[] { "Number", "03" }, aastrCell[0]);
			Assert.Equal(new[] { "ID code", "12" }, aastrCell[2]);
			Assert.Equal(new[] { "KSD number", "2" }, aastrCell[3]);
			Assert.Equal(new[] { "State word 2", "00FF" }, aastrCell[5]);

			// After an expert restart, picking KRC2 from the test menu makes the same node open
			// the Krc2 info page instead of the Krc3 one.
			formMain = App.StartExpert();
			formMain.menuKeyBar.m_mITestKrc2.PerformClick();
			Assert.IsType<UCDriveBusDiagnosticsIbsKrc2Info>(App.Open(formMain, "1. Drive bus", "03-KSD1"));
		}

		[Fact]
		public void ProfibusAndAtBoardsGetTheirDiagnostics()
		{
			FormMain formMain = App.StartExpert();
			// Offset 0x50 + 3 of the second board appears as the error counter in row 3, in hex (9
			// becomes "0009").
			Dse.EditDpram(0xD1000, 0x50 + 3, 9);
			UCValueList page = (UCValueList)App.Open(formMain, "2. Drive bus", "Diagnostics");
			Assert.IsType<UCDriveBusDiagnosticsPb>(page);
			Assert.Equal(new[] { "Error counter", "0009" }, App.Cells(page.listValues)[3]);

			// With the second board switched to DSE AT, its diagnostics node opens an empty page
			// and the last soft key carries no text.
			formMain.menuKeyBar.m_mITestSecondDseAt.PerformClick();
			Assert.IsType<UCEmpty>(App.Open(formMain, "2. Drive bus", "Diagnostics"));
			Assert.Equal("", formMain.softKeyBar.buttonSK[6].Text);
		}

		[Fact]
		public void KpsResolverRegistersOfAKrc1a()
		{
			FormMain formMain = App.StartExpert();
			formMain.menuKeyBar.m_mITestKrc1a.PerformClick();
			// Offset 0x30 + 7 shows up in row 7 of the resolver list with the number "8".
			Dse.EditDpram(0xD0000, 0x30 + 7, 0x7FFF);

			UCValueList page = (UCValueList)App.Open(formMain, "KPS", "Register resolver");

			Assert.Equal("KPS - Register resolver", page.label.Text);
			Assert.Equal(new[] { "8", "7FFF" }, App.Cells(page.listValues)[7]);
		}
	}
}
