// Stand-in for the board driver library: the drives behind the MFC, with a parameter store, a
// download mode flag and a flash of seven sectors per drive, all held in memory; Intel HEX firmware
// files, servo files and drive parameter files are read for real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace BelneVel.DseRdw
{
	public enum ErrorCodes { OK = 0, NoDrive, NotInDownloadMode, FileSyntaxError, FileChecksumError, InvalidSector }

	public struct SectorInfoStruct
	{
		public int Used;
	}

	public delegate void ProgressBarDelegate(int nValue);

	/// <summary>
	/// Drive parameters, firmware version and firmware download
	/// </summary>
	public class Firmware
	{
		private static Dictionary<string, uint> m_dictParameter;
		private static Dictionary<string, byte[][]> m_dictFlash;
		private static Dictionary<string, bool> m_dictDownloadMode;

		/// <summary>
		/// Seeds drive #1 (index 0) as load control and drive #2 (index 3) as servo on both boards
		/// </summary>
		internal static void Reset()
		{
			m_dictParameter = new Dictionary<string, uint>();
			m_dictFlash = new Dictionary<string, byte[][]>();
			m_dictDownloadMode = new Dictionary<string, bool>();
			foreach (uint nDseBaseAdr in new uint[] { 0xD0000, 0xD1000 })
			{
				for (int nDrive = 0; nDrive < 2; nDrive++)
				{
					int nIndex = nDrive * 3;
					m_dictParameter[Key(nDseBaseAdr, nIndex, 16265)] = nDrive == 0 ? 0x4001u : 0x1001u;
					m_dictParameter[Key(nDseBaseAdr, nIndex, 16270)] = 0x4B1D;
					m_dictParameter[Key(nDseBaseAdr, nIndex, 16271)] = 0x2A00;
					m_dictParameter[Key(nDseBaseAdr, nIndex, 110)] = 0x0003;
					// serial number 12345678 + drive, high word first
					m_dictParameter[Key(nDseBaseAdr, nIndex, 0)] = (uint)(12345678 + nDrive) >> 16;
					m_dictParameter[Key(nDseBaseAdr, nIndex + 1, 0)] = (uint)(12345678 + nDrive) & 0xFFFF;
					// model "KSD1-12": two words of characters and the size code
					m_dictParameter[Key(nDseBaseAdr, nIndex, 1)] = ('K' << 8) | 'S';
					m_dictParameter[Key(nDseBaseAdr, nIndex + 1, 1)] = ('D' << 8) | '1';
					m_dictParameter[Key(nDseBaseAdr, nIndex + 2, 1)] = 3;
					m_dictParameter[Key(nDseBaseAdr, nDrive, -1)] = 0x0112;
				}
			}
		}

		private static string Key(uint nDseBaseAdr, int nIndex, int nNumber)
		{
			return nDseBaseAdr.ToString("X5") + ":" + nIndex + ":" + nNumber;
		}

		private static bool HasDrive(uint nDseBaseAdr, int nDrive)
		{
			return Dse.WithDse(nDseBaseAdr) != null && nDrive >= 0 && nDrive < 2;
		}

		private static bool IsInDownloadMode(uint nDseBaseAdr, int nDrive)
		{
			bool bMode;
			return m_dictDownloadMode.TryGetValue(Key(nDseBaseAdr, nDrive, 0), out bMode) && bMode;
		}

		/// <summary>
		/// Reads parameter nNumber of parameter index nIndex (three per drive)
		/// </summary>
		public static ErrorCodes GetParameter(uint nDseBaseAdr, int nIndex, int nNumber, ref uint nValue)
		{
			if (!HasDrive(nDseBaseAdr, nIndex / 3) || nIndex < 0)
				return ErrorCodes.NoDrive;
			m_dictParameter.TryGetValue(Key(nDseBaseAdr, nIndex, nNumber), out nValue);
			return ErrorCodes.OK;
		}

		public static ErrorCodes SetParameter(uint nDseBaseAdr, int nIndex, int nNumber, int nValue)
		{
			if (!HasDrive(nDseBaseAdr, nIndex / 3) || nIndex < 0)
				return ErrorCodes.NoDrive;
			m_dictParameter[Key(nDseBaseAdr, nIndex, nNumber)] = (uint)nValue;
			return ErrorCodes.OK;
		}

		public static ErrorCodes GetFirmwareVersion(uint nDseBaseAdr, int nDrive, ref uint nVersion)
		{
			if (!HasDrive(nDseBaseAdr, nDrive))
				return ErrorCodes.NoDrive;
			nVersion = m_dictParameter[Key(nDseBaseAdr, nDrive, -1)];
			return ErrorCodes.OK;
		}

		public static ErrorCodes EnterDownloadFirmwareMode(uint nDseBaseAdr, int nDrive)
		{
			if (!HasDrive(nDseBaseAdr, nDrive))
				return ErrorCodes.NoDrive;
			m_dictDownloadMode[Key(nDseBaseAdr, nDrive, 0)] = true;
			return ErrorCodes.OK;
		}

		/// <summary>
		/// Both drives of the board leave download mode
		/// </summary>
		public static ErrorCodes ExitDownloadFirmwareMode(uint nDseBaseAdr)
		{
			if (!HasDrive(nDseBaseAdr, 0))
				return ErrorCodes.NoDrive;
			m_dictDownloadMode[Key(nDseBaseAdr, 0, 0)] = false;
			m_dictDownloadMode[Key(nDseBaseAdr, 1, 0)] = false;
			return ErrorCodes.OK;
		}

		/// <summary>
		/// The seven flash sectors of 64 KB of a drive
		/// </summary>
		private static byte[][] Flash(uint nDseBaseAdr, int nDrive)
		{
			byte[][] aanSector;
			if (!m_dictFlash.TryGetValue(Key(nDseBaseAdr, nDrive, 0), out aanSector))
			{
				aanSector = new byte[7][];
				m_dictFlash[Key(nDseBaseAdr, nDrive, 0)] = aanSector;
			}
			return aanSector;
		}

		/// <summary>
		/// Clears one sector: command 0xB0 is sector 0, 0xB6 sector 6, 1-5 their own sector
		/// </summary>
		public static ErrorCodes ClearSector(uint nDseBaseAdr, int nDrive, int nSectorCommand)
		{
			if (!HasDrive(nDseBaseAdr, nDrive))
				return ErrorCodes.NoDrive;
			if (!IsInDownloadMode(nDseBaseAdr, nDrive))
				return ErrorCodes.NotInDownloadMode;
			int nSector = nSectorCommand == 0xB0 ? 0 : nSectorCommand == 0xB6 ? 6 : nSectorCommand;
			if (nSector < 0 || nSector > 6)
				return ErrorCodes.InvalidSector;
			Flash(nDseBaseAdr, nDrive)[nSector] = null;
			return ErrorCodes.OK;
		}

		/// <summary>
		/// Reads an Intel HEX file. The first pass (bWrite false) checks every record and marks the
		/// sectors it uses; the writing pass stores the data in download mode, logs each sector
		/// and reports progress. nErrorLine gives the line of the first bad record.
		/// </summary>
		public static ErrorCodes ParseFile(uint nDseBaseAdr, int nDrive, StreamReader file, bool bWrite, ref int nErrorLine,
			ref SectorInfoStruct[] aSectorInfo, StreamWriter log, ProgressBarDelegate progress)
		{
			if (!HasDrive(nDseBaseAdr, nDrive))
				return ErrorCodes.NoDrive;
			if (bWrite && !IsInDownloadMode(nDseBaseAdr, nDrive))
				return ErrorCodes.NotInDownloadMode;

			string[] astrLine = file.ReadToEnd().Split('\n');
			int[] anWritten = new int[7];
			uint nUpper = 0;
			for (int nLine = 0; nLine < astrLine.Length; nLine++)
			{
				string strLine = astrLine[nLine].Trim();
				if (strLine == "")
					continue;
				nErrorLine = nLine + 1;
				if (strLine[0] != ':' || strLine.Length % 2 != 1 || strLine.Length < 11)
					return ErrorCodes.FileSyntaxError;
				byte[] anRecord = new byte[strLine.Length / 2];
				for (int i = 0; i < anRecord.Length; i++)
					if (!byte.TryParse(strLine.Substring(1 + 2 * i, 2), NumberStyles.HexNumber, null, out anRecord[i]))
						return ErrorCodes.FileSyntaxError;
				if (anRecord.Length != anRecord[0] + 5)
					return ErrorCodes.FileSyntaxError;
				byte nSum = 0;
				foreach (byte nByte in anRecord)
					nSum += nByte;
				if (nSum != 0)
					return ErrorCodes.FileChecksumError;

				uint nAddress = (nUpper << 16) | (uint)(anRecord[1] << 8 | anRecord[2]);
				switch (anRecord[3])
				{
					case 0:
						for (int i = 0; i < anRecord[0]; i++)
						{
							uint nByteAddress = nAddress + (uint)i;
							if (nByteAddress / 0x10000 > 6)
								return ErrorCodes.InvalidSector;
							int nSector = (int)(nByteAddress / 0x10000);
							aSectorInfo[nSector].Used = 1;
							if (bWrite)
							{
								byte[][] aanSector = Flash(nDseBaseAdr, nDrive);
								if (aanSector[nSector] == null)
									aanSector[nSector] = new byte[0x10000];
								aanSector[nSector][nByteAddress % 0x10000] = anRecord[4 + i];
								anWritten[nSector]++;
							}
						}
						break;
					case 1:
						nLine = astrLine.Length;
						break;
					case 4:
						if (anRecord[0] != 2)
							return ErrorCodes.FileSyntaxError;
						nUpper = (uint)(anRecord[4] << 8 | anRecord[5]);
						break;
					case 2: case 3: case 5:
						break;
					default:
						return ErrorCodes.FileSyntaxError;
				}
				if (bWrite)
					progress(Math.Min(nLine + 1, astrLine.Length) * 100 / astrLine.Length);
			}
			nErrorLine = 0;
			if (bWrite)
			{
				for (int nSector = 0; nSector < 7; nSector++)
					if (anWritten[nSector] != 0)
						log.WriteLine("Sector {0}: {1} bytes written", nSector, anWritten[nSector]);
				log.Flush();
				progress(100);
			}
			return ErrorCodes.OK;
		}
	}

	/// <summary>
	/// Serial number and model of a drive; the operations of Firmware, 0 for OK
	/// </summary>
	public class SetProt
	{
		public static int GetParameter(uint nDseBaseAdr, int nIndex, int nNumber, ref uint nValue)
		{
			return (int)Firmware.GetParameter(nDseBaseAdr, nIndex, nNumber, ref nValue);
		}

		public static int SetParameter(uint nDseBaseAdr, int nIndex, int nNumber, int nValue)
		{
			return (int)Firmware.SetParameter(nDseBaseAdr, nIndex, nNumber, nValue);
		}

		public static int EnterDownloadFirmwareMode(uint nDseBaseAdr, int nDrive)
		{
			return (int)Firmware.EnterDownloadFirmwareMode(nDseBaseAdr, nDrive);
		}

		public static int ExitDownloadFirmwareMode(uint nDseBaseAdr)
		{
			return (int)Firmware.ExitDownloadFirmwareMode(nDseBaseAdr);
		}

		/// <summary>
		/// The value of the leading digits, 0 where there are none
		/// </summary>
		public static int MyAToInt(string strNumber)
		{
			int nValue = 0;
			foreach (char c in strNumber)
			{
				if (c < '0' || c > '9')
					break;
				nValue = nValue * 10 + (c - '0');
			}
			return nValue;
		}
	}

	/// <summary>
	/// Restores the drive parameters from a file of lines "index number value"
	/// </summary>
	public class DrivePara
	{
		public static int RestoreAllDriveParameter(uint nDseBaseAdr, string strFile, out string[] astrResult)
		{
			astrResult = new string[] { "", "", "" };
			if (!File.Exists(strFile))
				return -27;
			List<int[]> listParameter = new List<int[]>();
			foreach (string strLine in File.ReadAllLines(strFile))
			{
				if (strLine.Trim() == "")
					continue;
				string[] astrField = strLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				int[] anParameter = new int[3];
				if (astrField.Length != 3)
					return -29;
				for (int i = 0; i < 3; i++)
					if (!int.TryParse(astrField[i], out anParameter[i]))
						return -29;
				listParameter.Add(anParameter);
			}
			if (listParameter.Count == 0)
				return -29;
			foreach (int[] anParameter in listParameter)
				if (Firmware.SetParameter(nDseBaseAdr, anParameter[0], anParameter[1], anParameter[2]) != ErrorCodes.OK)
					return -1;
			return 0;
		}
	}

	/// <summary>
	/// Servo parameter files of lines "type cmd sub value"; blank lines and ; comments are skipped
	/// </summary>
	public class ServoFile
	{
		public enum Error { OK = 0, FieldCount, NotANumber }

		public static int ParseServoFile(StreamReader file, ref ArrayList memberSet)
		{
			string strLine;
			while ((strLine = file.ReadLine()) != null)
			{
				strLine = strLine.Trim();
				if (strLine == "" || strLine.StartsWith(";"))
					continue;
				string[] astrField = strLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				int nNumber;
				if (astrField.Length != 4)
					return (int)Error.FieldCount;
				for (int i = 1; i < 4; i++)
					if (!int.TryParse(astrField[i], out nNumber))
						return (int)Error.NotANumber;
				memberSet.Add(astrField);
			}
			return (int)Error.OK;
		}
	}
}
