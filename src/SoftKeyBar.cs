using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// One soft key of a page: its language key and what it does
	/// </summary>
	public class SoftKeyTemplate
	{
		public string key;
		public EventHandler handler;

		public SoftKeyTemplate( string key, EventHandler handler )
		{
			this.key = key;
			this.handler = handler;
		}
	}

	/// <summary>
	/// A soft key of the bar, pressed by a click or by its F-key
	/// </summary>
	public class SoftKeyButton : Button
	{
		public SoftKeyTemplate m_softKey = new SoftKeyTemplate( "", null );

		public SoftKeyButton()
		{
			this.Dock = DockStyle.Left;
			this.TabStop = false;
		}

		// the bar sets the widths from the window width, so scaling leaves them alone
		protected override void ScaleCore( float dx, float dy )
		{
			base.ScaleCore( 1, dy );
		}

		// pressed look while the F-key is down
		public void OnButtonPressed()
		{
			this.BackColor = SystemColors.ControlDark;
		}

		public void OnButtonReleased()
		{
			this.BackColor = SystemColors.Control;
		}

		protected override void OnClick( EventArgs e )
		{
			base.OnClick( e );
			// a blank key does nothing
			if ( m_softKey.handler != null )
				m_softKey.handler( this, e );
		}
	}

	/// <summary>
	/// The seven soft keys F2-F8 at the bottom of the main window
	/// </summary>
	public class SoftKeyBar
	{
		public SoftKeyButton[] buttonSK;

		public SoftKeyBar( FormMain formMain )
		{
			buttonSK = new SoftKeyButton[ 7 ];
			for ( int iSoftKey=0; iSoftKey<7; iSoftKey++ )
				buttonSK[ iSoftKey ] = new SoftKeyButton();
		}

		public void SetSoftKeyBar( SoftKeyTemplate[] softKey )
		{
			for ( int iSoftKey=0; iSoftKey<7; iSoftKey++ )
				buttonSK[ iSoftKey ].m_softKey = softKey[ iSoftKey ];
			ResetLanguageString();
		}

		public void ResetLanguageString()
		{
			for ( int iSoftKey=0; iSoftKey<7; iSoftKey++ )
				buttonSK[ iSoftKey ].Text = FormMain.GetLangString( buttonSK[ iSoftKey ].m_softKey.key );
		}
	}
}
