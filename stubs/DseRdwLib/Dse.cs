// Stand-in for the board driver library: the two DSE boards, each with its DPRAM, its RDW table,
// the RDW behind it and the robot runtime, held in memory per DPRAM base address.
using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// The emulated state of one DSE board and the RDW behind it
	/// </summary>
	internal class Board
	{
		public Dse.EType DseType = Dse.EType.None;
		public Rdw.EType RdwType = Rdw.EType.None;
		public bool Found, Booted, Tested, AkkuOff;
		// processor, frequency, CPLD, functionality, version, revision, DPRAM version and revision
		public string[] Version = new string[8];
		public short[] Dpram = new short[2048];
		public short[] Table = new short[512];
		public short[] RdwTable = new short[512];
		public int Phase;
		public uint Robruntime;
		public ushort Order, Value, Error, ErrorState, ErrorCounter;

		public bool HasRdw { get { return RdwType != Rdw.EType.None; } }
	}

	/// <summary>
	/// DSE boards at DPRAM base address 0xD0000 (first) and 0xD1000 (second)
	/// </summary>
	public class Dse
	{
		public enum EType { None, At, Ibs, Pb }

		// word offsets of the DPRAM areas the diagnosis pages read
		internal const int AxesOffset = 0x000;
		internal const int OffsetSymmOffset = 0x010;
		internal const int MasteringOffset = 0x020;
		internal const int HwConfigOffset = 0x028;
		internal const int TemperatureOffset = 0x02C;
		internal const int KpsOffset = 0x030;
		internal const int IbsErrorOffset = 0x040;
		internal const int PbOffset = 0x050;
		internal const int DeviceOffset = 0x100;

		// what a board of each type reports, in the order of Board.Version
		private static readonly string[][] m_aastrVersion = {
			new string[] { "", "0", "", "", "", "", "", "" },
			new string[] { "1", "20", "1.2", "AT", "3.4", "1", "2", "0" },
			new string[] { "3", "25", "2.1", "IBS", "4.1", "3", "3", "1" },
			new string[] { "3", "25", "2.2", "PB", "4.2", "2", "3", "2" } };

		private static Board[] m_aBoard = { new Board(), new Board() };

		public static string RobotSerialNumber = "";

		internal static void Reset()
		{
			m_aBoard = new Board[] { new Board(), new Board() };
			RobotSerialNumber = "";
		}

		/// <summary>
		/// The board at a DPRAM base address, null for any other address
		/// </summary>
		internal static Board At(uint nDseBaseAdr)
		{
			if (nDseBaseAdr == 0xD0000) return m_aBoard[0];
			if (nDseBaseAdr == 0xD1000) return m_aBoard[1];
			return null;
		}

		/// <summary>
		/// The board at that address if a DSE is found there, else null
		/// </summary>
		internal static Board WithDse(uint nDseBaseAdr)
		{
			Board board = At(nDseBaseAdr);
			return board != null && board.Found ? board : null;
		}

		internal static void Recognize()
		{
			foreach (Board board in m_aBoard)
			{
				board.Found = board.DseType != EType.None;
				board.Booted = board.Found && !board.AkkuOff;
				board.Tested = board.Found;
				board.Version = m_aastrVersion[board.Found ? (int)board.DseType : 0];
				board.Dpram[HwConfigOffset] = (short)board.RdwType;
			}
		}

		/// <summary>
		/// A slice of the board's DPRAM, or null where no DSE is found
		/// </summary>
		internal static short[] ReadDpram(uint nDseBaseAdr, int nOffset, int nCount)
		{
			Board board = WithDse(nDseBaseAdr);
			if (board == null)
				return null;
			short[] anWords = new short[nCount];
			Array.Copy(board.Dpram, nOffset, anWords, 0, nCount);
			return anWords;
		}

		/// <summary>
		/// An array as an absent board reads it: every bit set
		/// </summary>
		internal static short[] Unread(int nCount)
		{
			short[] anWords = new short[nCount];
			for (int i = 0; i < nCount; i++) anWords[i] = -1;
			return anWords;
		}

		public static EType FirstType { get { return m_aBoard[0].DseType; } set { m_aBoard[0].DseType = value; } }
		public static EType SecondType { get { return m_aBoard[1].DseType; } set { m_aBoard[1].DseType = value; } }
		public static bool FirstFound { get { return m_aBoard[0].Found; } }
		public static bool SecondFound { get { return m_aBoard[1].Found; } }
		public static bool FirstBooted { get { return m_aBoard[0].Booted; } }
		public static bool SecondBooted { get { return m_aBoard[1].Booted; } }
		public static bool FirstTested { get { return m_aBoard[0].Tested; } }
		public static bool SecondTested { get { return m_aBoard[1].Tested; } }
		public static string FirstProcessorVersion { get { return m_aBoard[0].Version[0]; } }
		public static string SecondProcessorVersion { get { return m_aBoard[1].Version[0]; } }
		public static int FirstFrequency { get { return int.Parse(m_aBoard[0].Version[1]); } }
		public static int SecondFrequency { get { return int.Parse(m_aBoard[1].Version[1]); } }
		public static string FirstCPLDVersion { get { return m_aBoard[0].Version[2]; } }
		public static string SecondCPLDVersion { get { return m_aBoard[1].Version[2]; } }
		public static string FirstSwFunctionality { get { return m_aBoard[0].Version[3]; } }
		public static string SecondSwFunctionality { get { return m_aBoard[1].Version[3]; } }
		public static string FirstSwVersion { get { return m_aBoard[0].Version[4]; } }
		public static string SecondSwVersion { get { return m_aBoard[1].Version[4]; } }
		public static string FirstSwRevision { get { return m_aBoard[0].Version[5]; } }
		public static string SecondSwRevision { get { return m_aBoard[1].Version[5]; } }
		public static string FirstDPRAMVersion { get { return m_aBoard[0].Version[6]; } }
		public static string SecondDPRAMVersion { get { return m_aBoard[1].Version[6]; } }
		public static string FirstDPRAMRevision { get { return m_aBoard[0].Version[7]; } }
		public static string SecondDPRAMRevision { get { return m_aBoard[1].Version[7]; } }

		/// <summary>
		/// Interrupts of the 12 ms interpolation cycle since the driver was opened, in hex
		/// </summary>
		public static string InterruptCounter
		{
			get { return (DseRdwLib.ElapsedMilliseconds / 12 & 0xFFFF).ToString("X4"); }
		}

		/// <summary>
		/// A copy of the 2048 DPRAM words
		/// </summary>
		public static short[] GetDpram(uint nDseBaseAdr)
		{
			short[] anDpram = ReadDpram(nDseBaseAdr, 0, 2048);
			return anDpram != null ? anDpram : Unread(2048);
		}

		public static bool EditDpram(uint nDseBaseAdr, int nIndex, int nValue)
		{
			Board board = WithDse(nDseBaseAdr);
			if (board == null || nIndex < 0 || nIndex >= board.Dpram.Length)
				return false;
			board.Dpram[nIndex] = (short)nValue;
			return true;
		}

		/// <summary>
		/// Switches the battery off; the board is down and stays down at every recognition
		/// </summary>
		public static bool AkkuPowerOff(uint nDseBaseAdr)
		{
			Board board = WithDse(nDseBaseAdr);
			if (board == null)
				return false;
			board.AkkuOff = true;
			board.Booted = false;
			return true;
		}

		/// <summary>
		/// Mastering of axes 1-8
		/// </summary>
		public static short[] GetMastering(uint nDseBaseAdr)
		{
			return ReadDpram(nDseBaseAdr, MasteringOffset, 8);
		}

		/// <summary>
		/// The KPS resolver registers
		/// </summary>
		public static short[] GetKpsResolver(uint nDseBaseAdr)
		{
			return ReadDpram(nDseBaseAdr, KpsOffset, 8);
		}

		/// <summary>
		/// The Profibus diagnostic words of a PB board
		/// </summary>
		public static short[] GetPbDiagnostics(uint nDseBaseAdr)
		{
			Board board = Dse.WithDse(nDseBaseAdr);
			return board != null && board.DseType == Dse.EType.Pb ? Dse.ReadDpram(nDseBaseAdr, Dse.PbOffset, 4) : null;
		}
	}
}
