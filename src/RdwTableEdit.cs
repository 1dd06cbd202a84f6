namespace BelneVel.DseRdw
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Editor over the value of the selected RDW table row. Return writes the typed decimal value,
	/// Escape or leaving closes it; the row shows the value at the page's next read.
	/// </summary>
	public class RdwTableEdit : TextBox
	{
		private UCRdwTable	m_ucTable;
		private int			m_nIndex;

		public RdwTableEdit(UCRdwTable ucTable)
		{
			m_ucTable		= ucTable;
			ListView list	= ucTable.listTable;

			if (list.SelectedIndices.Count != 0)
				m_nIndex	= list.SelectedIndices[0];
			else
				m_nIndex	= 0;

			// over the decimal column of the row
			Rectangle rectRow = list.Items[m_nIndex].Bounds;
			this.Bounds		= new Rectangle(rectRow.X + ucTable.TableIndex.Width, rectRow.Y, ucTable.TableDez.Width, rectRow.Height);
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Font		= list.Font;
			this.Text		= list.Items[m_nIndex].SubItems[1].Text;
			list.Controls.Add(this);
			this.SelectAll();
			this.Leave		+= new EventHandler(OnLeave);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			if (keyData == Keys.Return || keyData == Keys.Escape)
				return true;
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyData == Keys.Return)
			{
				// a value that does not parse or leaves the word's range is not written
				short nValue;
				if (Int16.TryParse(Text, out nValue))
				{
					m_ucTable.WriteValue(m_nIndex, nValue);
					CloseEdit();
				}
				e.Handled	= true;
			}
			else if (e.KeyData == Keys.Escape)
			{
				CloseEdit();
				e.Handled	= true;
			}
			base.OnKeyDown(e);
		}

		private void OnLeave(object sender, EventArgs e)
		{
			CloseEdit();
		}

		private void CloseEdit()
		{
			if (Parent == null)
				return;
			ListView list	= m_ucTable.listTable;
			list.Controls.Remove(this);
			list.Focus();
			Dispose();
		}
	}
}
