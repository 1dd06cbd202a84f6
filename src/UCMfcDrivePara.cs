/*
 * Shows a screen that restores all drive parameters from a file named after the robot serial
 * number and lists the outcome on a column of labels. The m_strLabel fields hold language keys
 * rather than texts, so ResetLanguageStrings can translate the results again after a language
 * change. RestoreDrivePara and OnVisibleChanged keep those keys and the label texts in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using BelneVel;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// Summary description for UCMfcDrivePara.
	/// </summary>
	public class UCMfcDrivePara : MyUserControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label;
		/// <summary>
		/// Language key behind label3; when it is null, ResetLanguageStrings leaves the label
		/// blank. m_strLabel4 to m_strLabel7 work the same way for their labels.
		/// </summary>
		public string m_strLabel3;
		public string m_strLabel4;
		public string m_strLabel5;
		public string m_strLabel6;
		public string m_strLabel7;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Name of the last restored file. Before the first restore it is null, and
		/// ResetLanguageStrings then shows only the start text, because C# concatenates null as an
		/// empty string.
		/// </summary>
		public string m_strFilename;

		private static MyUserControl instance;
		#region Konstruktor

		private UCMfcDrivePara()
		{
			hwType = HWType.MFC;

			InitializeComponent();
			InitializeTimer(null);
		}

		/// <summary>
		/// Returns the single shared control, creating it on first use and re-running Init and the
		/// caption update on every call.
		/// </summary>
		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if(instance == null)
				instance = new UCMfcDrivePara();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		#endregion //Konstruktor

		#region UserControl spezifische Deklarationen

		/// <summary>
		/// Sets the user control as visible or invisible.
		/// Overrides existing method in base class.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);
			if(Visible)
			{
				// hier wird bestimmt, welche SoftkeyBar angezeigt wird
				InitializeSoftKeys();
				// Each time the screen is shown, the serial number box is refilled from
				// Dse.RobotSerialNumber and the results of an earlier run are cleared.
				textBox1.Text = Dse.RobotSerialNumber;
				label2.Text = "";
				m_strLabel3 = "";
				label3.Text = "";
				m_strLabel4 = "";
				label4.Text = "";
				m_strLabel5 = "";
				label5.Text = "";
				m_strLabel6 = "";
				label6.Text = "";
				m_strLabel7 = "";
				label7.Text = "";
			}
		}

		#endregion //UserControl spezifische Deklarationen


		public override void ResetLanguageStrings()
		{
			label.Text = GetLabelString("keyMfcDrivePara");
			label1.Text = FormMain.GetLangString("keyMfcRestoreParameterSerial");
			label2.Text = FormMain.GetLangString("keyMfcRestoreParameterStart") + " " + m_strFilename;
			if(m_strLabel3 != null) label3.Text = FormMain.GetLangString(m_strLabel3); else label3.Text = "";
			if(m_strLabel4 != null) label4.Text = FormMain.GetLangString(m_strLabel4); else label4.Text = "";
			if(m_strLabel5 != null) label5.Text = FormMain.GetLangString(m_strLabel5); else label5.Text = "";
			if(m_strLabel6 != null) label6.Text = FormMain.GetLangString(m_strLabel6); else label6.Text = "";
			if(m_strLabel7 != null) label7.Text = FormMain.GetLangString(m_strLabel7); else label7.Text = "";
		}

		#region Aktionen

		#region Access Control
		/// <summary>
		/// Wired to the Enter event in InitializeComponent, so focus lands in the serial number box
		/// when the control is entered.
		/// </summary>
		private void UCMfcDrivePara_Enter(object sender, EventArgs e)
		{
			// Cursor in die Textbox 1 setzen
			textBox1.Select();
		}
		#endregion

		private void RestoreDrivePara()
		{
			label2.Text = "";
			m_strLabel3 = "";
			label3.Text = "";
			m_strLabel4 = "";
			label4.Text = "";
			m_strLabel5 = "";
			label5.Text = "";
			m_strLabel6 = "";
			label6.Text = "";
			m_strLabel7 = "";
			label7.Text = "";

			// The file name is the typed serial number plus .par, so 123456 becomes 123456.par.
			m_strFilename = textBox1.Text + ".par";
			label2.Text = FormMain.GetLangString("keyMfcRestoreParameterStart" )+ " " + m_strFilename;
			string[] strSpindleString = new string[3];
			// strSpindleString is replaced through the out parameter. Its three entries are used
			// below as language keys for labels 5 to 7, whatever the return code.
			int iReturn = DrivePara.RestoreAllDriveParameter(m_nDseBaseAdr, m_strFilename, out strSpindleString);

			// A return of 0 shows the ready and boot texts, -27 and -29 each get their own text,
			// and every other code shows the general error text.
			switch(iReturn)
			{
				case 0:
					m_strLabel3 = "keyMfcRestoreParameterReady";
					label3.Text = FormMain.GetLangString(m_strLabel3);
					m_strLabel4 = "keyMfcRestoreParameterBoot";
					label4.Text = FormMain.GetLangString(m_strLabel4);
					break;
				case -27:
					m_strLabel3 = "keyMfcRestoreParameterNotFound";
					label3.Text = FormMain.GetLangString(m_strLabel3);
					break;
				case -29:
					m_strLabel3 = "keyMfcRestoreParameterNotValid";
					label3.Text = FormMain.GetLangString(m_strLabel3);
					break;
				default:
					m_strLabel3 = "keyMfcRestoreParameterError";
					label3.Text = FormMain.GetLangString(m_strLabel3);
					break;
			}

			m_strLabel5 = strSpindleString[0];
			label5.Text = FormMain.GetLangString(m_strLabel5);
			m_strLabel6 = strSpindleString[1];
			label6.Text = FormMain.GetLangString(m_strLabel6);
			m_strLabel7 = strSpindleString[2];
			label7.Text = FormMain.GetLangString(m_strLabel7);
		}

		public override void InitializeSoftKeys()
		{
			m_softKey = new SoftKeyTemplate[7];
			m_softKey[0] = new SoftKeyTemplate("", null);
			m_softKey[1] = new SoftKeyTemplate("", null);
			m_softKey[2] = new SoftKeyTemplate("", null);
			m_softKey[3] = new SoftKeyTemplate("", null);
			m_softKey[4] = new SoftKeyTemplate("", null);
			m_softKey[5] = new SoftKeyTemplate("", null);
			// Only the last of the seven soft keys is active, and it starts the restore.
			m_softKey[6] = new SoftKeyTemplate("Start", new EventHandler(OnSkStart));
			SetSoftkeyBar(m_softKey);
		}

		private void OnSkStart(object sender, EventArgs e)
		{
			((FormMain)(Parent.Parent)).SetWaitCursor(true);
			// Runs synchronously between the two wait-cursor calls on the FormMain two parents up.
			RestoreDrivePara();
			((FormMain)(Parent.Parent)).SetWaitCursor(false);
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Code, der vom Windows Form-Designer generiert wird
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label.Dock = System.Windows.Forms.DockStyle.Top;
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(785, 23);
			this.label.TabIndex = 0;
			this.label.Text = "label";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 128);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(288, 23);
			this.label4.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 248);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(288, 23);
			this.label5.TabIndex = 3;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 280);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(288, 23);
			this.label6.TabIndex = 4;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 312);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(288, 23);
			this.label7.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Roboter-Seriennummer eingeben:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(288, 23);
			this.label2.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(288, 23);
			this.label3.TabIndex = 3;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(192, 32);
			this.textBox1.Name = "textBox1";
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "";
			// 
			// UCMfcDrivePara
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label7,
																		  this.label6,
																		  this.label5,
																		  this.label4,
																		  this.label3,
																		  this.label2,
																		  this.textBox1,
																		  this.label1,
																		  this.label});
			this.Name = "UCMfcDrivePara";
			this.Size = new System.Drawing.Size(785, 513);
			this.Enter += new System.EventHandler(this.UCMfcDrivePara_Enter);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
