/*
 * Reads and edits one phase-shift value for the device at the base address given to Instance.
 * Instance keeps one shared control and rebinds it to the latest address on each call. Each time
 * the control is shown it loads the value into the text box. The Apply soft key writes the parsed
 * text, then reads the value back into the box.
 */
namespace BelneVel.DseRdw
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class UCRdwPhaseShift : MyUserControl
	{
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label	labelPhaseShift;
		private System.Windows.Forms.TextBox textBoxPhaseShift;
		private System.Windows.Forms.Label	label;

		private static MyUserControl        instance	= null;

		private UCRdwPhaseShift()
		{
			hwType		= HWType.RDW;
			InitializeComponent();
			InitializeTimer(null);
		}

		/// <summary>
		/// Every caller gets the same object, so a reference obtained earlier is rebound to this
		/// nDseBaseAdr as well.
		/// </summary>
		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if (instance == null)
			{
				instance = new UCRdwPhaseShift();		
			}
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		public override void ResetLanguageStrings()
		{
			label.Text						= GetLabelString("keyRdwPhaseShift");
			labelPhaseShift.Text			= FormMain.GetLangString("keyPhaseShift");
		}

		private void UCRdwPhaseShift_Enter(object sender, System.EventArgs e)
		{
			textBoxPhaseShift.Select();
		}

		/// <summary>
		/// The control must sit two levels below a FormMain, or the Parent.Parent casts here and in
		/// OnApplyPhaseShift throw.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{			
			base.OnVisibleChanged(e);

			if (Visible)
			{
				InitializeSoftKeys();
				((FormMain)Parent.Parent).SetWaitCursor(true);
				GetRdwPhase();
				((FormMain)Parent.Parent).SetWaitCursor(false);
			}
		}

		private void GetRdwPhase()
		{
			textBoxPhaseShift.Text = Rdw.GetRdwPhase(m_nDseBaseAdr, true).ToString();
		}

		private void SetRdwPhase()
		{
			int nValue;
			// Text that is not a whole number, such as "12a", writes nothing; OnApplyPhaseShift
			// then reloads the box with the stored value, so the entry is discarded without a
			// message.
			if (!Int32.TryParse(textBoxPhaseShift.Text, out nValue))
				return;
			Rdw.SetRdwPhase(m_nDseBaseAdr, nValue);
		}

		public override void InitializeSoftKeys()
		{
			// Only the last of the seven slots is live; blank labels with null handlers leave the
			// others inert.
			m_softKey					= new SoftKeyTemplate[7];
			m_softKey[0]				= new SoftKeyTemplate("",		  null);
			m_softKey[1]				= new SoftKeyTemplate("",		  null);
			m_softKey[2]				= new SoftKeyTemplate("",		  null);
			m_softKey[3]				= new SoftKeyTemplate("",		  null);
			m_softKey[4]				= new SoftKeyTemplate("",		  null);
			m_softKey[5]				= new SoftKeyTemplate("",		  null);
			m_softKey[6]				= new SoftKeyTemplate("keySkApply", new EventHandler(OnApplyPhaseShift));
			SetSoftkeyBar(m_softKey);
		}

		private void OnApplyPhaseShift(object sender, System.EventArgs e)
		{
			((FormMain)Parent.Parent).SetWaitCursor(true);
			SetRdwPhase();
			GetRdwPhase();
			((FormMain)Parent.Parent).SetWaitCursor(false);

		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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


		private void InitializeComponent()
		{
			this.label = new System.Windows.Forms.Label();
			this.textBoxPhaseShift = new System.Windows.Forms.TextBox();
			this.labelPhaseShift = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label.Dock = System.Windows.Forms.DockStyle.Top;
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(785, 23);
			this.label.TabIndex = 5;
			this.label.Text = "label";
			// 
			// textBoxPhaseShift
			// 
			this.textBoxPhaseShift.Location = new System.Drawing.Point(160, 32);
			this.textBoxPhaseShift.Name = "textBoxPhaseShift";
			this.textBoxPhaseShift.TabIndex = 1;
			this.textBoxPhaseShift.Text = "";
			// 
			// labelPhaseShift
			// 
			this.labelPhaseShift.Location = new System.Drawing.Point(8, 32);
			this.labelPhaseShift.Name = "labelPhaseShift";
			this.labelPhaseShift.Size = new System.Drawing.Size(152, 23);
			this.labelPhaseShift.TabIndex = 1;
			this.labelPhaseShift.Text = "keyPhaseShift";
			// 
			// UCRdwPhaseShift
			// 
			this.Controls.Add(this.textBoxPhaseShift);
			this.Controls.Add(this.labelPhaseShift);
			this.Controls.Add(this.label);
			this.Name = "UCRdwPhaseShift";
			this.Size = new System.Drawing.Size(785, 513);
			this.Enter += new System.EventHandler(this.UCRdwPhaseShift_Enter);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
