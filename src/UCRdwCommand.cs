/*
 * Presents a command-entry panel for the RDW hardware at one DSE base address. It shows a list of
 * localized commands, a number box and a parameter box. Picking a list entry copies its two-digit
 * prefix into the number box. The start soft key parses both boxes, checks the parameter's range
 * and passes them to Rdw.CommandRdw, resetting both boxes to 0 when that call returns 0. One
 * shared instance is created on first request, and every request assigns the base address and
 * reloads the language strings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace BelneVel.DseRdw
{
	//=== User Control Rdw Command ===
	public class UCRdwCommand : MyUserControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.Label labelCmd;
		private System.Windows.Forms.ListBox listBox;
		private MyTextBox Param;
		private MyTextBox Command;
		private System.Windows.Forms.Label labelParam;
		private System.Windows.Forms.Label labelNumber;

		/// <summary>
		/// Shared by every Instance call, whatever the base address, so the box contents carry over
		/// from one request to the next.
		/// </summary>
		private static MyUserControl instance;
		//--- C'tor ---
		private UCRdwCommand()
		{
			hwType = HWType.RDW;

			InitializeComponent();
			InitializeTimer(null);

			// This runs before Instance calls Init, so ResetLanguageStrings fills the list again
			// once the base address is assigned.
			PopulateComboBoxCommand();
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if(instance == null)
			{
				instance = new UCRdwCommand();
			}

			// Assign DSE base address
			instance.Init(nDseBaseAdr);

			// Reset language strings
			instance.ResetLanguageStrings();

			return instance;
		}


		private void PopulateComboBoxCommand()
		{
			// The selection is saved first because Clear drops it; it is restored after the
			// rebuild.
			int nSelectedIndex = listBox.SelectedIndex;

			listBox.Items.Clear();
			// The longer list is used only when the board at the current base address reports type
			// Nx4; any other address or type gets the shorter list.
			if(    (m_nDseBaseAdr == 0xD0000 && Rdw.FirstType == Rdw.EType.Nx4)
				|| (m_nDseBaseAdr == 0xD1000 && Rdw.SecondType == Rdw.EType.Nx4))
			{
				listBox.Items.Add(FormMain.GetLangString("keyCommand1" ));
				listBox.Items.Add(FormMain.GetLangString("keyCommand4"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand5"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand6"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand7"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand8"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand10"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand11"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand12"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand13"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand14"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand15"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand16"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand17"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand18"));
			}
			else
			{
				listBox.Items.Add(FormMain.GetLangString("keyCommand1"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand5"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand6"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand7"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand8"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand9"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand10"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand11"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand13"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand18"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand19"));
				listBox.Items.Add(FormMain.GetLangString("keyCommand20"));
			}
			// Restores the old selection, clamped to the new length. For example, index 13 from
			// the 15-entry list becomes min(11, 13) = 11 in the 12-entry list. Setting it raises
			// OnCommandSelect.
			listBox.SelectedIndex = Math.Min(listBox.Items.Count-1, nSelectedIndex);
		}

		private void OnCommandSelect(object sender, System.EventArgs e)
		{
			// Expects each localized command text to start with two digits, so text beginning "05"
			// puts 5 in the number box. Int32.Parse throws on anything else.
			int nCommand = Int32.Parse(listBox.Text.Substring(0, 2));
			Command.Text = nCommand.ToString();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if(this.Visible == true)
			{
				// Both are rebuilt each time the panel is shown, so the list follows the current
				// base address and language.
				InitializeSoftKeys();
				PopulateComboBoxCommand();
			}
		}

		public override void ResetLanguageStrings()
		{
			label.Text		= GetLabelString("keyRdwCommand");
			labelCmd.Text	= FormMain.GetLangString("keyRdwCommandCmd");
			labelParam.Text	= FormMain.GetLangString("keyRdwCommandParam");
			labelNumber.Text= FormMain.GetLangString("keyRdwCommandNumber");
			PopulateComboBoxCommand();
		}

		private void UCRdwCommand_Enter(object sender, System.EventArgs e)
		{
		}

		private void DoRdwCommand()
		{
			int nCommand = 0;
			try
			{
				// Non-integer text is replaced by "?" and the method returns at once, so nothing
				// is sent and the parameter is never read.
				nCommand = Int32.Parse(Command.Text);
			}
			catch
			{
				Command.Text = "?";
				return;
			}

			int nParam = 0;
			try
			{
				nParam = Int32.Parse(Param.Text);
			}
			catch
			{
				Param.Text = "?";
				return;
			}
			// Only the upper bound is checked. A value of 65535 passes and 65536 is turned into
			// "?".
			if(nParam > 0xffff)
			{
				Param.Text = "?";
				return;
			}

			// When CommandRdw returns 0, both boxes are cleared to 0. Any other result leaves the
			// typed values in place.
			if(Rdw.CommandRdw(m_nDseBaseAdr, nCommand, nParam) == 0)
			{
				Param.Text = "0";
				Command.Text = "0";
			}
		}

		//=== Soft Keys ===
		public override void InitializeSoftKeys()
		{
			// Slots 0-2 stay blank. Slots 3-6 focus the list, focus the number box, focus the
			// parameter box, and run the command.
			m_softKey = new SoftKeyTemplate[7];
			m_softKey[0] = new SoftKeyTemplate("", null);
			m_softKey[1] = new SoftKeyTemplate("", null);
			m_softKey[2] = new SoftKeyTemplate("", null);
			m_softKey[3] = new SoftKeyTemplate("keyRdwCommandCmd",		new EventHandler(OnSkCommand));
			m_softKey[4] = new SoftKeyTemplate("keyRdwCommandNumber",	new EventHandler(OnSkNumber));
			m_softKey[5] = new SoftKeyTemplate("keyRdwCommandParam",	new EventHandler(OnSkParam));
			m_softKey[6] = new SoftKeyTemplate("keyRdwCommand",			new EventHandler(OnSkStart));

			SetSoftkeyBar(m_softKey);
		}

		private void OnSkCommand(Object sender, System.EventArgs e)
		{
			listBox.Focus();
			listBox.Select();
		}
		private void OnSkNumber(Object sender, System.EventArgs e)
		{
			Command.Focus();
			Command.Select();
		}
		private void OnSkParam(Object sender, System.EventArgs e)
		{
			Param.Focus();
			Param.Select();
		}
		private void OnSkStart(Object sender, System.EventArgs e)
		{
			((FormMain)Parent.Parent).SetWaitCursor(true);
			// Parent.Parent is cast to FormMain, so the panel must sit two levels below the main
			// form, or the cast throws.
			DoRdwCommand();
			((FormMain)Parent.Parent).SetWaitCursor(false);
		}

		//=== Cleanup ===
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listBox = new System.Windows.Forms.ListBox();
			this.label = new System.Windows.Forms.Label();
			this.labelCmd = new System.Windows.Forms.Label();
			this.Param = new BelneVel.DseRdw.MyTextBox();
			this.Command = new BelneVel.DseRdw.MyTextBox();
			this.labelParam = new System.Windows.Forms.Label();
			this.labelNumber = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// listBox
			// 
			this.listBox.Location = new System.Drawing.Point(80, 32);
			this.listBox.Name = "listBox";
			this.listBox.Size = new System.Drawing.Size(272, 212);
			this.listBox.TabIndex = 1;
			this.listBox.SelectedIndexChanged += new System.EventHandler(this.OnCommandSelect);
			// 
			// label
			// 
			this.label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label.Dock = System.Windows.Forms.DockStyle.Top;
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(746, 23);
			this.label.TabIndex = 0;
			this.label.Text = "label";
			// 
			// labelCmd
			// 
			this.labelCmd.Location = new System.Drawing.Point(8, 32);
			this.labelCmd.Name = "labelCmd";
			this.labelCmd.Size = new System.Drawing.Size(64, 23);
			this.labelCmd.TabIndex = 1;
			this.labelCmd.Text = "Command";
			// 
			// Param
			// 
			this.Param.Location = new System.Drawing.Point(80, 272);
			this.Param.Name = "Param";
			this.Param.Size = new System.Drawing.Size(40, 20);
			this.Param.TabIndex = 999;
			this.Param.Text = "0";
			// 
			// Command
			// 
			this.Command.Location = new System.Drawing.Point(80, 248);
			this.Command.Name = "Command";
			this.Command.Size = new System.Drawing.Size(40, 20);
			this.Command.TabIndex = 2;
			this.Command.Text = "0";
			// 
			// labelParam
			// 
			this.labelParam.Location = new System.Drawing.Point(8, 272);
			this.labelParam.Name = "labelParam";
			this.labelParam.Size = new System.Drawing.Size(64, 23);
			this.labelParam.TabIndex = 7;
			this.labelParam.Text = "Param";
			// 
			// labelNumber
			// 
			this.labelNumber.Location = new System.Drawing.Point(8, 248);
			this.labelNumber.Name = "labelNumber";
			this.labelNumber.Size = new System.Drawing.Size(64, 23);
			this.labelNumber.TabIndex = 8;
			this.labelNumber.Text = "Number";
			// 
			// UCRdwCommand
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labelNumber,
																		  this.labelParam,
																		  this.Command,
																		  this.listBox,
																		  this.Param,
																		  this.labelCmd,
																		  this.label});
			this.Name = "UCRdwCommand";
			this.Size = new System.Drawing.Size(746, 574);
			this.Enter += new System.EventHandler(this.UCRdwCommand_Enter);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
