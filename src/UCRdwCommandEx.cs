/*
 * Holds a single shared RDW panel whose only visible content is a localized title label. Instance
 * creates it on first call, and each call assigns the DSE base address and refreshes the title.
 * Showing the panel installs the same seven-slot soft-key layout as the plain command panel. The
 * start key wraps DoRdwCommand in the main form's wait cursor, while the command, number and
 * parameter keys have empty handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace BelneVel.DseRdw
{
	//=== User Control Rdw Command ===
	public class UCRdwCommandEx : MyUserControl
	{
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label label;

		/// <summary>
		/// Shared by every Instance call, so each base address request reuses and reconfigures this
		/// one control.
		/// </summary>
		private static MyUserControl instance;
		//--- C'tor ---
		private UCRdwCommandEx()
		{
			hwType = HWType.RDW;

			InitializeComponent();
			InitializeTimer(null);
		}

		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if(instance == null)
			{
				instance = new UCRdwCommandEx();
			}

			// Assign DSE base address
			instance.Init(nDseBaseAdr);

			// Reset language strings
			instance.ResetLanguageStrings();

			return instance;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if(this.Visible == true)
			{
				// The soft-key bar is reinstalled each time the panel becomes visible, so the keys
				// shown match this panel.
				InitializeSoftKeys();
			}
		}

		public override void ResetLanguageStrings()
		{
            label.Text = GetLabelString("keyRdwCommandEx");
		}

		private void UCRdwCommand_Enter(object sender, System.EventArgs e)
		{
		}

		private void DoRdwCommand()
		{
		}

		//=== Soft Keys ===
		public override void InitializeSoftKeys()
		{
			// Three blank slots come first, then keys labelled with the command, number, parameter
			// and start strings.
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
		}
		private void OnSkNumber(Object sender, System.EventArgs e)
		{
		}
		private void OnSkParam(Object sender, System.EventArgs e)
		{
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
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label.Dock = System.Windows.Forms.DockStyle.Top;
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(872, 23);
            this.label.TabIndex = 0;
            this.label.Text = "label";
            // 
            // UCRdwCommandEx
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label});
            this.Name = "UCRdwCommandEx";
            this.Size = new System.Drawing.Size(872, 620);
            this.Enter += new System.EventHandler(this.UCRdwCommand_Enter);
            this.ResumeLayout(false);
		}
        #endregion

	}
}
