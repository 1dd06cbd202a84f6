/*
 * Shows 2048 16-bit words, read through Dse.GetDpram, as a 256-row list with eight words per row.
 * The user can refresh, export, edit and page through the list. One shared instance is rebound to
 * a board base address by Instance, and the address column and export file name follow that base.
 * Showing the control, each timer tick, Refresh and Export all run the same
 * GetDpram-then-RefillDpramList pair. WriteValue passes one edited word to Dse.EditDpram, and the
 * DpramEdit dialog is handed this control.
 */
#region Using directives
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
#endregion


namespace BelneVel.DseRdw
{
	/// <summary>
	/// Summary description for UCDseDpram.
	/// </summary>
	public class UCDseDpram : MyUserControl
	{
		private System.ComponentModel.Container components = null;
    public System.Windows.Forms.Label label;
    public System.Windows.Forms.ListView listDpram;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ColumnHeader columnHeader4;
    private System.Windows.Forms.ColumnHeader columnHeader5;
    private System.Windows.Forms.ColumnHeader columnHeader6;
    private System.Windows.Forms.ColumnHeader columnHeader7;
    private System.Windows.Forms.ColumnHeader columnHeader8;
    private System.Windows.Forms.ColumnHeader columnHeader9;

    /// <summary>
    /// Last words read from the board; RefillDpramList maps index i*8+j-1 to row i and column j, so
    /// 256 rows of 8 columns use all 2048 entries.
    /// </summary>
    public short[]  m_arDpram;
    /// <summary>
    /// Chooses X4 or D5 formatting in RefillDpramList and the label of soft key 3; it lives on the
    /// shared instance, so the mode is kept when switching boards.
    /// </summary>
    public bool     m_bShowHex;
    
    /// <summary>
    /// Single shared instance handed out by Instance for every base address.
    /// </summary>
    private static MyUserControl  instance = null;

		#region Constructor, Dispose
		private UCDseDpram()
		{
      hwType = HWType.DSE;

			InitializeComponent();
      
      // initialize timer to update the single DSE state
      InitializeTimer( new EventHandler( OnTimer ) );

      m_arDpram = new short[ 2048 ];
      m_bShowHex = true;

      // Creates all 256 rows with nine cells each up front, because RefillDpramList, the export
      // and the page keys index Items[0..255] and SubItems[0..8] directly and only replace text.
      PopulateWithDummies(); 
		}

    /// <summary>
    /// Creates the control on first use, then on every call binds it to the given base address and
    /// reloads the localized caption, so callers for either board get the same object.
    /// </summary>
    public static MyUserControl Instance( uint nDseBaseAdr )
    {
      if ( instance == null )
        instance = new UCDseDpram();
      
      instance.Init( nDseBaseAdr );
      instance.ResetLanguageStrings();
    
      return instance;
    }


    private void PopulateWithDummies()
    {
      for ( int i=0; i < 256; i++ )
        listDpram.Items.Add( new ListViewItem( new string[] {
                              ( m_nDseBaseAdr + i * 16 ).ToString( "X5" ),
                              "FFFF", "FFFF", "FFFF", "FFFF", 
                              "FFFF", "FFFF", "FFFF", "FFFF" } ) );
		}

		#endregion


    public override void ResetLanguageStrings()
    {
      label.Text = GetLabelString( "keyDseDpram" );
    }


    #region Timer/Dse events
    protected override void OnVisibleChanged( EventArgs e )
    {
      base.OnVisibleChanged (e);
      
      // On show, the list is read and drawn once under a wait cursor before the timer takes over,
      // and the timer is not started in single-step mode. FormMain is reached as Parent.Parent, so
      // the control must sit two levels below it or the cast throws.
      if ( this.Visible == true )
      {
        InitializeSoftKeys();

        // show waitcursor during update of list
        // disable automatic updating to get every displayed value atomic    
        ((FormMain) this.Parent.Parent ).SetWaitCursor( true );
        GetDpram();
        RefillDpramList();
        ((FormMain) this.Parent.Parent ).SetWaitCursor( false );

        // start timer to update DPRAM next times
        if ( MyUserControl.m_bSingleStep == false )
          m_timer.Start();
      }
      else
      {
        // Hiding stops polling, so a hidden page does not keep reading the board.
        if ( m_timer != null ) m_timer.Stop();
      }
    }

