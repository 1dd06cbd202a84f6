// Stand-in for the board driver library (DseRdwLib.dll): the real driver talks to the DSE boards,
// the RDW converters, the MFC card and the drives, none of which can be had here. This one
// emulates them in memory; DseRdwLib.ini beside the assembly picks the emulated hardware.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// Opens and closes the emulated driver and recognizes the emulated hardware
	/// </summary>
	public class DseRdwLib
	{
		public static string DriverStateKey = "keyInfoDriverClosed";

		private static Stopwatch m_watchRunning = new Stopwatch();

		/// <summary>
		/// Reads the hardware from DseRdwLib.ini; without the file no board is found
		/// </summary>
		public static void Init()
		{
			Krc.Type = Krc.EType.None;
			Mfc.Type = Mfc.EType.None;
			Dse.Reset();
			Firmware.Reset();

			string strFile = Path.Combine(Path.GetDirectoryName(typeof(DseRdwLib).Assembly.Location), "DseRdwLib.ini");
			if (File.Exists(strFile))
			{
				foreach (string strLine in File.ReadAllLines(strFile))
				{
					string[] astrPair = strLine.Split('=');
					if (astrPair.Length != 2 || strLine.StartsWith(";"))
						continue;
					string strValue = astrPair[1].Trim();
					switch (astrPair[0].Trim())
					{
						case "Krc":  Krc.Type = (Krc.EType)Enum.Parse(typeof(Krc.EType), strValue); break;
						case "Mfc":  Mfc.Type = (Mfc.EType)Enum.Parse(typeof(Mfc.EType), strValue); break;
						case "Dse1": Dse.FirstType = (Dse.EType)Enum.Parse(typeof(Dse.EType), strValue); break;
						case "Dse2": Dse.SecondType = (Dse.EType)Enum.Parse(typeof(Dse.EType), strValue); break;
						case "Rdw1": Rdw.FirstType = (Rdw.EType)Enum.Parse(typeof(Rdw.EType), strValue); break;
						case "Rdw2": Rdw.SecondType = (Rdw.EType)Enum.Parse(typeof(Rdw.EType), strValue); break;
						case "RobotSerialNumber": Dse.RobotSerialNumber = strValue; break;
					}
				}
				DriverStateKey = "keyInfoDriverOpened";
			}
			else
				DriverStateKey = "keyInfoDriverError";

			m_watchRunning.Restart();
			RecognizeHardware();
		}

		public static void Close()
		{
			m_watchRunning.Stop();
			DriverStateKey = "keyInfoDriverClosed";
		}

		/// <summary>
		/// Keeps the set types and works out what follows from them
		/// </summary>
		public static void RecognizeHardware()
		{
			Mfc.Recognize();
			Dse.Recognize();
		}

		public static void TimeDelay(int nMilliseconds)
		{
			Thread.Sleep(nMilliseconds);
		}

		/// <summary>
		/// Milliseconds since Init, the time base of the interrupt counter
		/// </summary>
		internal static long ElapsedMilliseconds
		{
			get { return m_watchRunning.ElapsedMilliseconds; }
		}
	}

	/// <summary>
	/// Controller type
	/// </summary>
	public class Krc
	{
		public enum EType { None, Unknown, Krc1, Krc1a, Krc2, Krc2Cx, Krc3 }

		public static EType Type = EType.None;
	}

	/// <summary>
	/// The MFC card: type, software version, port and its register file
	/// </summary>
	public class Mfc
	{
		public enum EType { None, Unknown, Mfc1, Mfc2, MfcPlus }

		public static EType Type = EType.None;
		public static string SwVersion = "";
		public static uint BaseAddress = 0;

		private static ushort[] m_anRegister = new ushort[32];

		internal static void Recognize()
		{
			bool bFound = Type == EType.Mfc1 || Type == EType.Mfc2 || Type == EType.MfcPlus;
			BaseAddress = bFound ? 0x300u : 0u;
			SwVersion = bFound ? ((int)Type - 1) + "." + (int)Type : "";
			// register 0 identifies the card
			m_anRegister[0] = (ushort)Type;
		}

		/// <summary>
		/// Reads one register port; a port outside the card reads 0xFFFF
		/// </summary>
		public static ushort ReadRegister(uint nPort)
		{
			if (BaseAddress == 0 || nPort < BaseAddress || nPort >= BaseAddress + m_anRegister.Length)
				return 0xFFFF;
			return m_anRegister[nPort - BaseAddress];
		}
	}
}
