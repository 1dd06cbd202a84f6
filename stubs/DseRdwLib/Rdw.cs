// Stand-in for the board driver library: the RDW resolver converter behind each DSE board, its
// table, commands, phase shift and temperature, held in memory per DPRAM base address.
using System;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// RDW resolver converters behind the DSE boards
	/// </summary>
	public class Rdw
	{
		public enum EType { None, Rdw1, Rdw2, RdwSafe, RdwUnknown, Nx4 }

		public static EType FirstType { get { return Dse.At(0xD0000).RdwType; } set { Dse.At(0xD0000).RdwType = value; } }
		public static EType SecondType { get { return Dse.At(0xD1000).RdwType; } set { Dse.At(0xD1000).RdwType = value; } }

		/// <summary>
		/// The board at that address if an RDW is behind it, else null
		/// </summary>
		private static Board WithRdw(uint nDseBaseAdr)
		{
			Board board = Dse.At(nDseBaseAdr);
			return board != null && board.HasRdw ? board : null;
		}

		/// <summary>
		/// Sends a command 1-20 with its parameter; 0 when the RDW takes it
		/// </summary>
		public static int CommandRdw(uint nDseBaseAdr, int nCommand, int nParam)
		{
			Board board = WithRdw(nDseBaseAdr);
			if (board == null)
				return 1;
			board.Order = (ushort)nCommand;
			board.Value = (ushort)nParam;
			if (nCommand < 1 || nCommand > 20)
			{
				board.Error = (ushort)nCommand;
				board.ErrorState = 1;
				board.ErrorCounter++;
				return 2;
			}
			board.ErrorState = 0;
			return 0;
		}

		public static string GetRdwPhase(uint nDseBaseAdr, bool bWait)
		{
			Board board = WithRdw(nDseBaseAdr);
			return board != null ? board.Phase.ToString() : "?";
		}

		public static bool SetRdwPhase(uint nDseBaseAdr, int nPhase)
		{
			Board board = WithRdw(nDseBaseAdr);
			if (board == null)
				return false;
			board.Phase = nPhase;
			return true;
		}

		/// <summary>
		/// The temperature in degrees Celsius; "?" where the RDW reports none (RDW 1) or is missing
		/// </summary>
		public static string GetRdwTemperature(uint nDseBaseAdr)
		{
			Board board = WithRdw(nDseBaseAdr);
			if (board == null || board.RdwType == EType.Rdw1)
				return "?";
			return board.Dpram[Dse.TemperatureOffset].ToString();
		}

		/// <summary>
		/// The DSE-side table of 512 words
		/// </summary>
		public static short[] GetWholeTable(uint nDseBaseAdr, bool bWait)
		{
			Board board = WithRdw(nDseBaseAdr);
			return board != null ? (short[])board.Table.Clone() : Dse.Unread(512);
		}

		public static bool EditRdw(uint nDseBaseAdr, int nIndex, int nValue)
		{
			Board board = WithRdw(nDseBaseAdr);
			if (board == null || nIndex < 0 || nIndex >= board.Table.Length)
				return false;
			board.Table[nIndex] = (short)nValue;
			return true;
		}

		/// <summary>
		/// Copies the DSE-side table into the RDW's own table
		/// </summary>
		public static bool SendTableToRdw(uint nDseBaseAdr, int nMode)
		{
			Board board = WithRdw(nDseBaseAdr);
			if (board == null)
				return false;
			board.RdwTable = (short[])board.Table.Clone();
			return true;
		}

		/// <summary>
		/// order, axes 1-8, value, error, checksum, error state, error counter
		/// </summary>
		public static ushort[] GetRdwCom(uint nDseBaseAdr)
		{
			Board board = WithRdw(nDseBaseAdr);
			ushort[] anCom = new ushort[14];
			if (board == null)
			{
				for (int i = 0; i < anCom.Length; i++) anCom[i] = 0xFFFF;
				return anCom;
			}
			ushort nChecksum = 0;
			foreach (short nWord in board.RdwTable)
				nChecksum += (ushort)nWord;
			anCom[0] = board.Order;
			for (int i = 0; i < 8; i++)
				anCom[1 + i] = (ushort)board.Dpram[Dse.AxesOffset + i];
			anCom[9] = board.Value;
			anCom[10] = board.Error;
			anCom[11] = nChecksum;
			anCom[12] = board.ErrorState;
			anCom[13] = board.ErrorCounter;
			return anCom;
		}

		/// <summary>
		/// Offset and symmetry of axes 1-8, in pairs
		/// </summary>
		public static short[] GetOffsetSymm(uint nDseBaseAdr)
		{
			return WithRdw(nDseBaseAdr) != null ? Dse.ReadDpram(nDseBaseAdr, Dse.OffsetSymmOffset, 16) : null;
		}

		/// <summary>
		/// The hardware configuration words; the first is the RDW type
		/// </summary>
		public static short[] GetHwConfig(uint nDseBaseAdr)
		{
			return WithRdw(nDseBaseAdr) != null ? Dse.ReadDpram(nDseBaseAdr, Dse.HwConfigOffset, 4) : null;
		}

		/// <summary>
		/// The robot runtime the DSE holds
		/// </summary>
		public static uint GetRobruntime(uint nDseBaseAdr)
		{
			Board board = Dse.WithDse(nDseBaseAdr);
			return board != null ? board.Robruntime : 0;
		}

		public static bool SetRobruntime(uint nDseBaseAdr, uint nRobruntime)
		{
			Board board = Dse.WithDse(nDseBaseAdr);
			if (board == null)
				return false;
			board.Robruntime = nRobruntime;
			return true;
		}
	}

	/// <summary>
	/// The InterBus drive bus behind an IBS board
	/// </summary>
	public class Ibs
	{
		public class Device
		{
			public string IDCode = "----";
			public string Module = "-----";
			public int Number;
			public int KSDNumber;
		}

		/// <summary>
		/// The 12 device slots: a KPS and one KSD per axis on an IBS board, the rest empty
		/// </summary>
		public static Device[] GetDevices(uint nDseBaseAdr)
		{
			Device[] aDevice = new Device[12];
			Board board = Dse.WithDse(nDseBaseAdr);
			for (int i = 0; i < aDevice.Length; i++)
			{
				aDevice[i] = new Device();
				if (board == null || board.DseType != Dse.EType.Ibs || i > 6)
					continue;
				aDevice[i].Number = i + 1;
				aDevice[i].IDCode = i == 0 ? "11" : "12";
				aDevice[i].Module = i == 0 ? "KPS600" : "KSD1";
				aDevice[i].KSDNumber = i;
			}
			return aDevice;
		}

		/// <summary>
		/// The error list words of the bus
		/// </summary>
		public static short[] GetErrorList(uint nDseBaseAdr)
		{
			return ReadIbs(nDseBaseAdr, Dse.IbsErrorOffset, 8);
		}

		/// <summary>
		/// The four state words of one device
		/// </summary>
		public static short[] GetDeviceState(uint nDseBaseAdr, int nNumber)
		{
			return ReadIbs(nDseBaseAdr, Dse.DeviceOffset + 4 * nNumber, 4);
		}

		private static short[] ReadIbs(uint nDseBaseAdr, int nOffset, int nCount)
		{
			Board board = Dse.WithDse(nDseBaseAdr);
			return board != null && board.DseType == Dse.EType.Ibs ? Dse.ReadDpram(nDseBaseAdr, nOffset, nCount) : null;
		}
	}
}
