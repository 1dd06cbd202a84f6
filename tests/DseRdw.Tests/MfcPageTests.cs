/*
 * Checks the MFC pages: registers by card type, restoring drive parameters from a file, setting a
 * drive's serial number and model, testing a servo file, and firmware download. Each check fills
 * text boxes or radio buttons, presses a soft key, compares the result text of the page's label
 * and, where something is written, reads it back with Firmware.GetParameter or
 * SetProt.GetParameter. Input files go to App.Folder, which App.Start makes the current directory,
 * while the logs are read from a fixed path.
 */
using System.IO;
using System.Windows.Forms;
using BelneVel.DseRdw;
using Xunit;

namespace DseRdw.Tests
{
	public class MfcPageTests
	{
		/// <summary>
		/// Reads labelMsg, the result label of the serial number, servo test and firmware download
		/// pages.
		/// </summary>
		private static string Message(MyUserControl page)
		{
			return App.Field<Label>(page, "labelMsg").Text;
		}

		[Fact]
		public void RegistersFollowTheCardType()
		{
			FormMain formMain = App.StartExpert();
			UCValueList page = (UCValueList)App.Open(formMain, "MFC2", "Registers");
			Assert.IsType<UCMfc2Register>(page);
			Assert.Equal("MFC - Registers", page.label.Text);
			// The MFC2 card lists 16 registers starting at 0x300; after switching to MFC1, the
			// list has 8, the last at 0x307.
			Assert.Equal(16, page.listValues.Items.Count);
			Assert.Equal(new[] { "0x300", "0003" }, App.Cells(page.listValues)[0]);

			formMain.menuKeyBar.m_mITestMfc1.PerformClick();
			page = (UCValueList)App.Open(formMain, "MFC1", "Registers");

			Assert.IsType<UCMfc1Register>(page);
			Assert.Equal(new[] { "0x307", "0000" }, App.Cells(page.listValues)[7]);
			Assert.Equal(8, page.listValues.Items.Count);
		}

		[Fact]
		public void DriveParametersAreRestoredFromTheSerialNumbersFile()
		{
			FormMain formMain = App.Start();
			MyUserControl page = App.Open(formMain, "MFC2", "Restore drive parameters");
			// The shown serial number names the file "123456.par" in the current directory;
			// deleting it first makes the "not found" case certain.
			Assert.Equal("123456", App.Field<TextBox>(page, "textBox1").Text);
			File.Delete("123456.par");

			App.SoftKey(formMain, "Start");
			Assert.Equal("Parameter file not found.", App.Field<Label>(page, "label3").Text);

			// A second record with two numbers makes the file invalid; a blank line is skipped and
			// "3 110 2" with three numbers passes.
			File.WriteAllText("123456.par", "0 16265 16386\n3 16265\n");
			App.SoftKey(formMain, "Start");
			Assert.Equal("Parameter file not valid.", App.Field<Label>(page, "label3").Text);

			File.WriteAllText("123456.par", "0 16265 16386\n\n3 110 2\n");
			App.SoftKey(formMain, "Start");
			Assert.Equal("Drive parameters restored.", App.Field<Label>(page, "label3").Text);
			Assert.Equal("Please reboot the controller.", App.Field<Label>(page, "label4").Text);
			uint nMode = 0;
			// Parameter 16265 of drive 0 on the first board reads 16386 afterwards, the value from
			// the file's first line.
			Firmware.GetParameter(0xD0000, 0, 16265, ref nMode);
			Assert.Equal(16386u, nMode);
		}

		[Fact]
		public void SetProtocolWritesSerialNumberAndModel()
		{
			FormMain formMain = App.Start();
			MyUserControl page = App.Open(formMain, "MFC2", "Set drive serial number and model");
			TextBox textBoxSN = App.Field<TextBox>(page, "textBox1");
			TextBox textBoxModel = App.Field<TextBox>(page, "textBox2");

			textBoxSN.Text = "4711";
			textBoxModel.Text = "ABCD-6";
			App.SoftKey(formMain, "Start");
			// A serial number and an ABCD-6 model are accepted, and the page reports "Done: 0".
			Assert.Equal("Done: 0", Message(page));

			// A rejected serial number leaves the stored one, and the message shows 4711, the
			// value written above.
			textBoxSN.Text = "";
			App.SoftKey(formMain, "Start");
			Assert.Equal("No drive serial number entered\nCurrent drive serial number: 4711", Message(page));
			textBoxSN.Text = "47a1";
			App.SoftKey(formMain, "Start");
			Assert.Equal("Invalid drive serial number\nCurrent drive serial number: 4711", Message(page));
			textBoxSN.Text = "4711";
			// A model missing "-", using "+", with a non-number after "-" or with 7 is refused,
			// and the message shows the stored model 6.
			foreach (string strModel in new[] { "ABCD", "ABCD+6", "ABCD-x", "ABCD-7" })
			{
				textBoxModel.Text = strModel;
				App.SoftKey(formMain, "Start");
				Assert.Equal("Invalid drive model (e.g. ABCD-6 or ABCD-12)\nCurrent drive model: 6", Message(page));
			}
		}

		[Fact]
		public void SetProtocolRefusesAServoDrive()
		{
			FormMain formMain = App.Start();
			MyUserControl page = App.Open(formMain, "MFC2", "Set drive serial number and model");
			// The second drive reports mode 0x1001 and is refused. Its parameter 4 still holds the
			// low 16 bits of 12345679, so 4711 was not written.
			App.Field<RadioButton>(page, "radioDrive2").Checked = true;
			App.Field<TextBox>(page, "textBox1").Text = "4711";
			App.Field<TextBox>(page, "textBox2").Text = "ABCD-12";

			App.SoftKey(formMain, "Start");

			Assert.Equal("Invalid drive mode: 0x1001", Message(page));
			uint nSN = 0;
			SetProt.GetParameter(0xD0000, 4, 0, ref nSN);
			Assert.Equal((12345679u) & 0xFFFF, nSN);
		}

