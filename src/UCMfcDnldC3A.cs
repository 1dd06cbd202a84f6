/*
 * Shows a screen that reads identification data from a selected drive on an MFC board and, in
 * download mode, writes a firmware file into it. Start reads the base address, drive and mode from
 * the radio buttons and logs them. It parses the file once to learn which of seven sectors it
 * uses, then queries the drive mode and, for load-control drives, the version, timestamps and
 * watchdog. For a download it enters firmware download mode, clears each used sector, parses the
 * file again with the write flag set, restores the watchdog and leaves download mode, with
 * ErrorHandling retrying that exit. Each failing step writes to labelMsg and the log and returns.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BelneVel.DseRdw;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// Summary description for UCMfcDnldC3A.
	/// </summary>
	public class UCMfcDnldC3A : MyUserControl
	{
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.RadioButton radioDse1;
		private System.Windows.Forms.RadioButton radioDse2;
		private System.Windows.Forms.RadioButton radioDrive1;
		private System.Windows.Forms.RadioButton radioDrive2;
		private System.Windows.Forms.Label labelMsg;
		private System.Windows.Forms.RadioButton radioMode1;
		private System.Windows.Forms.RadioButton radioMode2;
		private System.Windows.Forms.ProgressBar progressBar;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Single shared instance handed out by Instance. It is created on the first request and
		/// reused afterwards.
		/// </summary>
		private static MyUserControl instance;

		private UCMfcDnldC3A()
		{
			hwType = HWType.MFC;

			InitializeComponent();
			InitializeTimer(null);
		}

		/// <summary>
		/// Returns the shared control and re-runs Init and the caption update on every call, so
		/// texts follow the current language. Start assigns m_nDseBaseAdr from the radio buttons
		/// itself before any hardware access.
		/// </summary>
		public static MyUserControl Instance(uint nDseBaseAdr)
		{
			if(instance == null)
				instance = new UCMfcDnldC3A();
			instance.Init(nDseBaseAdr);
			instance.ResetLanguageStrings();
			return instance;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);
			// Soft keys are rebuilt each time the control becomes visible, not once at
			// construction.
			if(Visible)
				InitializeSoftKeys();
		}

		/// <summary>
		/// Passed to Firmware.ParseFile as a ProgressBarDelegate. The value must lie within the
		/// bar's Minimum to Maximum range, which the designer leaves at its default, or the
		/// ProgressBar throws.
		/// </summary>
		public void SetProgressBar(int pbValue)
		{
			progressBar.Value = pbValue;
		}

		public override void ResetLanguageStrings()
		{
			label.Text = FormMain.GetLangString("keyMfcDnldC3A");
			groupBox1.Text = FormMain.GetLangString("keyMfcSetProtDseBase");
			groupBox2.Text = FormMain.GetLangString("keyMfcSetProtDriveNumber");
			groupBox3.Text = FormMain.GetLangString("keyMfcDnldC3AFileName");
			groupBox4.Text = FormMain.GetLangString("keyMfcDnldC3AMode");
		}

		public void Start()
		{
			// FT and FT2 receive the high and low halves of the firmware timestamp. SUPIWatchdog
			// keeps the value read before the download so that RestoreSUPI can write it back.
			uint DriveMode = 0, FirmwareVersion = 0, FT = 0, FT2 = 0;
			uint SUPIWatchdog = 0;
			ErrorCodes Status;

			// Clears the previous run's messages; most later messages are appended with +=.
			labelMsg.Text = "";

			// check base address
			if(radioDse1.Checked)
				m_nDseBaseAdr = 0xD0000;
			else if(radioDse2.Checked)
				m_nDseBaseAdr = 0xD1000;
			else
			{
				labelMsg.Text = FormMain.GetLangString("keyMfcSetProtNoBaseAddress");
				return;
			}

			// check drive number
			int DriveNumber;
			if(radioDrive1.Checked)
				DriveNumber = 0;
			else if(radioDrive2.Checked)
				DriveNumber = 1;
			else
			{
				labelMsg.Text = FormMain.GetLangString("keyMfcSetProtNoDriveNumber");
				return;
			}

			// check mode
			bool Mode = false;
			// If neither mode button is checked, Mode stays false and the run ends at a mode check
			// before download mode is entered.
			if(radioMode1.Checked)
				Mode = false;
			else if(radioMode2.Checked)
				Mode = true;

			// check file
			if(textBox1.Text == "")
			{
				labelMsg.Text += FormMain.GetLangString("keyMfcServoTestNoFile");
				return;
			}

			StreamReader FWFile;
			// Opening the writer truncates the log on each run. Each return below this point
			// closes it.
			StreamWriter Log = new StreamWriter("c:\\krc\\roboter\\log\\FirmwareDownload.log");
			Log.WriteLine("DSE Base Address: 0x{0:X5}", m_nDseBaseAdr);
			Log.WriteLine("Drive Number: {0}", DriveNumber);
			Log.WriteLine("Download Mode: {0}", Mode);
			Log.WriteLine("Firmware file name: {0}", textBox1.Text);
			Log.Flush();
			try
			{
				FWFile = new StreamReader(textBox1.Text);
			}
			catch
			{
				labelMsg.Text += FormMain.GetLangString("keyMfcServoTestFileNotFound");
				Log.Close();
				return;
			}

			// read firmware file and get sectors
			int FWErrorLine = 0;
			// Seven entries, one per sector index. The clearing loop and the sector names
			// depend on this count.
			SectorInfoStruct[] SectorInfo = new SectorInfoStruct[7];
			// First pass, with the flag false. The sector-clearing loop later reads the Used
			// entries it leaves in SectorInfo, and FWErrorLine carries the failing line number
			// into the message.
			Status = Firmware.ParseFile (m_nDseBaseAdr, DriveNumber, FWFile, false, ref FWErrorLine, ref SectorInfo, Log, new ProgressBarDelegate(SetProgressBar));
			FWFile.Close();
			if(Status != ErrorCodes.OK)
			{
				labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareFileError"), Status, FWErrorLine);
				Log.WriteLine("FirmwareFileError Status: {0}, Line: {1}", Status, FWErrorLine);
				Log.Flush();
				Log.Close();
				return;
			}

			// get drive mode
			Status = Firmware.GetParameter(m_nDseBaseAdr, DriveNumber * 3, 16265, ref DriveMode);
			if(Status != ErrorCodes.OK)
			{
				labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareDriveModeError"), Status);
				Log.WriteLine("FirmwareDriveModeError Status: {0}", Status);
				Log.Flush();
				Log.Close();
				return;
			}
            // The low four bits are masked off before comparing. 0x4005 gives 0x4000 (load
            // control), 0x1003 gives 0x1000 (servo), and any other result ends the run in the
            // else-if below.
            bool bIsLoadControl = (DriveMode & 0xFFF0) == 0x4000;
			bool bIsServo = (DriveMode & 0xFFF0) == 0x1000;

            // if loadcontrol, get main firmware version
            if(bIsLoadControl)
			{
				Status = Firmware.GetFirmwareVersion(m_nDseBaseAdr, DriveNumber, ref FirmwareVersion);
				if(Status != ErrorCodes.OK)
				{
					labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareVersionError"), Status);
					Log.WriteLine("FirmwareVersionError Status: {0}", Status);
					Log.Flush();
					Log.Close();
					return;
				}
				// Shows the high byte and the low byte separately, so 0x0203 displays as 2 and 3.
				labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareVersion"), (FirmwareVersion >> 8) & 0xff, (FirmwareVersion & 0xff))+ "\n";

				// get firmware timestamp
				Status = Firmware.GetParameter(m_nDseBaseAdr, DriveNumber * 3, 16270, ref FT);
				if(Status != ErrorCodes.OK)
				{
					labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareDateError"), Status);
					Log.WriteLine("FirmwareDateError Status: {0}", Status);
					Log.Flush();
					Log.Close();
					return;
				}
				Status = Firmware.GetParameter(m_nDseBaseAdr, DriveNumber * 3, 16271, ref FT2);
				if(Status != ErrorCodes.OK)
				{
					labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareDateError"), Status);
					Log.WriteLine("FirmwareDateError Status: {0}", Status);
					Log.Flush();
					Log.Close();
					return;
				}
                DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
				// Joins two 16-bit halves into seconds since 1970: FT 0x5A3B and FT2 0x1234 give
				// 0x5A3B1234. The "r" format then prints the date in RFC 1123 form.
				uint FWTimeStamp = (FT << 16) | (FT2 & 0xffff);
				string sTimeString = UnixEpoch.AddSeconds(FWTimeStamp).ToString("r");
				labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareTimeStamp"), sTimeString)+ "\n";

				// get firmware file timestamp and present using RFC 1123
				DateTime dateTime;
				// Uses the file's creation time, not its last write time.
				dateTime = File.GetCreationTime(textBox1.Text);
				string sFileTimeString = dateTime.ToString("r");
				labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareFileTimeStamp"), sFileTimeString)+ "\n";

				// finish if download mode not selected
				if(Mode == false)
				{
					Log.WriteLine("DownloadMode = False, therefore finish");
					Log.Flush();
					Log.Close();
					return;
				}

				// get SUPI watchdog
				Status = Firmware.GetParameter(m_nDseBaseAdr, DriveNumber * 3, 110, ref SUPIWatchdog);
				if(Status != ErrorCodes.OK)
				{
					labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareWatchdogError"), Status);
					Log.WriteLine("FirmwareWatchdogError Status: {0}", Status);
					Log.Flush();
					Log.Close();
					return;
				}
				// set SUPI watchdog OFF
				Status = Firmware.SetParameter(m_nDseBaseAdr, DriveNumber * 3, 110, (int)(SUPIWatchdog & ~2u));
				if(Status != ErrorCodes.OK)
				{
					labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareSetWatchdogError"), Status);
					Log.WriteLine("FirmwareSetWatchdogError Status: {0}", Status);
					Log.Flush();
					Log.Close();
					return;
				}
			}
            else if(!bIsServo)
            {
                // Drive modes that are neither servo nor load control stop here, with the mode
                // shown as four hex digits.
                labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareInvalidDriveMode"), DriveMode.ToString("X4"));
                Log.WriteLine("FirmwareInvalidDriveMode Status: {0:X4}", DriveMode);
                Log.Flush();
                Log.Close();
                return;
            }

			// finish if download mode not selected
			if(Mode == false)
			{
				// Servo drives skip the version and watchdog queries and reach this check
				// directly. Load-control drives in Info mode have already returned above.
				Log.WriteLine("DownloadMode = False, therefore finish");
				Log.Flush();
				Log.Close();
				return;
			}

			// set Firmware Download mode
			Status = Firmware.EnterDownloadFirmwareMode (m_nDseBaseAdr, DriveNumber);
			if(Status != ErrorCodes.OK)
			{
				labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareDownloadModeFailed"), Status);
				Log.WriteLine("FirmwareDownloadModeFailed Status: {0}", Status);
				Log.Flush();
				Log.Close();
				return;
			}

			// clear sectors depending on sectors read from file with the following mapping
			labelMsg.Text += FormMain.GetLangString("keyMfcDnldFirmwareClearingSectors")+ "\n";
			// Failures from this loop onwards call RestoreSUPI before returning, so a load-control
			// drive gets its saved watchdog value back.
			for(int Sector = 0; Sector < 7; Sector++)
			{
				if(SectorInfo[Sector].Used != 0)
				{
					int SectorCommand;
					switch(Sector)
					{
						// Sectors 0 and 6 send the commands 0xB0 and 0xB6. Sectors 1 to 5 send
						// their index unchanged, so sector 3 sends 3.
						case 0:  SectorCommand = 0xB0;   break;
						case 6:  SectorCommand = 0xB6;   break;
						default: SectorCommand = Sector; break;
					}
					Status = Firmware.ClearSector (m_nDseBaseAdr, DriveNumber, SectorCommand);
					if(Status != ErrorCodes.OK)
					{
                        // Indexed by Sector, which stays within 0 to 6 here, so the eighth entry
                        // is never shown.
                        string[] SectorNames = { "BOOT", "PARAM", "ADD_APP", "FPGA", "APP", "APP2", "BOOT_FPGA", "NONE" };
                        labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareClearSectorError"),
                                                                                                                    SectorNames[Sector], Status);
                        labelMsg.Text += "\n";
						RestoreSUPI (DriveMode, DriveNumber, SUPIWatchdog, Log);
						Log.WriteLine("FirmwareClearSectorError Status: {0}", Status);
						Log.Flush();
						Log.Close();
						return;
					}
				}
			}


			// read firmware file
			try
			{
				// The first reader was closed after the check pass, so the file is opened again
				// for the writing pass.
				FWFile = new StreamReader(textBox1.Text);
			}
			catch
			{
				labelMsg.Text += FormMain.GetLangString("keyMfcServoTestFileNotFound");
				RestoreSUPI (DriveMode, DriveNumber, SUPIWatchdog, Log);
				Log.Close();
				return;
			}
			// Second pass, with the flag true, run after the used sectors were cleared. Progress
			// again drives the bar.
			Status = Firmware.ParseFile (m_nDseBaseAdr, DriveNumber, FWFile, true, ref FWErrorLine, ref SectorInfo, Log, new ProgressBarDelegate(SetProgressBar));
			FWFile.Close();
			if(Status != ErrorCodes.OK)
			{
				labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareFileError"), Status, FWErrorLine);
				labelMsg.Text += "\n";
				RestoreSUPI (DriveMode, DriveNumber, SUPIWatchdog, Log);
				Log.WriteLine("FirmwareFileError Status: {0}, Line: {1}", Status, FWErrorLine);
				Log.Flush();
				Log.Close();
				return;
			}

			labelMsg.Text += FormMain.GetLangString("keyMfcDnldFirmwareDownloadSuccess")+ "\n";
			// The watchdog is restored before leaving download mode.
			RestoreSUPI (DriveMode, DriveNumber, SUPIWatchdog, Log);

			// set Firmware Download mode OFF
			Status = Firmware.ExitDownloadFirmwareMode (m_nDseBaseAdr);
			// If leaving download mode fails, ErrorHandling retries it.
			if(Status != ErrorCodes.OK)
			{
				Log.WriteLine("FirmwareExitDownloadError Status: {0}", Status);
				Log.Flush();
				labelMsg.Text += FormMain.GetLangString("keyMfcSetProtDownloadExitFailed") + ": " + Status.ToString()+ "\n";
				ErrorHandling();
			}
			Log.Close();
		}

		/// <summary>
		/// Writes the saved watchdog value back only for load-control drives, matching the check
		/// that switched it off; for servo drives it does nothing. A failed write is logged and
		/// shown, and ErrorHandling then tries to leave download mode.
		/// </summary>
		public void RestoreSUPI(uint DriveMode, int DriveNumber, uint SUPIWatchdog, StreamWriter Log)
		{
			if((DriveMode & 0xFFF0) == 0x4000)
			{
			// set SUPI watchdog ON
				ErrorCodes Status = Firmware.SetParameter(m_nDseBaseAdr, DriveNumber * 3, 110, (int)(SUPIWatchdog));
				if(Status != ErrorCodes.OK)
				{
					Log.WriteLine("FirmwareSetSUPIWatchdogError Status: {0}", Status);
					Log.Flush();
					labelMsg.Text += string.Format(FormMain.GetLangString("keyMfcDnldFirmwareSetSUPIWatchdogError")+ "\n", Status);
					ErrorHandling();
				}
			}
		}

		/// <summary>
		/// Retries leaving download mode once straight away. If that fails, it waits 10 seconds and
		/// tries a final time. A success on the first retry adds no message; only the delayed
		/// attempt reports its outcome.
		/// </summary>
		public void ErrorHandling()
		{
			// try exiting download mode again
			ErrorCodes Status = Firmware.ExitDownloadFirmwareMode (m_nDseBaseAdr);
			if(Status != ErrorCodes.OK)
			{
				// wait 10 seconds
				DseRdwLib.TimeDelay(10000);
				// try exiting download mode again
				Status = Firmware.ExitDownloadFirmwareMode (m_nDseBaseAdr);
				if(Status != ErrorCodes.OK)
				{
					labelMsg.Text += FormMain.GetLangString("keyMfcSetProtDownloadExitFailed2") + ": " + Status.ToString()+ "\n";
					return;
				}
				else
				{
					labelMsg.Text += FormMain.GetLangString("keyMfcSetProtDownloadExitSucceeded")+ "\n";
				}

			}
		}

		public override void InitializeSoftKeys()
		{
			// Seven soft-key slots. Only the last is bound, to OnStart, and the others stay blank.
			m_softKey = new SoftKeyTemplate[7];
			m_softKey[0] = new SoftKeyTemplate("", null);
			m_softKey[1] = new SoftKeyTemplate("", null);
			m_softKey[2] = new SoftKeyTemplate("", null);
			m_softKey[3] = new SoftKeyTemplate("", null);
			m_softKey[4] = new SoftKeyTemplate("", null);
			m_softKey[5] = new SoftKeyTemplate("", null);
			m_softKey[6] = new SoftKeyTemplate("keyMfcStartDownload", new EventHandler(OnStart));
			SetSoftkeyBar(m_softKey);
		}

		/// <summary>
		/// Shows the wait cursor around the synchronous Start call. The cast needs the control to
		/// sit two levels below a FormMain.
		/// </summary>
		private void OnStart(object sender, EventArgs e)
		{
			((FormMain)(Parent.Parent)).SetWaitCursor(true);
			Start();
			((FormMain)(Parent.Parent)).SetWaitCursor(false);
		}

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

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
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
			this.radioMode2 = new System.Windows.Forms.RadioButton();
			this.radioMode1 = new System.Windows.Forms.RadioButton();
			this.labelMsg = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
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
			this.label.Size = new System.Drawing.Size(704, 23);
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
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioDse1,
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
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioDrive1,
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
			this.groupBox3.Text = "Firmware file name";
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
																					this.radioMode2,
																					this.radioMode1});
			this.groupBox4.Location = new System.Drawing.Point(8, 224);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(208, 56);
			this.groupBox4.TabIndex = 1004;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Mode";
			// 
			// radioMode2
			// 
			this.radioMode2.Location = new System.Drawing.Point(112, 24);
			this.radioMode2.Name = "radioMode2";
			this.radioMode2.Size = new System.Drawing.Size(88, 24);
			this.radioMode2.TabIndex = 7;
			this.radioMode2.Text = "Download";
			// 
			// radioMode1
			// 
			this.radioMode1.Checked = true;
			this.radioMode1.Location = new System.Drawing.Point(16, 24);
			this.radioMode1.Name = "radioMode1";
			this.radioMode1.Size = new System.Drawing.Size(88, 24);
			this.radioMode1.TabIndex = 6;
			this.radioMode1.TabStop = true;
			this.radioMode1.Text = "Info";
			// 
			// labelMsg
			// 
			this.labelMsg.Location = new System.Drawing.Point(8, 320);
			this.labelMsg.Name = "labelMsg";
			this.labelMsg.Size = new System.Drawing.Size(376, 96);
			this.labelMsg.TabIndex = 1005;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(8, 288);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(208, 23);
			this.progressBar.Step = 1;
			this.progressBar.TabIndex = 1006;
			// 
			// UCMfcDnldC3A
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.progressBar,
																		  this.labelMsg,
																		  this.groupBox4,
																		  this.groupBox3,
																		  this.groupBox2,
																		  this.groupBox1,
																		  this.label});
			this.Name = "UCMfcDnldC3A";
			this.Size = new System.Drawing.Size(704, 512);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