    /// <summary>
    /// Each tick repeats the read-then-draw pair; GetDpram must come first so the list is drawn
    /// from the newest read.
    /// </summary>
    private void OnTimer ( object sender, EventArgs e )
    {
      GetDpram();
      RefillDpramList();
    }
    #endregion 

    #region General
    private void UCDseDpram_Enter( object sender, System.EventArgs e )
    {
      listDpram.Select();
    }

    public void GetDpram()
    {
      m_arDpram = Dse.GetDpram( m_nDseBaseAdr );
    }

    /// <summary>
    /// Builds each cell's text and writes it only when it differs, so unchanged cells are not
    /// rewritten on every tick.
    /// </summary>
    public void RefillDpramList()
    {
      string  strValue;
      string  strShowFormat;
      
      // A short is formatted as two's complement in hex, so -1 shows as FFFF in hex mode and as
      // -00001 in decimal mode.
      if( m_bShowHex == true ) 
        strShowFormat = "X4";
      else
        strShowFormat = "D5";

      for ( int i=0; i < 256; i++ )
      {
        // Column 0 is the row address on the board the control is bound to now
        strValue = ( m_nDseBaseAdr + i * 16 ).ToString( "X5" );
        if ( listDpram.Items[ i ].Text != strValue )
          listDpram.Items[ i ].Text = strValue;

        for ( int j=1; j < 9; j++ )
        {
          strValue = ( m_arDpram[ i*8 + j - 1 ] ).ToString( strShowFormat );
          if ( listDpram.Items[ i ].SubItems[ j ].Text != strValue )
            listDpram.Items[ i ].SubItems[ j ].Text = strValue;
        }
      }
    }
    #endregion


    /// /////////////////////
    /// Begin of Events
    
    #region Event: InitializeSoftKeys -> (Refresh,Export, 
    public override void InitializeSoftKeys()
    {
      // Seven slots; slots 2 to 6 are set here after InitializeDisplaySk, and slot 3 offers the
      // format the display is not currently in.
      m_softKey = new SoftKeyTemplate[7];

      InitializeDisplaySk( new EventHandler( OnRefresh ) );
      m_softKey[2] = new SoftKeyTemplate( "Export", new EventHandler( OnSkDpramExport ) );
      if ( m_bShowHex == true )
        m_softKey[3] = new SoftKeyTemplate( "keySkDpramShowDec", new EventHandler( OnSkDpramHexDec ) );
      else
        m_softKey[3] = new SoftKeyTemplate( "keySkDpramShowHex", new EventHandler( OnSkDpramHexDec ) );
      m_softKey[4] = new SoftKeyTemplate( "keySkRdwTableModify", new EventHandler( OnSkDpramModify ) );
      m_softKey[5] = new SoftKeyTemplate( "keySkRdwTablePgUp", new EventHandler( OnSkDpramPgUp ) );
      m_softKey[6] = new SoftKeyTemplate( "keySkRdwTablePgDown", new EventHandler( OnSkDpramPgDn ) );
  
      SetSoftkeyBar( m_softKey );
    }
    #endregion


