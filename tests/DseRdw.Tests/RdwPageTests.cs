using System.IO;
using System.Windows.Forms;
using BelneVel.DseRdw;
using Xunit;

namespace DseRdw.Tests
{
	public class RdwPageTests
	{
		/// <summary>
		/// Reads one cell of the value list currently in the view, so it must follow an Open of
		/// such a page.
		/// </summary>
		private static string Cell(FormMain formMain, int nRow, int nColumn)
		{
			return App.Cells(((UCValueList)formMain.panelView.Controls[0]).listValues)[nRow][nColumn];
		}

		[Fact]
		public void TableSendsAndExportsWhatTheBoardHolds()
		{
			FormMain formMain = App.StartExpert();
			// Entry 3 holds 100, shown as "00100" in decimal and "0064" in hex; entry 4 holds -1.
			Rdw.EditRdw(0xD0000, 3, 100);
			Rdw.EditRdw(0xD0000, 4, -1);
			UCRdwTable page = (UCRdwTable)App.Open(formMain, "1. RDW2", "Table");
			Assert.Equal("1. RDW - Table", page.label.Text);
			Assert.Equal("00100", page.listTable.Items[3].SubItems[1].Text);
			Assert.Equal("0064", page.listTable.Items[3].SubItems[2].Text);

			// The checksum is 0 before Send. After Send it is 100 + (-1) = 99, hex 0063, since
			// every other entry is 0.
			App.Open(formMain, "1. RDW2", "Check communication");
			Assert.Equal(new[] { "Checksum", "0000" }, App.Cells(((UCValueList)formMain.panelView.Controls[0]).listValues)[11]);
			App.Open(formMain, "1. RDW2", "Table");
			App.SoftKey(formMain, "Send");
			App.Open(formMain, "1. RDW2", "Check communication");
			Assert.Equal("0063", Cell(formMain, 11, 1));

			App.Open(formMain, "1. RDW2", "Table");
			// Page down moves the selection to row 24.
			App.SoftKey(formMain, "Page down");
			Assert.Equal(24, page.listTable.SelectedIndices[0]);
			App.SoftKey(formMain, "Export");
			string[] astrLine = File.ReadAllLines("c:\\krc\\roboter\\log\\RDW1Table.log");
			Assert.Equal("003\t00100\t0064\tkeyIndex003", astrLine[2 + 3]);
			Assert.Equal("0000\t0000\t0063", astrLine[2 + 512 + 4]);
		}

		[Fact]
		public void CommandSendsTheChosenCommandAndRejectsBadInput()
		{
			FormMain formMain = App.StartExpert();
			MyUserControl page = App.Open(formMain, "2. RDW1", "Command");
			ListBox listBox = App.Field<ListBox>(page, "listBox");
			TextBox command = App.Field<MyTextBox>(page, "Command");
			TextBox param = App.Field<MyTextBox>(page, "Param");
			// The command list holds twelve entries; selecting entry 5 puts command 9 into the
			// command box.
			Assert.Equal(12, listBox.Items.Count);

			listBox.SelectedIndex = 5;
			Assert.Equal("9", command.Text);
			param.Text = "300";
			// F8 sends command 9 with parameter 300 and resets both boxes to 0. The board then
			// shows order 0009 in row 0 and 012C (300) in row 9.
			App.Press(formMain, Keys.F8);
			Assert.Equal("0", command.Text);
			Assert.Equal("0", param.Text);
			App.Open(formMain, "2. RDW1", "Check communication");
			Assert.Equal("0009", Cell(formMain, 0, 1));
			Assert.Equal("012C", Cell(formMain, 9, 1));

			page = App.Open(formMain, "2. RDW1", "Command");
			// 70000 does not fit 16 bits and "x" is not a number; each is replaced by "?" and
			// nothing is sent.
			param.Text = "70000";
			App.Press(formMain, Keys.F8);
			Assert.Equal("?", param.Text);
			command.Text = "x";
			App.Press(formMain, Keys.F8);
			Assert.Equal("?", command.Text);
			// Command 21 with parameter 1 leaves "21" in the box, unlike command 9, and appears in
			// rows 10 and 13 instead of rows 0 and 9.
			command.Text = "21";
			param.Text = "1";
			App.Press(formMain, Keys.F8);
			Assert.Equal("21", command.Text);
			App.Open(formMain, "2. RDW1", "Check communication");
			Assert.Equal(new[] { "0015", "0001" }, new[] { Cell(formMain, 10, 1), Cell(formMain, 13, 1) });
		}

