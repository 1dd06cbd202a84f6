namespace BelneVel.DseRdw
{
	/// <summary>
	/// Input field of the RDW command page
	/// </summary>
	public class MyTextBox : System.Windows.Forms.TextBox
	{
	}
}