    #region Event OnExportDpram()
    private void OnSkDpramExport( object sender, EventArgs e )
    {
      ((FormMain) this.Parent.Parent ).SetWaitCursor( true );

      // refresh list before export
      GetDpram();
      // Reads and redraws first so the file holds current values; the file copies the list text,
      // so it uses the current hex or decimal format.
      RefillDpramList();
    
      // open log file
      int nNum;     
      // The board number in the file name is 1 for base 0xD0000 and 2 for any other base; the
      // StreamWriter overwrites an existing file of that name.
      if ( m_nDseBaseAdr == 0xD0000u ) nNum = 1;
      else nNum = 2;
      StreamWriter swDse = new StreamWriter( 
                                    "c:\\krc\\roboter\\log\\DSE" + nNum + "DPRAM.log" );
      
      // write header
      string  strLine = "";
      strLine += columnHeader1.Text + "\t";
      strLine += columnHeader2.Text + "\t";
      strLine += columnHeader3.Text + "\t";
      strLine += columnHeader4.Text + "\t";
      strLine += columnHeader5.Text + "\t";
      strLine += columnHeader6.Text + "\t";
      strLine += columnHeader7.Text + "\t";
      strLine += columnHeader8.Text + "\t";
      // The header is the nine column titles separated by tabs, followed by the current local
      // time.
      strLine += columnHeader9.Text + "\t" + DateTime.Now;
      swDse.WriteLine( strLine );
      swDse.WriteLine( "-------------------------------------------------------------------------------------" );
      
      // write List content into file
      for ( int i=0; i < 256; i++ )
      {
        strLine = "";
        // Every row is written as all nine cells, each followed by a tab, including the last.
        for ( int j=0 ; j < 9; j++ )
          strLine += listDpram.Items[ i ].SubItems[ j ].Text + "\t";
        
        swDse.WriteLine( strLine );
      }
      swDse.Close();

      ((FormMain) this.Parent.Parent ).SetStatus( "keyLogDriveBusSuccesful" );
      ((FormMain) this.Parent.Parent ).SetWaitCursor( false );
    }
    #endregion

    #region Event OnRefresh ()
    private void OnRefresh( object sender, EventArgs e )
    {
      ((FormMain) this.Parent.Parent ).SetWaitCursor( true );

      GetDpram();
      RefillDpramList();

      ((FormMain) this.Parent.Parent ).SetWaitCursor( false );
    }
    #endregion

    #region Event OnSkDpramModify
    private void OnSkDpramModify( object sender, EventArgs e )
    {
      // The dialog is constructed with this control and focused; the list is not reread here.
      DpramEdit dlg = new DpramEdit( this );
      dlg.Focus();
    }


    /// <summary>
    /// Sends one value at the given offset on the bound board to Dse.EditDpram and returns its
    /// result; the list shows the new value only after the next read and refill.
    /// </summary>
    public bool WriteValue( int nOffset, int nNewValue )
    {
      ((FormMain) this.Parent.Parent ).SetWaitCursor( true );

      bool    bRetVar = Dse.EditDpram( m_nDseBaseAdr, nOffset, nNewValue );
      
      ((FormMain) this.Parent.Parent ).SetWaitCursor( false );

      return bRetVar;
    }
    #endregion

    #region Event OnSkDpramHexDec
    private void OnSkDpramHexDec( object sender, EventArgs e )
    {
      // Only the flag and the soft key label change here; the values switch format at the next
      // refill, from the timer or Refresh.
      m_bShowHex = ! m_bShowHex;
      InitializeSoftKeys();
    }
    #endregion

    #region EventOnSkDpramPgUp()
    private void OnSkDpramPgUp( object sender, EventArgs e )
    {
      int     nSelected;
      if ( listDpram.SelectedItems.Count != 0 )
        nSelected = listDpram.SelectedIndices[ 0 ];
      else
        nSelected = 0;

      // cursor on the top line of the shown window: one page up, else jump to the top line
      if ( nSelected == listDpram.TopItem.Index )
        nSelected -= 24;
      else
        nSelected = listDpram.TopItem.Index;

      // Example: with top row 48, a selection of 48 moves to 24 and a selection of 60 jumps to 48;
      // with top row 10, a selection of 10 gives -14, clamped to 0.
      if (nSelected < 0 ) nSelected = 0;

      // EnsureVisible scrolls the list so the newly selected row is shown.
      listDpram.Items[ nSelected ].Selected = true;
      listDpram.Items[ nSelected ].EnsureVisible();
    }
    #endregion
    