		[Fact]
		public void ServoTestListsAValidFileAndNamesTheLineOfABrokenOne()
		{
			FormMain formMain = App.Start();
			MyUserControl page = App.Open(formMain, "MFC2", "Servo file test");
			TextBox textBox = App.Field<TextBox>(page, "textBox");
			ListView listView = App.Field<ListView>(page, "listView");

			// With no name the test stops at once. In a valid file the ";" line and the blank line
			// are skipped, and each "P" line becomes a list row.
			App.SoftKey(formMain, "Start test");
			Assert.Equal("No file name entered", Message(page));

			textBox.Text = Path.Combine(App.Folder, "servo.txt");
			File.WriteAllText(textBox.Text, "; KSD axis 1\n\nP 10 0 1200\nP 11 2 -5\n");
			App.SoftKey(formMain, "Start test");
			Assert.Equal("Servo file valid.", Message(page));
			Assert.Equal(new[] { "1", "P", "11", "2", "-5" }, App.Cells(listView)[1]);

			File.WriteAllText(textBox.Text, "P 10 0 1200\nP 11 2\nP 12 0 1\n");
			App.SoftKey(formMain, "Start test");
			Assert.Equal("FieldCount in line 1. Servo file not valid.", Message(page));
			File.WriteAllText(textBox.Text, "P 10 x 1200\n");
			App.SoftKey(formMain, "Start test");
			Assert.StartsWith("NotANumber", Message(page));
		}

		[Fact]
		public void FirmwareDownloadShowsTheDriveThenWritesTheFile()
		{
			FormMain formMain = App.Start();
			MyUserControl page = App.Open(formMain, "MFC2", "Firmware download");
			TextBox textBox = App.Field<TextBox>(page, "textBox1");
			textBox.Text = Path.Combine(App.Folder, "firmware.hex");
			// Intel HEX records: two 4-byte data records with an extended linear address record
			// between them, so they land in different sectors, as the log checks.
			File.WriteAllText(textBox.Text, ":0400000001020304F2\n:020000040001F9\n:0400100005060708D2\n:00000001FF\n");

			// With the default mode, Start only shows the drive's firmware version and date and
			// downloads nothing.
			App.SoftKey(formMain, "Start");
			Assert.StartsWith("Firmware version 1.18\nFirmware date: ", Message(page));
			Assert.DoesNotContain("downloaded", Message(page));

			// Mode 2 clears sectors and writes each sector, filling the progress bar to 100.
			// Parameter 110 then reads 3, and ClearSector returns NotInDownloadMode, so the drive
			// has left download mode.
			App.Field<RadioButton>(page, "radioMode2").Checked = true;
			App.SoftKey(formMain, "Start");
			Assert.EndsWith("Clearing sectors...\nFirmware downloaded.\n", Message(page));
			Assert.Equal(100, App.Field<ProgressBar>(page, "progressBar").Value);
			string strLog = File.ReadAllText("c:\\krc\\roboter\\log\\FirmwareDownload.log");
			Assert.Contains("Sector 0: 4 bytes written", strLog);
			Assert.Contains("Sector 1: 4 bytes written", strLog);
			uint nWatchdog = 0;
			Firmware.GetParameter(0xD0000, 0, 110, ref nWatchdog);
			Assert.Equal(3u, nWatchdog);
			Assert.Equal(ErrorCodes.NotInDownloadMode, Firmware.ClearSector(0xD0000, 0, 1));

			// the file is gone when it is read again to be written
			App.Field<Label>(page, "labelMsg").TextChanged += (sender, e) => { if (Message(page).EndsWith("Clearing sectors...\n")) File.Delete(textBox.Text); };
			// The handler above deletes the file once the message reaches "Clearing sectors...",
			// so the second read fails with "File not found" and parameter 110 keeps 3.
			App.SoftKey(formMain, "Start");
			Assert.EndsWith("Clearing sectors...\nFile not found", Message(page));
			Firmware.GetParameter(0xD0000, 0, 110, ref nWatchdog);
			Assert.Equal(3u, nWatchdog);
		}

		[Fact]
		public void FirmwareDownloadReportsTheFirstBadRecord()
		{
			FormMain formMain = App.Start();
			MyUserControl page = App.Open(formMain, "MFC2", "Firmware download");
			TextBox textBox = App.Field<TextBox>(page, "textBox1");
			textBox.Text = Path.Combine(App.Folder, "broken.hex");
			// The first file's second record has a bad checksum; the second has a blank line and
			// then a record shorter than its length byte; the third has an address record that
			// leads to a sector the drive lacks.
			string[] astrFile = {
				":0400000001020304F2\n:0400100005060708D3\n",
				":0400000001020304F2\n\n:04001000050607D2\n",
				":020000040007F3\n:0400000001020304F2\n" };
			// Each error names the line of the first bad record, counting from 1 and including
			// blank lines.
			string[] astrError = { "status FileChecksumError, line 2", "status FileSyntaxError, line 3", "status InvalidSector, line 2" };

			for (int i = 0; i < astrFile.Length; i++)
			{
				File.WriteAllText(textBox.Text, astrFile[i]);
				App.SoftKey(formMain, "Start");
				Assert.Equal("Firmware file error: " + astrError[i], Message(page));
			}

			textBox.Text = Path.Combine(App.Folder, "missing.hex");
			App.SoftKey(formMain, "Start");
			Assert.Equal("File not found", Message(page));
		}
	}
}
