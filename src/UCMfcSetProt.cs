/*
 * A singleton control that reads a drive's serial number and model words through SetProt and
 * writes new values the operator types in. Start takes the DPRAM base address and drive number
 * from the radio buttons and reads the current values so they can be shown in error messages. It
 * then validates the two text boxes. For models 6 and 12 it enters download firmware mode, checks
 * the drive mode, writes the serial number and model, saves to flash and leaves the mode. After
 * the mode has been entered, each failure before the final exit calls ErrorHandling to leave the
 * mode again. The E7 soft key runs Start under the wait cursor.
 */
using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelneVel.DseRdw {
	public class UCMfcSetProt : MyUserControl {
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.RadioButton radioDse1;
		private System.Windows.Forms.RadioButton radioDse2;
		private System.Windows.Forms.RadioButton radioDrive1;
		private System.Windows.Forms.RadioButton radioDrive2;
		private System.Windows.Forms.Label labelMsg;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Shared by all calls to Instance, as the constructor is private.
		/// </summary>
		private static MyUserControl instance = null;

		private UCMfcSetProt() {
			hwType = HWType.MFC;
			InitializeComponent();
			InitializeTimer(null);
		}

		/// <summary>
		/// Creates the control once; each call re-runs Init and reloads the texts.
		/// </summary>
		public static MyUserControl Instance(uint nDseBaseAdr) {
			if (instance == null) instance = new UCMfcSetProt();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}
		
		protected override void OnVisibleChanged(EventArgs e) {
			base.OnVisibleChanged (e);
            if (Visible) InitializeSoftKeys();
		}    

		public override void ResetLanguageStrings() {
			label.Text = FormMain.GetLangString("keyMfcSetProt");
			groupBox1.Text = FormMain.GetLangString("keyMfcSetProtDseBase");
			groupBox2.Text = FormMain.GetLangString("keyMfcSetProtDriveNumber");
			groupBox3.Text = FormMain.GetLangString("keyMfcSetProtDriveSN");
			groupBox4.Text = FormMain.GetLangString("keyMfcSetProtDriveModel");
		}

		public void Start() {
			string strDriveSN;
			string strDriveModel;
			int ret;
			uint nVal = 0;
			uint nDriveSN=0xffffffff;
			ushort[] nDriveModelNum = new ushort[3];
			char[] modelString = new char[5];
			ushort[] param = new ushort[3];
			string[] asParam;
			uint nSN;
			uint nModel;
		    uint mode = 0;	

			labelMsg.Text = "";
 			// The radio choice overwrites m_nDseBaseAdr set by Init, so ErrorHandling also uses
 			// the chosen address; with no choice the message goes to the header label.
 			if (radioDse1.Checked == true) m_nDseBaseAdr = 0xD0000;
			else if (radioDse2.Checked == true) m_nDseBaseAdr = 0xD1000;
			else { label.Text = FormMain.GetLangString("keyMfcSetProtNoBaseAddress"); return; }

			// Drive n uses parameter indices n*3 to n*3+2, so drive 1 uses 3, 4 and 5.
			int nDrive;
 			if (radioDrive1.Checked == true) nDrive = 0;
			else if (radioDrive2.Checked == true) nDrive = 1;
			else { label.Text = FormMain.GetLangString("keyMfcSetProtNoDriveNumber"); return; }

			strDriveSN = textBox1.Text;
			strDriveModel = textBox2.Text;

			//Read out current drive sn
			ret = SetProt.GetParameter(m_nDseBaseAdr, nDrive * 3, 0, ref nVal);
			if (ret != 0) {
				labelMsg.Text = FormMain.GetLangString("keyMfcSetProtErrorDriveSN"); 
				return;
			}
			// The serial number is split over sub 0 of two indices, high half at n*3 and low half
			// at n*3+1; for example 0x0001 and 0x86A0 give 0x000186A0, which is 100000.
			nDriveSN = ((nVal & 0xffff) << 16);
			ret = SetProt.GetParameter(m_nDseBaseAdr, nDrive * 3 + 1, 0, ref nVal);
			if (ret != 0) {
				labelMsg.Text = FormMain.GetLangString("keyMfcSetProtErrorDriveSN"); 
				return;
			}
			nDriveSN |= (nVal & 0xffff);
			// Sub 1 of the three indices holds the model words; only the low 16 bits of each are
			// kept.
			for (int i=0; i<3; i++) {
				ret = SetProt.GetParameter(m_nDseBaseAdr, nDrive * 3 + i, 1, ref nVal);
				if (ret != 0) {
					labelMsg.Text = FormMain.GetLangString("keyMfcSetProtErrorModelNum"); 
					return;
				}
				nDriveModelNum[i] = (ushort) nVal;
			}
			// The bytes of the first two model words go into modelString, high byte first.
			modelString[0] = (char)((nDriveModelNum[0] >> 8) & 0xff);
			modelString[1] = (char)((nDriveModelNum[0]) & 0xff);
			modelString[2] = (char)((nDriveModelNum[1] >> 8) & 0xff);
			modelString[3] = (char)((nDriveModelNum[1]) & 0xff);
			modelString[4] = '\0';

			//Test input
			if (strDriveSN == "") { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtNoDriveSN") + "\n" + FormMain.GetLangString("keyMfcSetProtCurrentDriveSN") + ": " + nDriveSN; return; }
			// Every character must pass Char.IsNumber, and the current serial number is shown with
			// the error.
			for (int i=0; i<strDriveSN.Length; i++) if (!Char.IsNumber(strDriveSN, i)) { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtInvalidDriveSN") + "\n" + FormMain.GetLangString("keyMfcSetProtCurrentDriveSN") + ": " + nDriveSN; return; }
			nSN = (uint) SetProt.MyAToInt(strDriveSN);

			// The current model is shown as (word 2 - 1) * 6, so a stored 2 reads as 6 and a
			// stored 3 reads as 12.
			if (strDriveModel == "") { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtNoDriveModel") + "\n" + FormMain.GetLangString("keyMfcSetProtCurrentDriveModel") + ": " + (((nDriveModelNum[2] - 1) * 6)); return; }
			// The model text needs at least five characters, a '-' at index 4 and digits after it;
			// for example "ABCD-12" gives nModel 12.
			if (strDriveModel.Length < 5) { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtInvalidDriveModel") + "\n" + FormMain.GetLangString("keyMfcSetProtCurrentDriveModel") + ": " + (((nDriveModelNum[2] - 1) * 6)); return; }
			if (strDriveModel[4] != '-') { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtInvalidDriveModel") + "\n" + FormMain.GetLangString("keyMfcSetProtCurrentDriveModel") + ": " + (((nDriveModelNum[2] - 1) * 6)); return;}
			for (int i=5; i<strDriveModel.Length; i++) if (!Char.IsNumber(strDriveModel, i)) { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtInvalidDriveModel") + "\n" + FormMain.GetLangString("keyMfcSetProtCurrentDriveModel") + ": " + (((nDriveModelNum[2] - 1) * 6)); return; }
			nModel = (uint) SetProt.MyAToInt(strDriveModel.Substring(5));

			// Only models 6 and 12 are written; any other number goes to the default branch.
			switch (nModel) {
				case 6: case 12:
					// The first four characters are packed two per word, high byte first, so
					// "ABCD" gives 0x4142 and 0x4344.
					param[0] = (ushort) ((strDriveModel[0]) << 8 | (strDriveModel[1]) & 0xff);
					param[1] = (ushort) ((strDriveModel[2]) << 8 | (strDriveModel[3]) & 0xff);
					// This inverts the display formula: 6 gives 2 and 12 gives 3.
					param[2] = (ushort) (nModel / 6 + 1);
		  	
					// Only asParam[0] is used, in the progress message.
					asParam = new string[3];
					asParam[0] = strDriveModel;

					//Switch to Download Firmwaremodus
					int nErr;
					// If entering the mode fails, nothing has changed, so the method returns
					// without ErrorHandling.
					nErr = SetProt.EnterDownloadFirmwareMode(m_nDseBaseAdr, nDrive);
					if (nErr != 0) { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtDownloadModeFailed") + ": " + nErr; return; }
					// The mode is read after entering download mode and before any write.
					nErr = SetProt.GetParameter(m_nDseBaseAdr, nDrive * 3, 16265, ref mode);
					if (nErr != 0) { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtDriveModeError") + ": " + nErr; ErrorHandling(); return; }
					// The low four bits of the mode are ignored. The remaining bits must equal
					// 0x4000 before anything is written.
					if ((mode & 0xfff0) != 0x4000) { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtInvalidDriveMode") + ": 0x" + mode.ToString("X4"); ErrorHandling(); return;}

					//Writing to drive serial number
					labelMsg.Text = FormMain.GetLangString("keyMfcSetProtSetSN") + " " + nSN + "\n\n";
					// Written in the same layout as it was read; for example 100000 becomes 0x0001
					// at n*3 and 0x86A0 at n*3+1.
					nErr = SetProt.SetParameter(m_nDseBaseAdr, nDrive * 3, 0, (int)((nSN >> 16) & 0xffff));
					if (nErr != 0) { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtSetDriveSNError") + ": " + nErr.ToString(""); ErrorHandling(); return; }
					nErr = SetProt.SetParameter(m_nDseBaseAdr, nDrive * 3 + 1, 0, (int)(nSN & 0xffff));
					if (nErr != 0) { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtSetDriveSNError") + ": " + nErr.ToString(""); ErrorHandling(); return; }

					//Writing to drive model 
					labelMsg.Text = FormMain.GetLangString("keyMfcSetProtSetModel") + " " + asParam[0] + "\n\n";
					// The three packed model words go to sub 1 of the drive's three indices.
					for (int i=0 ; i<3 ; i++) {
						nErr = SetProt.SetParameter(m_nDseBaseAdr, nDrive * 3 + i, 1, param[i]);
						if (nErr != 0) { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtSetDriveModelnumError") + ": "+ nErr.ToString(""); ErrorHandling(); return; }
					}

					//Write to Flash
					nErr = SetProt.SetParameter(m_nDseBaseAdr, nDrive * 3 + 1, 0x100, 1);
					// Writing 1 to sub 0x100 at n*3+1 is the save-to-flash step; it comes after
					// all writes and before the mode is left.
					if (nErr != 0) { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtSaveToFlashError") + ": " + nErr.ToString(""); ErrorHandling(); return; }

					//Quit Download Firmware-Mode
					nErr = SetProt.ExitDownloadFirmwareMode(m_nDseBaseAdr);
					// A failure to exit here is only reported; ErrorHandling is not called and no
					// retry is made.
					if (nErr != 0) { labelMsg.Text = FormMain.GetLangString("keyMfcSetProtDownloadExitFailed") + ": " + nErr.ToString(""); return; }

					//Success
					labelMsg.Text = FormMain.GetLangString("keyMfcSetProtSuccess") + ": " + nErr.ToString("");
					break;
				default:
					// The entered number is neither 6 nor 12, so nothing is written and the
					// current model is shown.
					labelMsg.Text = FormMain.GetLangString("keyMfcSetProtInvalidDriveModel") + "\n" + FormMain.GetLangString("keyMfcSetProtCurrentDriveModel") + ": " + (((nDriveModelNum[2] - 1) * 6)); 
					break;
			}
		}

		/// <summary>
		/// Tries to leave download firmware mode. If that fails, it waits via
		/// DseRdwLib.TimeDelay(10000) and tries once more. Only a second failure is appended, so
		/// the caller's message stays on top.
		/// </summary>
		public void ErrorHandling() {
			int nErr;
			//Quit Download Firmware-Mode
			nErr = SetProt.ExitDownloadFirmwareMode(m_nDseBaseAdr);
			if (nErr != 0) {
				//Delay
				DseRdwLib.TimeDelay(10000);
            
				//again, if mode was not changed 
				nErr = SetProt.ExitDownloadFirmwareMode(m_nDseBaseAdr);
				if (nErr != 0) { 
					// Added below the message the caller set for the original error
					labelMsg.Text += "\n\n" + FormMain.GetLangString("keyMfcSetProtDownloadExitFailed") + ": " + nErr.ToString("");
				}
			}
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
			m_softKey[6] = new SoftKeyTemplate("keyMfcStartDownload", new EventHandler(OnStart));		// E7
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
			this.radioDse1 = new System.Windows.Forms.RadioButton();
			this.radioDse2 = new System.Windows.Forms.RadioButton();
			this.radioDrive1 = new System.Windows.Forms.RadioButton();
			this.radioDrive2 = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.labelMsg = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label.Dock = System.Windows.Forms.DockStyle.Top;
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(659, 23);
			this.label.TabIndex = 1;
			this.label.Text = "label";
			// 
			// radioDse1
			// 
			this.radioDse1.Checked = true;
			this.radioDse1.Location = new System.Drawing.Point(16, 24);
			this.radioDse1.Name = "radioDse1";
			this.radioDse1.Size = new System.Drawing.Size(80, 24);
			this.radioDse1.TabIndex = 1;
			this.radioDse1.TabStop = true;
			this.radioDse1.Text = "0 x D0000";
			// 
			// radioDse2
			// 
			this.radioDse2.Location = new System.Drawing.Point(112, 24);
			this.radioDse2.Name = "radioDse2";
			this.radioDse2.Size = new System.Drawing.Size(80, 24);
			this.radioDse2.TabIndex = 2;
			this.radioDse2.Text = "0 x D1000";
			// 
			// radioDrive1
			// 
			this.radioDrive1.Checked = true;
			this.radioDrive1.Location = new System.Drawing.Point(16, 24);
			this.radioDrive1.Name = "radioDrive1";
			this.radioDrive1.Size = new System.Drawing.Size(80, 24);
			this.radioDrive1.TabIndex = 3;
			this.radioDrive1.TabStop = true;
			this.radioDrive1.Text = "#1";
			// 
			// radioDrive2
			// 
			this.radioDrive2.Location = new System.Drawing.Point(112, 24);
			this.radioDrive2.Name = "radioDrive2";
			this.radioDrive2.Size = new System.Drawing.Size(80, 24);
			this.radioDrive2.TabIndex = 4;
			this.radioDrive2.Text = "#2";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {this.radioDse1,
																					this.radioDse2});
			this.groupBox1.Location = new System.Drawing.Point(8, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(208, 56);
			this.groupBox1.TabIndex = 1000;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "DSE DPRAM Base Address";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {this.radioDrive1,
																					this.radioDrive2});
			this.groupBox2.Location = new System.Drawing.Point(8, 96);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(208, 56);
			this.groupBox2.TabIndex = 1001;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Drive Number";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.textBox1});
			this.groupBox3.Location = new System.Drawing.Point(8, 160);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(208, 56);
			this.groupBox3.TabIndex = 1002;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Drive Serial Number";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(16, 24);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(176, 20);
			this.textBox1.TabIndex = 5;
			this.textBox1.Text = "";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.textBox2});
			this.groupBox4.Location = new System.Drawing.Point(8, 224);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(208, 56);
			this.groupBox4.TabIndex = 1004;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Drive Model";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(16, 24);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(176, 20);
			this.textBox2.TabIndex = 6;
			this.textBox2.Text = "";
			// 
			// labelMsg
			// 
			this.labelMsg.Location = new System.Drawing.Point(8, 288);
			this.labelMsg.Name = "labelMsg";
			this.labelMsg.Size = new System.Drawing.Size(376, 80);
			this.labelMsg.TabIndex = 1005;
			// 
			// UCMfcSetProt
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.labelMsg,
																		  this.groupBox4,
																		  this.groupBox3,
																		  this.groupBox2,
																		  this.groupBox1,
																		  this.label});
			this.Name = "UCMfcSetProt";
			this.Size = new System.Drawing.Size(659, 628);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