    #region Event OnSkDpramPgDn()
    private void OnSkDpramPgDn( object sender, EventArgs e )
    {
      int     nSelected;
      if ( listDpram.SelectedItems.Count != 0 )
        nSelected = listDpram.SelectedIndices[ 0 ];
      else
        nSelected = 0;

      // cursor on the bottom line of the shown window: one page down, else jump to the bottom line
      if ( nSelected == ( listDpram.TopItem.Index + 23 ) )
        nSelected += 24;
      else
        nSelected = listDpram.TopItem.Index + 23;

      // A page is taken as 24 visible rows, so the bottom row is TopItem.Index + 23. With top row
      // 0, a selection of 5 jumps to 23 and a selection of 23 moves to 47; results past the last
      // row clamp to 255.
      if (nSelected > 255 ) nSelected = 255;

      listDpram.Items[ nSelected ].Selected = true;
      listDpram.Items[ nSelected ].EnsureVisible();
    }
    #endregion
    
    /// ///////////////////
    /// End of Events


    #region Component Designer generated code
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
      this.listDpram = new System.Windows.Forms.ListView();
      this.label = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // columnHeader3
      // 
      this.columnHeader3.Text = "02";
      this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.columnHeader3.Width = 46;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "00";
      this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.columnHeader2.Width = 46;
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Index";
      this.columnHeader1.Width = 50;
      // 
      // columnHeader7
      // 
      this.columnHeader7.Text = "0A";
      this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.columnHeader7.Width = 46;
      // 
      // columnHeader6
      // 
      this.columnHeader6.Text = "08";
      this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.columnHeader6.Width = 46;
      // 
      // columnHeader5
      // 
      this.columnHeader5.Text = "06";
      this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.columnHeader5.Width = 46;
      // 
      // columnHeader4
      // 
      this.columnHeader4.Text = "04";
      this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.columnHeader4.Width = 46;
      // 
      // columnHeader9
      // 
      this.columnHeader9.Text = "0E";
      this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.columnHeader9.Width = 46;
      // 
      // columnHeader8
      // 
      this.columnHeader8.Text = "0C";
      this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.columnHeader8.Width = 46;
      // 
      // listDpram
      // 
      this.listDpram.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					this.columnHeader1,
																					this.columnHeader2,
																					this.columnHeader3,
																					this.columnHeader4,
																					this.columnHeader5,
																					this.columnHeader6,
																					this.columnHeader7,
																					this.columnHeader8,
																					this.columnHeader9});
      this.listDpram.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listDpram.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.listDpram.FullRowSelect = true;
      this.listDpram.GridLines = true;
      this.listDpram.HideSelection = false;
      this.listDpram.Location = new System.Drawing.Point(0, 23);
      this.listDpram.MultiSelect = false;
      this.listDpram.Name = "listDpram";
      this.listDpram.Size = new System.Drawing.Size(771, 605);
      this.listDpram.TabIndex = 0;
      this.listDpram.View = System.Windows.Forms.View.Details;
      // 
      // label
      // 
      this.label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label.Dock = System.Windows.Forms.DockStyle.Top;
      this.label.Name = "label";
      this.label.Size = new System.Drawing.Size(771, 23);
      this.label.TabIndex = 2;
      this.label.Text = "label";
      // 
      // UCDseDpram
      // 
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
																 this.listDpram,
                                  this.label});
      this.Name = "UCDseDpram";
      this.Size = new System.Drawing.Size(771, 628);
      this.Enter += new System.EventHandler(this.UCDseDpram_Enter);
      this.ResumeLayout(false);

    }
		#endregion

  }
}
