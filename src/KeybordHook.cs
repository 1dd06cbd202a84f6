namespace BelneVel.DseRdw
{
	/// <summary>
	/// Keyboard hook of the main window. F2-F8 and Left reach FormMain.OnKeyDown through
	/// KeyPreview, so no system hook is installed.
	/// </summary>
	public class KeybordHook
	{
		public KeybordHook( FormMain formMain )
		{
		}
	}
}
