/*
 * Checks the in-place editors of the DPRAM list and of the RDW table list. An editor is added as
 * the list's child control, moves between cells with the arrow keys, writes its word on Return and
 * is removed. A value that does not fit the word is refused and the editor stays open; Escape
 * closes it without writing.
 */
using System.Windows.Forms;
using BelneVel.DseRdw;
using Xunit;

namespace DseRdw.Tests
{
	public class EditorTests
	{
		[Fact]
		public void DpramEditorWritesTheWordOfItsRowAndColumn()
		{
			FormMain formMain = App.StartExpert();
			UCDseDpram page = (UCDseDpram)App.Open(formMain, "1. DSE IBS", "DPRAM");
			page.listDpram.Items[3].Selected = true;

			App.SoftKey(formMain, "Modify");
			// Modify adds a DpramEdit as the list's first child and sets the form's edit flag. Two
			// Rights move it to column 2, and a Left sent to the form rather than to the editor
			// leaves the same editor in place.
			DpramEdit edit = Assert.IsType<DpramEdit>(page.listDpram.Controls[0]);
			Assert.True(formMain.m_bDpramEditActive);
			App.Press(edit, Keys.Right);
			App.Press(edit, Keys.Right);
			App.Press(formMain, Keys.Left);
			Assert.Same(edit, page.listDpram.Controls[0]);
			edit.Text = "ABCD";
			App.Press(edit, Keys.Return);

			Assert.Equal("ABCD", page.listDpram.Items[3].SubItems[3].Text);
			// Row 3, column 2 is word 3 * 8 + 2 = 26 of the board's DPRAM; ABCD as a signed 16-bit
			// word is -21555, which the decimal view shows below.
			Assert.Equal(unchecked((short)0xABCD), Dse.GetDpram(0xD0000)[3 * 8 + 2]);
			Assert.Empty(page.listDpram.Controls);
			Assert.False(formMain.m_bDpramEditActive);
			App.SoftKey(formMain, "Decimal");
			App.SoftKey(formMain, "Refresh");
			Assert.Equal("-21555", page.listDpram.Items[3].SubItems[3].Text);
		}

		[Fact]
		public void EditorsKeepAValueThatDoesNotFitTheWord()
		{
			FormMain formMain = App.StartExpert();
			UCDseDpram page = (UCDseDpram)App.Open(formMain, "1. DSE IBS", "DPRAM");
			App.SoftKey(formMain, "Modify");
			DpramEdit edit = (DpramEdit)page.listDpram.Controls[0];
			// "XYZ", "10000" and "-1" are each refused, and the same editor stays as the list's
			// child.
			foreach (string strValue in new[] { "XYZ", "10000", "-1" })
			{
				edit.Text = strValue;
				App.Press(edit, Keys.Return);
				Assert.Same(edit, page.listDpram.Controls[0]);
			}
			App.Press(edit, Keys.Escape);
			Assert.Empty(page.listDpram.Controls);
			Assert.Equal(0, Dse.GetDpram(0xD0000)[0]);

			UCRdwTable table = (UCRdwTable)App.Open(formMain, "1. RDW2", "Table");
			// Return on the table list opens an RdwTableEdit. 40000 is above 32767, the largest
			// signed 16-bit value; it is refused and entry 0 keeps 0.
			App.Press(table.listTable, Keys.Return);
			RdwTableEdit tableEdit = (RdwTableEdit)table.listTable.Controls[0];
			tableEdit.Text = "40000";
			App.Press(tableEdit, Keys.Return);
			Assert.Same(tableEdit, table.listTable.Controls[0]);
			Assert.Equal(0, Rdw.GetWholeTable(0xD0000, true)[0]);
		}

		[Fact]
		public void RdwTableEditorWritesTheSelectedRow()
		{
			FormMain formMain = App.StartExpert();
			UCRdwTable page = (UCRdwTable)App.Open(formMain, "1. RDW2", "Table");
			page.listTable.Items[5].Selected = true;

			// 1234 goes into row 5 and shows as "01234" after Refresh. After Send, the Checksum
			// row reads 04D2, which is 1234 in hex because every other entry is 0.
			App.Press(page.listTable, Keys.Return);
			RdwTableEdit edit = Assert.IsType<RdwTableEdit>(page.listTable.Controls[0]);
			edit.Text = "1234";
			App.Press(edit, Keys.Return);
			Assert.Empty(page.listTable.Controls);
			App.SoftKey(formMain, "Refresh");

			Assert.Equal("01234", page.listTable.Items[5].SubItems[1].Text);
			App.SoftKey(formMain, "Send");
			App.Open(formMain, "1. RDW2", "Check communication");
			Assert.Equal("04D2", App.Cells(((UCValueList)formMain.panelView.Controls[0]).listValues)[11][1]);
		}
	}
}
