/*
 * Shows a 512-entry table of signed 16-bit values read from the device at a base address, one list
 * row per entry with index, decimal, hex and a localized description. Instance hands out one
 * shared control rebound to each caller's address. Showing it reads the whole table, refills the
 * rows and starts polling unless single-step mode is set; hiding it stops the timer. Soft keys
 * refresh, export the rows plus a status block to a log file, page through the list and, for
 * expert users, send the table or open RdwTableEdit.
 */
namespace BelneVel.DseRdw
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;

	public class UCRdwTable : MyUserControl
	{
		private System.ComponentModel.Container components = null;

		public  System.Windows.Forms.Label label;
		public System.Windows.Forms.ColumnHeader TableDez;
		public System.Windows.Forms.ColumnHeader TableIndex;
		public System.Windows.Forms.ColumnHeader TableHex;
		public  System.Windows.Forms.ColumnHeader TableDescription;
		public  System.Windows.Forms.ListView listTable;

		/// <summary>
		/// RefillRdwTable indexes this from 0 to 511, so each array returned by GetWholeTable needs
		/// at least 512 entries.
		/// </summary>
		private short[]						m_arTable;
		private static MyUserControl         instance = null;

		private UCRdwTable()
		{
			hwType		= HWType.RDW;
			InitializeComponent();
			InitializeTimer(new EventHandler(OnTimer));

			m_arTable	= new short[512];
			// All 512 rows are created once, so later refills and language resets only change cell
			// text by row index.
			PopulateWithDummies();
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
            {
				instance = new UCRdwTable();		
			}
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		private void PopulateWithDummies()
		{
			for (int i=0; i<512; i++)
			{
				// Row i starts as a placeholder: the index padded to three digits (7 becomes
				// "007"), "00000", "FFFF" and an empty description.
				listTable.Items.Add(new ListViewItem(new string []{i.ToString("D3"), "00000", "FFFF", ""}));
			}
		}

		public override void ResetLanguageStrings()
		{
			label.Text			= GetLabelString("keyRdwTable");
			TableIndex.Text		= FormMain.GetLangString("keyRdwTableIndex");
			TableDez.Text		= FormMain.GetLangString("keyRdwTableDez");
			TableHex.Text		= FormMain.GetLangString("keyRdwTableHex");
			TableDescription.Text = FormMain.GetLangString("keyRdwTableDescription");
			if (listTable.Items.Count != 0)
			{
				for (int i=0; i<512; i++)
				{
					// Each description has its own language key built from the padded index, e.g.
					// row 42 reads "keyIndex042".
					listTable.Items[i].SubItems[3].Text = FormMain.GetLangString("keyIndex" + i.ToString("D3"));
				}
			}
		}

		/// <summary>
		/// Returns the flag from EditRdw unchanged and leaves m_arTable and the rows alone; they
		/// change only on the next read.
		/// </summary>
		public bool	WriteValue(int nIndexSelectedItem, int nNewValue)
		{
			((FormMain)Parent.Parent).SetWaitCursor(true);
			bool bSuccess = Rdw.EditRdw(m_nDseBaseAdr, nIndexSelectedItem, nNewValue);
			((FormMain)Parent.Parent).SetWaitCursor(false);
			return bSuccess;
		}

		private void listView_Resize(object sender, System.EventArgs e)
		{
			// The description column takes the leftover width: with column widths 40, 45 and 40
			// and a list 803 wide it gets 803 - 125 - 25 = 653.
			TableDescription.Width = listTable.Width - (TableIndex.Width + TableDez.Width + TableHex.Width) - 25;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{			
			base.OnVisibleChanged(e);

			if (Visible)
			{
				InitializeSoftKeys();
				((FormMain)Parent.Parent).SetWaitCursor(true);
				// Each show rereads the whole table, so changes made while hidden appear at once
				// rather than at the next tick.
				m_arTable = Rdw.GetWholeTable(m_nDseBaseAdr, true);
				RefillRdwTable();
				((FormMain)Parent.Parent).SetWaitCursor(false);

				// In single-step mode the rows change only on a show or the refresh soft key.
				if (!m_bSingleStep)
					m_timer.Start();
			}
			else
			{
				if (m_timer != null)
					m_timer.Stop(); 
			}
		}

		private void UCRdwTable_Enter(object sender, System.EventArgs e)
		{
			listTable.Select();		
		}

		private void listTable_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Return)
			{
				RdwTableEdit edit	= new RdwTableEdit(this);
				edit.Focus();
			}
		}

		public void RefillRdwTable()
		{
			for (int i=0; i<512; i++)
			{
				// A cell is written only when its text differs, so a poll that finds nothing new
				// touches no rows. Both columns come from the signed value: -1 shows as "-00001"
				// and "FFFF", and 300 as "00300" and "012C".
				if (listTable.Items[i].SubItems[1].Text != m_arTable[i].ToString("D5"))
				{
					listTable.Items[i].SubItems[1].Text = m_arTable[i].ToString("D5");
				}

				if (listTable.Items[i].SubItems[2].Text != m_arTable[i].ToString("X4"))
				{
					listTable.Items[i].SubItems[2].Text = m_arTable[i].ToString("X4");
				}

			}
		}

		public override void InitializeSoftKeys()
		{
			m_softKey					= new SoftKeyTemplate[7];
			InitializeDisplaySk(new EventHandler(OnSkRefresh));
			// Send and modify fill slots 2 and 3 only for expert users. The bar is rebuilt on
			// every show, so a change of expert status takes effect the next time the control
			// appears.
			if (Global.IsExpert)
			{
				m_softKey[2]			= new SoftKeyTemplate("keySkRdwTableSend",  new EventHandler(OnSkRdwTableSend));
				m_softKey[3]			= new SoftKeyTemplate("keySkRdwTableModify", new EventHandler(OnSkRdwTableModify));
			}
			else
			{
				m_softKey[2]			= new SoftKeyTemplate("",	null);
				m_softKey[3]			= new SoftKeyTemplate("",	null);
			}
			m_softKey[4]				= new SoftKeyTemplate("Export",	new EventHandler(OnSkRdwTableExport));
			m_softKey[5]				= new SoftKeyTemplate("keySkRdwTablePgUp", new EventHandler(OnSkRdwTablePgUp));
			m_softKey[6]				= new SoftKeyTemplate("keySkRdwTablePgDown", new EventHandler(OnSkRdwTablePgDn));
			SetSoftkeyBar(m_softKey);
		}

		private void OnTimer(Object sender, EventArgs e)
		{
			m_arTable = Rdw.GetWholeTable(m_nDseBaseAdr, false);
			RefillRdwTable();	
		}

		private void OnSkRefresh(object sender, System.EventArgs e)
		{
			((FormMain)Parent.Parent).SetWaitCursor(true);
			m_arTable = Rdw.GetWholeTable(m_nDseBaseAdr, true);
			RefillRdwTable();
			((FormMain)Parent.Parent).SetWaitCursor(false);
		}

		private void OnSkRdwTableSend(object sender, System.EventArgs e)
		{
			((FormMain)Parent.Parent).SetWaitCursor(true);
			Rdw.SendTableToRdw(m_nDseBaseAdr, 0);
			((FormMain)Parent.Parent).SetWaitCursor(false);
		}

		private void OnSkRdwTableExport(object sender, System.EventArgs e)
		{
			((FormMain)Parent.Parent).SetWaitCursor(true);
			int nAxis;

			string strIndex;
			string strDez;
			string strHex;
			string strDescr;
			// The base address picks the axis number in the file name: 0xD0000 gives RDW1Table.log
			// and any other address gives RDW2Table.log.
			if (m_nDseBaseAdr == 0xD0000u)
				nAxis = 1;
			else
				nAxis = 2;
			// This StreamWriter constructor overwrites an existing file, so each export replaces
			// the earlier log for that axis.
			StreamWriter sw		= new StreamWriter("c:\\krc\\roboter\\log\\RDW" + nAxis.ToString() + "Table.log");
 			sw.WriteLine(FormMain.GetLangString("keyRdwTableIndex") + "\t" + FormMain.GetLangString("keyRdwTableDez") + "\t" + FormMain.GetLangString("keyRdwTableHex") + "\t" + FormMain.GetLangString("keyRdwTableDescription") + "\t" + System.DateTime.Now );
			sw.WriteLine("-------------------------------------------------------------------------------------");
			// The rows are copied from the list text rather than m_arTable, so the file holds
			// exactly what was last displayed.
			for (int i=0; i<512; i++)
			{
				strIndex	= listTable.Items[i].SubItems[0].Text;
				strDez		= listTable.Items[i].SubItems[1].Text;
				strHex		= listTable.Items[i].SubItems[2].Text;
				strDescr	= listTable.Items[i].SubItems[3].Text;
				sw.WriteLine(strIndex + "\t" + strDez + "\t" + strHex + "\t" + strDescr);
			}
			sw.WriteLine();

			string strOrder = FormMain.GetLangString("keyRdwOrder");
			string strAx1 = FormMain.GetLangString("keyRdwAxis1");
			string strAx2 = FormMain.GetLangString("keyRdwAxis2");
			string strAx3 = FormMain.GetLangString("keyRdwAxis3");
			string strAx4 = FormMain.GetLangString("keyRdwAxis4");
			string strAx5 = FormMain.GetLangString("keyRdwAxis5");
			string strAx6 = FormMain.GetLangString("keyRdwAxis6");
			string strAx7 = FormMain.GetLangString("keyRdwAxis7");
			string strAx8 = FormMain.GetLangString("keyRdwAxis8");
			string strValue = FormMain.GetLangString("keyRdwValue");
			string strError = FormMain.GetLangString("keyRdwError");
			string strChecksum = FormMain.GetLangString("keyRdwChecksum");
			string strErrorState = FormMain.GetLangString("keyRdwErrorState");
			string strErrorCounter = FormMain.GetLangString("keyRdwErrorCounter");
			
			// arCom needs at least 14 entries. Entries 0 to 8 go under the order and eight axis
			// headings, 9 to 11 under value, error and checksum, and 12 and 13 on lines of their
			// own, all as four-digit hex.
			ushort[] arCom = Rdw.GetRdwCom(this.m_nDseBaseAdr);

			sw.WriteLine(strOrder + "\t" + strAx1 + "\t" + strAx2 + "\t" + strAx3 + "\t" + strAx4 + "\t" + strAx5 + "\t" + strAx6 + "\t" + strAx7 + "\t" + strAx8 );

			sw.WriteLine(arCom[0].ToString("X4") + "\t" + arCom[1].ToString("X4") + "\t" + arCom[2].ToString("X4") + "\t" + 
						 arCom[3].ToString("X4") + "\t" + arCom[4].ToString("X4") + "\t" + arCom[5].ToString("X4") + "\t" + 
						 arCom[6].ToString("X4") + "\t" + arCom[7].ToString("X4") + "\t" + arCom[8].ToString("X4"));

			sw.WriteLine(strValue + "\t" + strError + "\t" + strChecksum);
			sw.WriteLine(arCom[9].ToString("X4") + "\t" + arCom[10].ToString("X4") + "\t" + arCom[11].ToString("X4"));
			sw.WriteLine();

			sw.WriteLine(strErrorState + "\t" + arCom[12].ToString("X4"));
			sw.WriteLine(strErrorCounter + "\t" + arCom[13].ToString("X4"));


			sw.Close();
			((FormMain)Parent.Parent).SetStatus("keyLogDriveBusSuccesful");
			((FormMain)Parent.Parent).SetWaitCursor(false);
			
		}
		private void OnSkRdwTableModify(object sender, System.EventArgs e)
		{
			RdwTableEdit edit	= new RdwTableEdit(this);
			edit.Focus();
		}

		private void OnSkRdwTablePgUp(object sender, System.EventArgs e)
		{
			int nSelect;
			if (listTable.SelectedItems.Count != 0)
				nSelect			= listTable.SelectedIndices[0];
			else
				nSelect			= 0;

			// The first press moves the selection to the top visible row; a press from there steps
			// 24 rows back, clamped at 0. For example, with the top row at 40, a selection of 50
			// moves to 40 and then to 16.
			if (nSelect == listTable.TopItem.Index)
				nSelect -= 24;
			else
				nSelect  = listTable.TopItem.Index;

			if (nSelect < 0)
				nSelect = 0;
			listTable.Items[nSelect].Selected = true;
			listTable.Items[nSelect].EnsureVisible();	
		}

		private void OnSkRdwTablePgDn(object sender, System.EventArgs e)
		{
			int nSelect;
			if (listTable.SelectedItems.Count != 0)
				nSelect			= listTable.SelectedIndices[0];
			else
				nSelect			= 0;

			// A selection less than 24 rows below the top jumps to that row; one at or past it
			// steps 24 further, clamped at 511. For example, with the top at 0, a selection of 10
			// gives 24 and one of 30 gives 54.
			if ( nSelect >= (listTable.TopItem.Index + 24) )
				nSelect += 24;
			else
				nSelect	 = (listTable.TopItem.Index + 24);

			if (nSelect >= 512)
				nSelect = 511;
			listTable.Items[nSelect].Selected = true;
			listTable.Items[nSelect].EnsureVisible();		

		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);		
		}


		private void InitializeComponent()
		{
			this.TableIndex = new System.Windows.Forms.ColumnHeader();
			this.TableDez = new System.Windows.Forms.ColumnHeader();
			this.label = new System.Windows.Forms.Label();
			this.TableHex = new System.Windows.Forms.ColumnHeader();
			this.listTable = new System.Windows.Forms.ListView();
			this.TableDescription = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// TableIndex
			// 
			this.TableIndex.Text = "keyRdwTableIndex";
			this.TableIndex.Width = 40;
			// 
			// TableDez
			// 
			this.TableDez.Text = "keyRdwTableDez";
			this.TableDez.Width = 45;
			// 
			// label
			// 
			this.label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label.Dock = System.Windows.Forms.DockStyle.Top;
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(803, 23);
			this.label.TabIndex = 2;
			this.label.Text = "label";
			// 
			// TableHex
			// 
			this.TableHex.Text = "keyRdwTableHex";
			this.TableHex.Width = 40;
			// 
			// listTable
			// 
			this.listTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.TableIndex,
																						this.TableDez,
																						this.TableHex,
																						this.TableDescription});
			this.listTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listTable.FullRowSelect = true;
			this.listTable.GridLines = true;
			this.listTable.HideSelection = false;
			this.listTable.Location = new System.Drawing.Point(0, 23);
			this.listTable.MultiSelect = false;
			this.listTable.Name = "listTable";
			this.listTable.Size = new System.Drawing.Size(803, 588);
			this.listTable.TabIndex = 3;
			this.listTable.View = System.Windows.Forms.View.Details;
			this.listTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listTable_KeyDown);
			this.listTable.Resize += new System.EventHandler(this.listView_Resize);
			// 
			// TableDescription
			// 
			this.TableDescription.Text = "keyRdwTableDescription";
			// 
			// UCRdwTable
			// 
			this.Controls.Add(this.listTable);
			this.Controls.Add(this.label);
			this.Name = "UCRdwTable";
			this.Size = new System.Drawing.Size(803, 611);
			this.Enter += new System.EventHandler(this.UCRdwTable_Enter);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
