/*
 * A singleton control that parses a servo file, whose path the operator types in, and lists its
 * entries. Instance builds the control once and reloads its base address and texts on each call.
 * The E7 soft key is installed each time the control is shown, and it runs OnStart, which calls
 * Start while the main form shows a wait cursor. Start opens the file and passes the reader to
 * ServoFile.ParseServoFile. It then shows a status message and one list row per parsed entry.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelneVel.DseRdw {
	public class UCMfcServoTest : MyUserControl {
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelMsg;
		private System.Windows.Forms.TextBox textBox;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Shared by all calls to Instance; with the constructor private, Instance is the only way
		/// to obtain the control.
		/// </summary>
		private static MyUserControl instance = null;

		private UCMfcServoTest() {
			hwType = HWType.MFC;
			InitializeComponent();
			InitializeTimer(null);
		}

		/// <summary>
		/// Creates the control on the first call only; every call re-runs Init with the given
		/// address and reloads the texts, so a later call retargets the same control.
		/// </summary>
		public static MyUserControl Instance(uint nDseBaseAdr) {
			if (instance == null) instance = new UCMfcServoTest();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}
		
		/// <summary>
		/// The soft key bar is rebuilt whenever the control becomes visible.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e) {
			base.OnVisibleChanged (e);
			if (Visible) InitializeSoftKeys();
		}    

		public override void ResetLanguageStrings() {
			label.Text = FormMain.GetLangString("keyMfcServoTest");
			groupBox1.Text = FormMain.GetLangString("keyMfcServoFileName");
		}

		/// <summary>
		/// The message and list are cleared first so rows from an earlier run never mix with this
		/// one; an empty path stops before any file access.
		/// </summary>
		public void Start() {
			labelMsg.Text = "";
			listView.Items.Clear();
			if (textBox.Text == "") { 
				labelMsg.Text = FormMain.GetLangString("keyMfcServoTestNoFile"); 
 				return; 
			}
			System.IO.StreamReader file;
			try { 
				file = new System.IO.StreamReader(textBox.Text);
			} catch {
				labelMsg.Text = FormMain.GetLangString("keyMfcServoTestFileNotFound");
				return;
			}
			ArrayList memberSet = new ArrayList();
			int ret;
			ret = ServoFile.ParseServoFile(file, ref memberSet);
			// A nonzero result is cast to ServoFile.Error to show its name, and memberSet.Count is
			// shown as the line number.
			if (ret != 0) {
				labelMsg.Text = ((ServoFile.Error)ret).ToString() + " "+ FormMain.GetLangString("keyMfcServoTestLine") + " " + memberSet.Count + ". " + FormMain.GetLangString("keyMfcServoTestError");				
			}
			else {
				labelMsg.Text = FormMain.GetLangString("keyMfcServoTestSucceeded");
			}
			// Rows are added even after a failed parse, so entries read before the error stay
			// visible; each entry is a string array whose first four items fill Type, Cmd, Sub and
			// Value, with the index i in "#".
			for (int i=0; i<memberSet.Count; i++) listView.Items.Add( new ListViewItem(new string[]{i.ToString(), ((string[])memberSet[i])[0], ((string[])memberSet[i])[1], ((string[])memberSet[i])[2], ((string[])memberSet[i])[3]}));
			
			file.Close();
		}

 		/// <summary>
 		/// Only E7 has a handler; E1 to E6 stay blank.
 		/// </summary>
 		public override void InitializeSoftKeys()
 		{
			m_softKey = new SoftKeyTemplate[7];
			m_softKey[0] = new SoftKeyTemplate("", null);									// E1
			m_softKey[1] = new SoftKeyTemplate("", null);									// E2
			m_softKey[2] = new SoftKeyTemplate("", null);									// E3
			m_softKey[3] = new SoftKeyTemplate("", null);									// E4
			m_softKey[4] = new SoftKeyTemplate("", null);									// E5
			m_softKey[5] = new SoftKeyTemplate("", null);									// E6
			m_softKey[6] = new SoftKeyTemplate("keyMfcStartTest", new EventHandler(OnStart));		// E7
			SetSoftkeyBar(m_softKey);
		}

		/// <summary>
		/// Parent.Parent is cast to FormMain, so the control must sit two levels below the main
		/// form.
		/// </summary>
		private void OnStart(object sender, System.EventArgs e) {
			((FormMain)Parent.Parent).SetWaitCursor(true);
			Start();
			((FormMain)Parent.Parent).SetWaitCursor(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
			this.label = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBox = new System.Windows.Forms.TextBox();
			this.labelMsg = new System.Windows.Forms.Label();
			this.listView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label.Dock = System.Windows.Forms.DockStyle.Top;
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(785, 23);
			this.label.TabIndex = 1;
			this.label.Text = "label";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {this.textBox});
			this.groupBox1.Location = new System.Drawing.Point(8, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 56);
			this.groupBox1.TabIndex = 1000;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Servo-Filename";
			// 
			// textBox
			// 
			this.textBox.Location = new System.Drawing.Point(16, 24);
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(256, 20);
			this.textBox.TabIndex = 1;
			this.textBox.Text = "";
			// 
			// labelMsg
			// 
			this.labelMsg.Location = new System.Drawing.Point(8, 328);
			this.labelMsg.Name = "labelMsg";
			this.labelMsg.Size = new System.Drawing.Size(288, 80);
			this.labelMsg.TabIndex = 1005;
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader1,
																					   this.columnHeader2,
																					   this.columnHeader3,
																					   this.columnHeader4,
																					   this.columnHeader5});
			this.listView.Location = new System.Drawing.Point(8, 96);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(288, 224);
			this.listView.TabIndex = 2;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "#";
			this.columnHeader1.Width = 30;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Type";
			this.columnHeader2.Width = 70;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Cmd";
			this.columnHeader3.Width = 40;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Sub";
			this.columnHeader4.Width = 35;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Value";
			this.columnHeader5.Width = 80;
			// 
			// UCMfcServoTest
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.listView,
																		  this.labelMsg,
																		  this.groupBox1,
																		  this.label});
			this.Name = "UCMfcServoTest";
			this.Size = new System.Drawing.Size(785, 513);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
