/*
 * Fills a read-only page of version and hardware fields for one of two boards from static Krc and
 * Dse properties. Instance returns one shared control, binds it to a base address and reloads the
 * captions. Each time the control becomes visible, RefillFields picks the First or Second property
 * set by that address and copies its values into the text boxes. No timer handler is set, so the
 * fields change only when the page is shown again, and the soft key bar is left with seven empty
 * keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelneVel.DseRdw
{
	/// <summary>
	/// Summary description for UCDseInformation.
	/// </summary>
	public class UCDseInformation : MyUserControl
	{

		private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Label labelDseInfoDpramRevision;
    private System.Windows.Forms.Label labelDseInfoDpramVersion;
    private System.Windows.Forms.Label labelDseInfoSwRevision;
    private System.Windows.Forms.Label labelDseInfoSwVersion;
    private System.Windows.Forms.Label labelDseInfoSwFunctionality;
    private System.Windows.Forms.Label labelDseInfoClpd;
    private System.Windows.Forms.Label labelDseInfoProcessor;
    private System.Windows.Forms.Label labelDseInfoHardware;
    private System.Windows.Forms.Label labelDseInfoControType;
    private System.Windows.Forms.TextBox textBoxControlType;
    private System.Windows.Forms.TextBox textBoxDseHardware;
    private System.Windows.Forms.TextBox textBoxDseProcessor;
    private System.Windows.Forms.TextBox textBoxClpd;
    private System.Windows.Forms.TextBox textBoxSwFunctionality;
    private System.Windows.Forms.TextBox textBoxSwVersion;
    private System.Windows.Forms.TextBox textBoxSwRevision;
    private System.Windows.Forms.TextBox textBoxDpramVersion;
    private System.Windows.Forms.TextBox textBoxDpramRevision;
    private System.Windows.Forms.Label label;

    /// <summary>
    /// Shared by every board; Instance rebinds it on each call.
    /// </summary>
    private static MyUserControl instance = null;


		#region Constructor, Dispose
		private UCDseInformation()
		{
      hwType = HWType.DSE;

			InitializeComponent();
      
      // No tick handler is passed, so this page is not polled.
      InitializeTimer( null );
		}


    /// <summary>
    /// Creates the control on the first call, then rebinds it to the given base and reloads the
    /// captions on every call, including repeat calls for the same board.
    /// </summary>
    public static MyUserControl Instance( uint nDseBaseAdr )
    {
      if ( instance == null )
        instance = new UCDseInformation();

      instance.Init( nDseBaseAdr );
      instance.ResetLanguageStrings();

      return instance;
    }
    #endregion


    #region Event: OnVisibleChanged()
    protected override void OnVisibleChanged( EventArgs e )
    {
      base.OnVisibleChanged (e);
      
      // Values are read once per show. Hiding does nothing because no update is running. The wait
      // cursor is set on this control only.
      if ( this.Visible == true )
      {
        InitializeSoftKeys();

        // show waitcursor during update of fields   
        this.Cursor = Cursors.WaitCursor;
        RefillFields();
        this.Cursor = Cursors.Default;
      }
    }


    public void RefillFields()
    {
      // Control type is filled for any base address; the Unknown value shows a localized string
      // instead of the enum name.
      if ( Krc.Type == Krc.EType.Unknown )
        textBoxControlType.Text = FormMain.GetLangString( "keyInfoUnknown" );
      else
        textBoxControlType.Text = Krc.Type.ToString();

      // Only 0xD0000 and 0xD1000 select a property set; any other base leaves the remaining boxes
      // with their previous text.
      if ( m_nDseBaseAdr == 0xD0000u )
      {
        // A board that was not found shows the missing string in the hardware box, but the other
        // boxes are still filled from the same property set.
        if ( Dse.FirstFound == true )
        {
          switch ( Dse.FirstType )
          {
            case Dse.EType.At:  textBoxDseHardware.Text = "DSE AT"; break;
            // Only the IBS type appends the processor version; types other than the three listed
            // show a localized unknown string.
            case Dse.EType.Ibs:  textBoxDseHardware.Text = "DSE IBS " + Dse.FirstProcessorVersion; break;
            case Dse.EType.Pb:  textBoxDseHardware.Text = "DSE PB"; break;
            default:  textBoxDseHardware.Text = FormMain.GetLangString( "keyInfoDseUnknown" ); break; 
          }
        }
        else
          textBoxDseHardware.Text = FormMain.GetLangString( "keyInfoMissing" );

        // The frequency number gets a MHz suffix, so 33 shows as "33 MHz".
        textBoxDseProcessor.Text = Dse.FirstFrequency.ToString() + " MHz";
        textBoxClpd.Text = Dse.FirstCPLDVersion;
        textBoxSwFunctionality.Text = Dse.FirstSwFunctionality;
        textBoxSwVersion.Text = Dse.FirstSwVersion;
        textBoxSwRevision.Text = Dse.FirstSwRevision;

        // DPRAM Version-Info    
        textBoxDpramVersion.Text = Dse.FirstDPRAMVersion;
        textBoxDpramRevision.Text = Dse.FirstDPRAMRevision;
      }
      else if ( m_nDseBaseAdr == 0xD1000u )
      {
        // Same mapping as for the first board, read from the Second properties.
        if ( Dse.SecondFound == true )
        {
          switch ( Dse.SecondType )
          {
            case Dse.EType.At:  textBoxDseHardware.Text = "DSE AT"; break;
            case Dse.EType.Ibs:  textBoxDseHardware.Text = "DSE IBS " + Dse.SecondProcessorVersion; break;
            case Dse.EType.Pb:  textBoxDseHardware.Text = "DSE PB"; break;
            default:  textBoxDseHardware.Text = FormMain.GetLangString( "keyInfoDseUnknown" ); break;
          }
        }
        else
          textBoxDseHardware.Text = FormMain.GetLangString( "keyInfoMissing" );

        textBoxDseProcessor.Text = Dse.SecondFrequency.ToString() + " MHz";
        textBoxClpd.Text = Dse.SecondCPLDVersion;
        textBoxSwFunctionality.Text = Dse.SecondSwFunctionality;
        textBoxSwVersion.Text = Dse.SecondSwVersion;
        textBoxSwRevision.Text = Dse.SecondSwRevision;
        
        // DPRAM Version-Info    
        textBoxDpramVersion.Text = Dse.SecondDPRAMVersion;
        textBoxDpramRevision.Text = Dse.SecondDPRAMRevision;
      }
    }
    #endregion



    public override void ResetLanguageStrings()
    {
      // Designer texts are lookup keys; this replaces each caption with its localized string, and
      // Instance calls it on every rebinding.
      label.Text = GetLabelString( "keyDseInformation" );
      labelDseInfoControType.Text = FormMain.GetLangString( "keyDseInfoControlType" );
      labelDseInfoHardware.Text = FormMain.GetLangString( "keyDseInfoHardware" );
      labelDseInfoProcessor.Text = FormMain.GetLangString( "keyDseInfoProcessor" );
      labelDseInfoClpd.Text = FormMain.GetLangString( "keyDseInfoCpld" );
      labelDseInfoSwFunctionality.Text = FormMain.GetLangString( "keyDseInfoSwFunctionality" );
      labelDseInfoSwVersion.Text = FormMain.GetLangString( "keyDseInfoSwVersion" );
      labelDseInfoSwRevision.Text = FormMain.GetLangString( "keyDseInfoSwRevision" );
      labelDseInfoDpramVersion.Text = FormMain.GetLangString( "keyDseInfoDpramVersion" );
      labelDseInfoDpramRevision.Text = FormMain.GetLangString( "keyDseInfoDpramRevision" );     
    }


    #region Event: InitializeSoftKeys()
    public override void InitializeSoftKeys()
    {
      // All seven slots get empty labels and no handlers, so this page offers no soft key actions.
      m_softKey = new SoftKeyTemplate[7];
      
      // soft key bar
      // 1-7
      m_softKey[0] = new SoftKeyTemplate( "", null );
      m_softKey[1] = new SoftKeyTemplate( "", null );
      m_softKey[2] = new SoftKeyTemplate( "", null );
      m_softKey[3] = new SoftKeyTemplate( "", null );
      m_softKey[4] = new SoftKeyTemplate( "", null );
      m_softKey[5] = new SoftKeyTemplate( "", null );
      m_softKey[6] = new SoftKeyTemplate( "", null );
   
      SetSoftkeyBar( m_softKey );
    }
    #endregion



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
      this.labelDseInfoProcessor = new System.Windows.Forms.Label();
      this.labelDseInfoSwVersion = new System.Windows.Forms.Label();
      this.labelDseInfoControType = new System.Windows.Forms.Label();
      this.labelDseInfoClpd = new System.Windows.Forms.Label();
      this.textBoxSwRevision = new System.Windows.Forms.TextBox();
      this.textBoxSwVersion = new System.Windows.Forms.TextBox();
      this.textBoxDseHardware = new System.Windows.Forms.TextBox();
      this.labelDseInfoSwFunctionality = new System.Windows.Forms.Label();
      this.labelDseInfoSwRevision = new System.Windows.Forms.Label();
      this.textBoxDseProcessor = new System.Windows.Forms.TextBox();
      this.textBoxSwFunctionality = new System.Windows.Forms.TextBox();
      this.labelDseInfoDpramRevision = new System.Windows.Forms.Label();
      this.labelDseInfoHardware = new System.Windows.Forms.Label();
      this.textBoxClpd = new System.Windows.Forms.TextBox();
      this.textBoxControlType = new System.Windows.Forms.TextBox();
      this.textBoxDpramRevision = new System.Windows.Forms.TextBox();
      this.textBoxDpramVersion = new System.Windows.Forms.TextBox();
      this.labelDseInfoDpramVersion = new System.Windows.Forms.Label();
      this.label = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // labelDseInfoProcessor
      // 
      this.labelDseInfoProcessor.Location = new System.Drawing.Point(8, 96);
      this.labelDseInfoProcessor.Name = "labelDseInfoProcessor";
      this.labelDseInfoProcessor.Size = new System.Drawing.Size(144, 23);
      this.labelDseInfoProcessor.TabIndex = 1;
      this.labelDseInfoProcessor.Text = "keyDseInfoProcessor";
      // 
      // labelDseInfoSwVersion
      // 
      this.labelDseInfoSwVersion.Location = new System.Drawing.Point(8, 184);
      this.labelDseInfoSwVersion.Name = "labelDseInfoSwVersion";
      this.labelDseInfoSwVersion.Size = new System.Drawing.Size(144, 23);
      this.labelDseInfoSwVersion.TabIndex = 1;
      this.labelDseInfoSwVersion.Text = "keyDseInfoSwVersion";
      // 
      // labelDseInfoControType
      // 
      this.labelDseInfoControType.Location = new System.Drawing.Point(8, 32);
      this.labelDseInfoControType.Name = "labelDseInfoControType";
      this.labelDseInfoControType.Size = new System.Drawing.Size(144, 23);
      this.labelDseInfoControType.TabIndex = 1;
      this.labelDseInfoControType.Text = "keyDseInfoControlType";
      // 
      // labelDseInfoClpd
      // 
      this.labelDseInfoClpd.Location = new System.Drawing.Point(8, 120);
      this.labelDseInfoClpd.Name = "labelDseInfoClpd";
      this.labelDseInfoClpd.Size = new System.Drawing.Size(144, 23);
      this.labelDseInfoClpd.TabIndex = 1;
      this.labelDseInfoClpd.Text = "keyDseInfoClpd";
      // 
      // textBoxSwRevision
      // 
      this.textBoxSwRevision.Location = new System.Drawing.Point(152, 208);
      this.textBoxSwRevision.Name = "textBoxSwRevision";
      this.textBoxSwRevision.ReadOnly = true;
      this.textBoxSwRevision.Size = new System.Drawing.Size(120, 20);
      this.textBoxSwRevision.TabIndex = 2;
      this.textBoxSwRevision.TabStop = false;
      this.textBoxSwRevision.Text = "";
      this.textBoxSwRevision.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // textBoxSwVersion
      // 
      this.textBoxSwVersion.Location = new System.Drawing.Point(152, 184);
      this.textBoxSwVersion.Name = "textBoxSwVersion";
      this.textBoxSwVersion.ReadOnly = true;
      this.textBoxSwVersion.Size = new System.Drawing.Size(120, 20);
      this.textBoxSwVersion.TabIndex = 2;
      this.textBoxSwVersion.TabStop = false;
      this.textBoxSwVersion.Text = "";
      this.textBoxSwVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // textBoxDseHardware
      // 
      this.textBoxDseHardware.Location = new System.Drawing.Point(152, 72);
      this.textBoxDseHardware.Name = "textBoxDseHardware";
      this.textBoxDseHardware.ReadOnly = true;
      this.textBoxDseHardware.Size = new System.Drawing.Size(120, 20);
      this.textBoxDseHardware.TabIndex = 2;
      this.textBoxDseHardware.TabStop = false;
      this.textBoxDseHardware.Text = "";
      this.textBoxDseHardware.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // labelDseInfoSwFunctionality
      // 
      this.labelDseInfoSwFunctionality.Location = new System.Drawing.Point(8, 160);
      this.labelDseInfoSwFunctionality.Name = "labelDseInfoSwFunctionality";
      this.labelDseInfoSwFunctionality.Size = new System.Drawing.Size(144, 23);
      this.labelDseInfoSwFunctionality.TabIndex = 1;
      this.labelDseInfoSwFunctionality.Text = "keyDseInfoSwFunctionality";
      // 
      // labelDseInfoSwRevision
      // 
      this.labelDseInfoSwRevision.Location = new System.Drawing.Point(8, 208);
      this.labelDseInfoSwRevision.Name = "labelDseInfoSwRevision";
      this.labelDseInfoSwRevision.Size = new System.Drawing.Size(144, 23);
      this.labelDseInfoSwRevision.TabIndex = 1;
      this.labelDseInfoSwRevision.Text = "keyDseInfoSwRevision";
      // 
      // textBoxDseProcessor
      // 
      this.textBoxDseProcessor.Location = new System.Drawing.Point(152, 96);
      this.textBoxDseProcessor.Name = "textBoxDseProcessor";
      this.textBoxDseProcessor.ReadOnly = true;
      this.textBoxDseProcessor.Size = new System.Drawing.Size(120, 20);
      this.textBoxDseProcessor.TabIndex = 2;
      this.textBoxDseProcessor.TabStop = false;
      this.textBoxDseProcessor.Text = "";
      this.textBoxDseProcessor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // textBoxSwFunctionality
      // 
      this.textBoxSwFunctionality.Location = new System.Drawing.Point(152, 160);
      this.textBoxSwFunctionality.Name = "textBoxSwFunctionality";
      this.textBoxSwFunctionality.ReadOnly = true;
      this.textBoxSwFunctionality.Size = new System.Drawing.Size(120, 20);
      this.textBoxSwFunctionality.TabIndex = 2;
      this.textBoxSwFunctionality.TabStop = false;
      this.textBoxSwFunctionality.Text = "";
      this.textBoxSwFunctionality.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // labelDseInfoDpramRevision
      // 
      this.labelDseInfoDpramRevision.Location = new System.Drawing.Point(8, 256);
      this.labelDseInfoDpramRevision.Name = "labelDseInfoDpramRevision";
      this.labelDseInfoDpramRevision.Size = new System.Drawing.Size(144, 23);
      this.labelDseInfoDpramRevision.TabIndex = 1;
      this.labelDseInfoDpramRevision.Text = "keyDseInfoDpramRevision";
      // 
      // labelDseInfoHardware
      // 
      this.labelDseInfoHardware.Location = new System.Drawing.Point(8, 72);
      this.labelDseInfoHardware.Name = "labelDseInfoHardware";
      this.labelDseInfoHardware.Size = new System.Drawing.Size(144, 23);
      this.labelDseInfoHardware.TabIndex = 1;
      this.labelDseInfoHardware.Text = "keyDseInfoHardware";
      // 
      // textBoxClpd
      // 
      this.textBoxClpd.Location = new System.Drawing.Point(152, 120);
      this.textBoxClpd.Name = "textBoxClpd";
      this.textBoxClpd.ReadOnly = true;
      this.textBoxClpd.Size = new System.Drawing.Size(120, 20);
      this.textBoxClpd.TabIndex = 2;
      this.textBoxClpd.TabStop = false;
      this.textBoxClpd.Text = "";
      this.textBoxClpd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // textBoxControlType
      // 
      this.textBoxControlType.Location = new System.Drawing.Point(152, 32);
      this.textBoxControlType.Name = "textBoxControlType";
      this.textBoxControlType.ReadOnly = true;
      this.textBoxControlType.Size = new System.Drawing.Size(120, 20);
      this.textBoxControlType.TabIndex = 2;
      this.textBoxControlType.TabStop = false;
      this.textBoxControlType.Text = "";
      this.textBoxControlType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // textBoxDpramRevision
      // 
      this.textBoxDpramRevision.Location = new System.Drawing.Point(152, 256);
      this.textBoxDpramRevision.Name = "textBoxDpramRevision";
      this.textBoxDpramRevision.ReadOnly = true;
      this.textBoxDpramRevision.Size = new System.Drawing.Size(120, 20);
      this.textBoxDpramRevision.TabIndex = 2;
      this.textBoxDpramRevision.TabStop = false;
      this.textBoxDpramRevision.Text = "";
      this.textBoxDpramRevision.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // textBoxDpramVersion
      // 
      this.textBoxDpramVersion.Location = new System.Drawing.Point(152, 232);
      this.textBoxDpramVersion.Name = "textBoxDpramVersion";
      this.textBoxDpramVersion.ReadOnly = true;
      this.textBoxDpramVersion.Size = new System.Drawing.Size(120, 20);
      this.textBoxDpramVersion.TabIndex = 2;
      this.textBoxDpramVersion.TabStop = false;
      this.textBoxDpramVersion.Text = "";
      this.textBoxDpramVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // labelDseInfoDpramVersion
      // 
      this.labelDseInfoDpramVersion.Location = new System.Drawing.Point(8, 232);
      this.labelDseInfoDpramVersion.Name = "labelDseInfoDpramVersion";
      this.labelDseInfoDpramVersion.Size = new System.Drawing.Size(144, 23);
      this.labelDseInfoDpramVersion.TabIndex = 1;
      this.labelDseInfoDpramVersion.Text = "keyDseInfoDpramVersion";
      // 
      // label
      // 
      this.label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label.Dock = System.Windows.Forms.DockStyle.Top;
      this.label.Name = "label";
      this.label.Size = new System.Drawing.Size(771, 23);
      this.label.TabIndex = 0;
      this.label.Text = "label";
      // 
      // UCDseInformation
      // 
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
																  this.textBoxDpramRevision,
																  this.textBoxDpramVersion,
																  this.textBoxSwRevision,
																  this.textBoxSwVersion,
																  this.textBoxSwFunctionality,
																  this.textBoxClpd,
																  this.textBoxDseProcessor,
																  this.textBoxDseHardware,
																  this.textBoxControlType,
																  this.labelDseInfoControType,
																  this.labelDseInfoHardware,
																  this.labelDseInfoProcessor,
																  this.labelDseInfoClpd,
																  this.labelDseInfoSwFunctionality,
																  this.labelDseInfoSwVersion,
																  this.labelDseInfoSwRevision,
																  this.labelDseInfoDpramVersion,
																  this.labelDseInfoDpramRevision,
                                  this.label});
      this.Name = "UCDseInformation";
      this.Size = new System.Drawing.Size(771, 628);
      this.ResumeLayout(false);

    }
		#endregion
	}
}