		[Fact]
		public void PhaseShiftIsAppliedAndReadBack()
		{
			FormMain formMain = App.StartExpert();
			MyUserControl page = App.Open(formMain, "2. RDW1", "Phase shift");
			TextBox textBox = App.Field<TextBox>(page, "textBoxPhaseShift");
			Assert.Equal("0", textBox.Text);

			// The applied 17 is read back from the board after the page is left and opened again.
			textBox.Text = "17";
			App.SoftKey(formMain, "Apply");
			App.Open(formMain, "2. RDW1", "Table");
			App.Open(formMain, "2. RDW1", "Phase shift");

			Assert.Equal("17", textBox.Text);
		}

		[Fact]
		public void OffsetSymmetryHardwareAndTemperatureShowTheBoardsWords()
		{
			FormMain formMain = App.StartExpert();
			// Offsets 0x10 + 2 and 0x10 + 3 of the second board are axis 2's offset and symmetry,
			// while the first board's axis 2 stays 0. Offset 0x2C of the first board is its
			// temperature.
			Dse.EditDpram(0xD1000, 0x10 + 2, -5);
			Dse.EditDpram(0xD1000, 0x10 + 3, 7);
			Dse.EditDpram(0xD0000, 0x2C, 41);

			App.Open(formMain, "2. RDW1", "Offset/Symmetry");
			Assert.Equal(new[] { "Axis 2", "-5", "7" }, App.Cells(((UCValueList)formMain.panelView.Controls[0]).listValues)[1]);
			App.Open(formMain, "1. RDW2", "Offset/Symmetry");
			Assert.Equal("0", Cell(formMain, 1, 1));

			App.Open(formMain, "1. RDW2", "Hardware configuration");
			// The first word of the hardware configuration is 2 for the RDW2 board and 1 for the
			// RDW1 board.
			Assert.Equal("0002", Cell(formMain, 0, 1));
			App.Open(formMain, "2. RDW1", "Hardware configuration");
			Assert.Equal("0001", Cell(formMain, 0, 1));

			App.Open(formMain, "1. RDW2", "Temperature");
			Assert.Equal("41", Cell(formMain, 0, 1));
			// A new temperature word shows only after Refresh.
			Dse.EditDpram(0xD0000, 0x2C, 43);
			App.SoftKey(formMain, "Refresh");
			Assert.Equal("43", Cell(formMain, 0, 1));
		}

		[Fact]
		public void CheckCommunicationFollowsTheBoardContinuously()
		{
			FormMain formMain = App.Start();
			App.Open(formMain, "1. RDW2", "Check communication");
			Assert.Equal(new[] { "Order", "Axis 1", "Axis 2" }, new[] { Cell(formMain, 0, 0), Cell(formMain, 1, 0), Cell(formMain, 2, 0) });

			// User mode is enough for this page. Once Continuous is on, an order sent with
			// CommandRdw shows up in row 0 within App.Wait's one second, and Stop then ends the
			// reading.
			App.SoftKey(formMain, "Continuous");
			Rdw.CommandRdw(0xD0000, 7, 2);
			App.Wait(() => Cell(formMain, 0, 1) == "0007");
			Assert.Equal("0007", Cell(formMain, 0, 1));
			App.SoftKey(formMain, "Stop");
		}
	}
}
