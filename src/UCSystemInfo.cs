/*
 * Shows the result of hardware recognition on one page: the driver state, the control type, the
 * MFC board and, for each of two DSE boards, its type, boot state, DPRAM test and RDW type. Each
 * box is coloured green-yellow, yellow or red. The Set* methods read static hardware state and set
 * the colours, but for the driver and DSE boxes they only store a language key or a fixed name in
 * a field; ResetLanguageStrings then turns those fields into text, so it must run after
 * SetSystemInfo. One instance is built through Instance, and its constructor fills the page once;
 * later updates come only from the Refresh softkey, which reruns hardware recognition through
 * GetSystemInfo and then updates the host form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelneVel.DseRdw
{
    /// <summary>
    /// User control tool for the information about the hardware
    /// </summary>
    public class UCSystemInfo : BelneVel.DseRdw.MyUserControl
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label InfoDse2DpramTest;
        private System.Windows.Forms.Label InfoDse2;
        private System.Windows.Forms.Label InfoControlType;
        public System.Windows.Forms.Label InfoMfcType;
        private System.Windows.Forms.Label InfoDse1;
        public System.Windows.Forms.TextBox tBDse2;
        private System.Windows.Forms.TextBox tBDse1DpramTest;
        public System.Windows.Forms.TextBox tBDse1;
        public System.Windows.Forms.TextBox tBMfcType;
        public System.Windows.Forms.TextBox tBControlType;
        private System.Windows.Forms.TextBox tBDse2DpramTest;
        private System.Windows.Forms.Label InfoDse1Status;
        private System.Windows.Forms.TextBox tBDse2Status;
        private System.Windows.Forms.Label InfoDse2Status;
        private System.Windows.Forms.TextBox tBDse1Status;
        private System.Windows.Forms.Label InfoDse1DpramTest;
        private System.Windows.Forms.Label InfoDriver;
        private System.Windows.Forms.TextBox tBDriver;
        private System.Windows.Forms.Label label;

        private string m_strDse1 = null;
        private string m_strDse1Status = null;
        private string m_strDse1DpramTest = null;
        private string m_strDse2 = null;
        private string m_strDse2Status = null;
        private string m_strDse2DpramTest = null;
        /// <summary>
        /// Language key for the driver box, copied from DseRdwLib in SetDriverState and turned into
        /// text in ResetLanguageStrings.
        /// </summary>
        private string DriverStateKey;
        private System.Windows.Forms.TextBox tBDse1Rdw;
        private System.Windows.Forms.TextBox tBDse2Rdw;
        private System.Windows.Forms.Label InfoDse1Rdw;
        private System.Windows.Forms.Label InfoDse2Rdw;

        /// <summary>
        /// Shared by every Instance call: the control is created once and reused, so its
        /// constructor, and with it the first SetSystemInfo, runs only once.
        /// </summary>
        static private MyUserControl instance = null;

        private UCSystemInfo()
        {
            hwType = HWType.NONE;
            InitializeComponent();
            // timer not needed
            InitializeTimer(null);

            // Request the information about the hardware and
            // set the System Information user control
            this.SetSystemInfo();
        }

        /// <summary>
        /// Returns the single instance and creates it on the first call only. Every call passes the
        /// base address to Init and rebuilds the texts, so a language change shows the next time
        /// the page is requested; the hardware boxes are not read again here.
        /// </summary>
        public static MyUserControl Instance(uint nDseBaseAdr)
        {
            if (instance == null)
            {
                // Create the instance of this user control
                instance = new UCSystemInfo();
            }
            // Set base address and hardware type of the DSE of this instance
            instance.Init(nDseBaseAdr);
            // Reset the language strings of this instance
            instance.ResetLanguageStrings();
            return instance;
        }

        /// <summary>
        /// Updates the System Information tab page
        /// with the recognized hardware information
        /// </summary>
        public void SetSystemInfo()
        {
            // These calls set colours and stored keys. The driver, DSE type, status and DPRAM
            // boxes get their text later from ResetLanguageStrings, while the control type, MFC
            // and RDW boxes get their text here directly.
            this.SetDriverState();
            this.SetControlType();
            this.SetMfcType();

            this.SetFirstDseType();
            this.SetFirstDseBootState();
            this.SetFirstDseDpramState();
            this.SetFirstDseRdw();

            this.SetSecondDseType();
            this.SetSecondDseBootState();
            this.SetSecondDseDpramState();
            this.SetSecondDseRdw();
        }

        private void SetDriverState()
        {
            // Three known keys map to green-yellow (opened), yellow (closed) and red (error). Any
            // other key leaves the box colour as it was, while its text still comes from the key
            // in ResetLanguageStrings.
            DriverStateKey = DseRdwLib.DriverStateKey;
            switch (DriverStateKey)
            {
                case "keyInfoDriverOpened":
                    tBDriver.BackColor = Color.GreenYellow;
                    break;
                case "keyInfoDriverClosed":
                    tBDriver.BackColor = Color.Yellow;
                    break;
                case "keyInfoDriverError":
                    tBDriver.BackColor = Color.Red;
                    break;
            }
        }

        private void SetControlType()
        {
            // A known control type is shown by its enum name, which needs no translation, so only
            // the Unknown case uses a language string; ResetLanguageStrings repeats that case
            // after a language change.
            if (Krc.Type == Krc.EType.Unknown)
            {
                tBControlType.Text = FormMain.GetLangString("keyInfoUnknown");
                tBControlType.BackColor = Color.Red;
            }
            else
            {
                tBControlType.Text = Krc.Type.ToString();
                tBControlType.BackColor = Color.GreenYellow;
            }
        }

        private void SetMfcType()
        {
            // Each known MFC type shows its version and its base address in uppercase hex; for
            // example, Mfc1 with BaseAddress 768 ends in "Port: 0x300". MfcPlus is shown as MFC 3.
            // A type outside these four cases leaves both text and colour unchanged.
            switch (Mfc.Type)
            {
                case Mfc.EType.None:
                    tBMfcType.Text = FormMain.GetLangString("keyInfoUnknown");
                    tBMfcType.BackColor = Color.Red;
                    break;
                case Mfc.EType.Mfc1:
                    tBMfcType.Text = "MFC 1 (V" + Mfc.SwVersion + ") " +
                                     "Port: 0x" + Mfc.BaseAddress.ToString("X");
                    tBMfcType.BackColor = Color.GreenYellow;
                    break;
                case Mfc.EType.Mfc2:
                    tBMfcType.Text = "MFC 2 (V" + Mfc.SwVersion + ") " +
                                     "Port: 0x" + Mfc.BaseAddress.ToString("X");
                    tBMfcType.BackColor = Color.GreenYellow;
                    break;
                case Mfc.EType.MfcPlus:
                    tBMfcType.Text = "MFC 3 (V" + Mfc.SwVersion + ") " +
                                     "Port: 0x" + Mfc.BaseAddress.ToString("X");
                    tBMfcType.BackColor = Color.GreenYellow;
                    break;
            }
        }

        private void SetFirstDseType()
        {
            // A found board of unknown type turns yellow and a missing board turns red. Only the
            // IBS type adds the processor version to its name. The stored string is a key for the
            // unknown and missing cases and a fixed name otherwise.
            if (Dse.FirstFound)
            {
                switch (Dse.FirstType)
                {
                    default:
                        m_strDse1 = "keyInfoDseUnknown";
                        tBDse1.BackColor = Color.Yellow;
                        break;
                    case Dse.EType.At:
                        m_strDse1 = "DSE AT";
                        tBDse1.BackColor = Color.GreenYellow;
                        break;
                    case Dse.EType.Ibs:
                        m_strDse1 = "DSE IBS " + Dse.FirstProcessorVersion;
                        tBDse1.BackColor = Color.GreenYellow;
                        break;
                    case Dse.EType.Pb:
                        m_strDse1 = "DSE PB";
                        tBDse1.BackColor = Color.GreenYellow;
                        break;
                }
            }
            else
            {
                m_strDse1 = "keyInfoMissing";
                tBDse1.BackColor = Color.Red;
            }
        }

        private void SetFirstDseBootState()
        {
            // Booted gives green-yellow; any other state counts as down and turns red. The key is
            // turned into text later in ResetLanguageStrings.
            if (Dse.FirstBooted)
            {
                m_strDse1Status = "keyInfoDseBooted";
                tBDse1Status.BackColor = Color.GreenYellow;
            }
            else
            {
                m_strDse1Status = "keyInfoDseDown";
                tBDse1Status.BackColor = Color.Red;
            }
        }

        private void SetFirstDseDpramState()
        {
            // Only FirstTested decides the result: false gives the failed key in red, and there is
            // no third state.
            if (Dse.FirstTested)
            {
                m_strDse1DpramTest = "keyInfoDseDpramSucceded";
                tBDse1DpramTest.BackColor = Color.GreenYellow;
            }
            else
            {
                m_strDse1DpramTest = "keyInfoDseDpramFailed";
                tBDse1DpramTest.BackColor = Color.Red;
            }
        }

        private void SetFirstDseRdw()
        {
            // Unlike the DSE type and status boxes, this sets the text directly, so
            // ResetLanguageStrings calls it again after a language change. Any type other than
            // None is shown by its enum name.
            if (Rdw.FirstType == Rdw.EType.None)
            {
                tBDse1Rdw.Text = FormMain.GetLangString("keyInfoMissing");
                tBDse1Rdw.BackColor = Color.Red;
            }
            else
            {
                tBDse1Rdw.Text = Rdw.FirstType.ToString();
                tBDse1Rdw.BackColor = Color.GreenYellow;
            }
        }

        private void SetSecondDseRdw()
        {
            // Same rule as SetFirstDseRdw, applied to the second board.
            if (Rdw.SecondType == Rdw.EType.None)
            {
                tBDse2Rdw.Text = FormMain.GetLangString("keyInfoMissing");
                tBDse2Rdw.BackColor = Color.Red;
            }
            else
            {
                tBDse2Rdw.Text = Rdw.SecondType.ToString();
                tBDse2Rdw.BackColor = Color.GreenYellow;
            }
        }

        private void SetSecondDseType()
        {
            // Mirrors SetFirstDseType, reading the Second* hardware values and storing the result
            // in m_strDse2.
            if (Dse.SecondFound)
            {
                switch (Dse.SecondType)
                {
                    default:
                        m_strDse2 = "keyInfoDseUnknown";
                        tBDse2.BackColor = Color.Yellow;
                        break;
                    case Dse.EType.At:
                        m_strDse2 = "DSE AT";
                        tBDse2.BackColor = Color.GreenYellow;
                        break;
                    case Dse.EType.Ibs:
                        m_strDse2 = "DSE IBS " + Dse.SecondProcessorVersion;
                        tBDse2.BackColor = Color.GreenYellow;
                        break;
                    case Dse.EType.Pb:
                        m_strDse2 = "DSE PB";
                        tBDse2.BackColor = Color.GreenYellow;
                        break;
                }
            }
            else
            {
                m_strDse2 = "keyInfoMissing";
                tBDse2.BackColor = Color.Red;
            }
        }

        private void SetSecondDseBootState()
        {
            // Mirrors SetFirstDseBootState for the second board.
            if (Dse.SecondBooted)
            {
                m_strDse2Status = "keyInfoDseBooted";
                tBDse2Status.BackColor = Color.GreenYellow;
            }
            else
            {
                m_strDse2Status = "keyInfoDseDown";
                tBDse2Status.BackColor = Color.Red;
            }
        }

        private void SetSecondDseDpramState()
        {
            // Mirrors SetFirstDseDpramState for the second board.
            if (Dse.SecondTested)
            {
                m_strDse2DpramTest = "keyInfoDseDpramSucceded";
                tBDse2DpramTest.BackColor = Color.GreenYellow;
            }
            else
            {
                m_strDse2DpramTest = "keyInfoDseDpramFailed";
                tBDse2DpramTest.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// Sets the text of the System Information tab page
        /// according to the actual language settings
        /// </summary>
        public override void ResetLanguageStrings()
        {
            // System Information tab page
            this.label.Text = FormMain.GetLangString("keySystemInfo");
            this.InfoDriver.Text = FormMain.GetLangString("keyInfoDriver");
            this.InfoControlType.Text = FormMain.GetLangString("keyInfoControlType");
            this.InfoMfcType.Text = FormMain.GetLangString("keyInfoMfcType");
            // The DSE headings are fixed numbered text and are not translated.
            this.InfoDse1.Text = "1. DSE";
            this.InfoDse1Status.Text = FormMain.GetLangString("keyInfoDseStatus");
            this.InfoDse1DpramTest.Text = FormMain.GetLangString("keyInfoDseDpramTest");
            this.InfoDse1Rdw.Text = FormMain.GetLangString("keyInfoDseRdw");
            this.InfoDse2.Text = "2. DSE";
            this.InfoDse2Status.Text = FormMain.GetLangString("keyInfoDseStatus");
            this.InfoDse2DpramTest.Text = FormMain.GetLangString("keyInfoDseDpramTest");
            this.InfoDse2Rdw.Text = FormMain.GetLangString("keyInfoDseRdw");

            // DriverStateKey is null until SetDriverState has run; the constructor ensures this
            // happens before Instance makes its first call here.
            this.tBDriver.Text = FormMain.GetLangString(DriverStateKey);

            // These fields may hold a fixed name rather than a key; whatever GetLangString returns
            // for it becomes the box text.
            this.tBDse1.Text = FormMain.GetLangString(m_strDse1);
            this.tBDse1Status.Text = FormMain.GetLangString(m_strDse1Status);
            this.tBDse1DpramTest.Text = FormMain.GetLangString(m_strDse1DpramTest);

            this.tBDse2.Text = FormMain.GetLangString(m_strDse2);
            this.tBDse2Status.Text = FormMain.GetLangString(m_strDse2Status);
            this.tBDse2DpramTest.Text = FormMain.GetLangString(m_strDse2DpramTest);

            // Known control and MFC types show text that does not depend on the language, set in
            // SetControlType and SetMfcType, so only their unknown cases are translated again
            // here.
            if (Krc.Type == Krc.EType.Unknown)
            {
                this.tBControlType.Text = FormMain.GetLangString("keyInfoUnknown");
            }
            if (Mfc.Type == Mfc.EType.None)
            {
                this.tBMfcType.Text = FormMain.GetLangString("keyInfoUnknown");
            }

            // The RDW boxes have no stored key, so their whole text is rebuilt from the current
            // hardware state.
            this.SetFirstDseRdw();
            this.SetSecondDseRdw();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Runs on every visibility change; only becoming visible installs this page's softkeys
            // and sets the status to ready.
            base.OnVisibleChanged(e);
            if (this.Visible == true)
            {
                // Set this user tool softkeys in softkey bar
                this.InitializeSoftKeys();

                ((FormMain)Parent.Parent).SetStatus("keyStatusReady");
            }
        }

        /// <summary>
        /// Requests the information about the hardware and
        /// updates the System Information user control
        /// </summary>
        public void GetSystemInfo()
        {
            ((FormMain)Parent.Parent).SetStatus("keyStatusStandBy");

            // Recognition comes first so that the menu check, this page, the control type, the
            // tree view and the menu bar below are all rebuilt from its new result.
            // ResetLanguageStrings comes after SetSystemInfo because SetSystemInfo only stores
            // keys for the driver and DSE boxes. Each step casts Parent.Parent to FormMain, so the
            // control must sit two levels below the main form.
            DseRdwLib.RecognizeHardware();

            // Check if item in test menu are enabled or disabled (dependent of Dse type)
            ((FormMain)Parent.Parent).CheckTestMenuItems();
            // Update the System Information tab page
            this.SetSystemInfo();
            // Update the Tree Navigator control type (KR15K-...)
            ((FormMain)Parent.Parent).SetControlType();
            // Update the Tree View with the new hardware info
            ((FormMain)Parent.Parent).treeView.SetTreeViewNodes();
            // Update the menu item functions in the Menu Key Bar
            ((FormMain)Parent.Parent).menuKeyBar.AppendMenuItemsFunctions();
            // Reset the language strings of the System Information tab page
            ResetLanguageStrings();

            ((FormMain)Parent.Parent).SetStatus("keyStatusReady");
        }

        /// <summary>
        /// Initializes the softkeys of this user control
        /// </summary>
       public override void InitializeSoftKeys()
        {
            // Seven slots: the first six get an empty key and no handler, and only the last one
            // triggers a refresh.
            this.m_softKey = new SoftKeyTemplate[7];
            this.m_softKey[0] = new SoftKeyTemplate("", null);
            this.m_softKey[1] = new SoftKeyTemplate("", null);
            this.m_softKey[2] = new SoftKeyTemplate("", null);
            this.m_softKey[3] = new SoftKeyTemplate("", null);
            this.m_softKey[4] = new SoftKeyTemplate("", null);
            this.m_softKey[5] = new SoftKeyTemplate("", null);
            this.m_softKey[6] = new SoftKeyTemplate("keySkSystemInfoRefresh", new System.EventHandler(this.OnSkSystemInfoRefresh));

            SetSoftkeyBar(this.m_softKey);
        }

        /// <summary>
        /// Softkey Refresh pressed
        /// Refresh the System Information tab page
        /// </summary>
        private void OnSkSystemInfoRefresh(System.Object sender, System.EventArgs e)
        {
            // turn on waiting cursor
            ((FormMain)Parent.Parent).SetWaitCursor(true);

            // Runs the full recognition and page rebuild while the wait cursor is shown.
            this.GetSystemInfo();

            // turn off waiting cursor
            ((FormMain)Parent.Parent).SetWaitCursor(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // base.Dispose also disposes the child controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.InfoDse2Status = new System.Windows.Forms.Label();
            this.tBMfcType = new System.Windows.Forms.TextBox();
            this.tBDriver = new System.Windows.Forms.TextBox();
            this.tBDse1DpramTest = new System.Windows.Forms.TextBox();
            this.InfoDse1Rdw = new System.Windows.Forms.Label();
            this.tBDse2Status = new System.Windows.Forms.TextBox();
            this.InfoDriver = new System.Windows.Forms.Label();
            this.tBDse1Rdw = new System.Windows.Forms.TextBox();
            this.InfoDse2DpramTest = new System.Windows.Forms.Label();
            this.label = new System.Windows.Forms.Label();
            this.tBDse1Status = new System.Windows.Forms.TextBox();
            this.InfoDse2Rdw = new System.Windows.Forms.Label();
            this.tBDse2Rdw = new System.Windows.Forms.TextBox();
            this.tBDse2DpramTest = new System.Windows.Forms.TextBox();
            this.InfoDse2 = new System.Windows.Forms.Label();
            this.tBControlType = new System.Windows.Forms.TextBox();
            this.InfoDse1 = new System.Windows.Forms.Label();
            this.InfoMfcType = new System.Windows.Forms.Label();
            this.InfoDse1Status = new System.Windows.Forms.Label();
            this.InfoControlType = new System.Windows.Forms.Label();
            this.tBDse2 = new System.Windows.Forms.TextBox();
            this.tBDse1 = new System.Windows.Forms.TextBox();
            this.InfoDse1DpramTest = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // InfoDse2Status
            // 
            this.InfoDse2Status.Location = new System.Drawing.Point(32, 288);
            this.InfoDse2Status.Name = "InfoDse2Status";
            this.InfoDse2Status.Size = new System.Drawing.Size(128, 23);
            this.InfoDse2Status.TabIndex = 1;
            this.InfoDse2Status.Text = "keyInfoDseStatus";
            // 
            // tBMfcType
            // 
            this.tBMfcType.Location = new System.Drawing.Point(160, 112);
            this.tBMfcType.Name = "tBMfcType";
            this.tBMfcType.ReadOnly = true;
            this.tBMfcType.Size = new System.Drawing.Size(168, 20);
            this.tBMfcType.TabIndex = 2;
            this.tBMfcType.TabStop = false;
            this.tBMfcType.Text = "";
            this.tBMfcType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tBDriver
            // 
            this.tBDriver.Location = new System.Drawing.Point(160, 32);
            this.tBDriver.Name = "tBDriver";
            this.tBDriver.ReadOnly = true;
            this.tBDriver.Size = new System.Drawing.Size(168, 20);
            this.tBDriver.TabIndex = 2;
            this.tBDriver.TabStop = false;
            this.tBDriver.Text = "";
            this.tBDriver.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tBDse1DpramTest
            // 
            this.tBDse1DpramTest.Location = new System.Drawing.Point(160, 200);
            this.tBDse1DpramTest.Name = "tBDse1DpramTest";
            this.tBDse1DpramTest.ReadOnly = true;
            this.tBDse1DpramTest.Size = new System.Drawing.Size(168, 20);
            this.tBDse1DpramTest.TabIndex = 2;
            this.tBDse1DpramTest.TabStop = false;
            this.tBDse1DpramTest.Text = "";
            this.tBDse1DpramTest.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // InfoDse1Rdw
            // 
            this.InfoDse1Rdw.Location = new System.Drawing.Point(32, 224);
            this.InfoDse1Rdw.Name = "InfoDse1Rdw";
            this.InfoDse1Rdw.Size = new System.Drawing.Size(128, 23);
            this.InfoDse1Rdw.TabIndex = 1;
            this.InfoDse1Rdw.Text = "keyInfoDseRdw";
            // 
            // tBDse2Status
            // 
            this.tBDse2Status.Location = new System.Drawing.Point(160, 288);
            this.tBDse2Status.Name = "tBDse2Status";
            this.tBDse2Status.ReadOnly = true;
            this.tBDse2Status.Size = new System.Drawing.Size(168, 20);
            this.tBDse2Status.TabIndex = 2;
            this.tBDse2Status.TabStop = false;
            this.tBDse2Status.Text = "";
            this.tBDse2Status.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // InfoDriver
            // 
            this.InfoDriver.Location = new System.Drawing.Point(8, 32);
            this.InfoDriver.Name = "InfoDriver";
            this.InfoDriver.Size = new System.Drawing.Size(152, 23);
            this.InfoDriver.TabIndex = 1;
            this.InfoDriver.Text = "keyInfoDriver";
            // 
            // tBDse1Rdw
            // 
            this.tBDse1Rdw.Location = new System.Drawing.Point(160, 224);
            this.tBDse1Rdw.Name = "tBDse1Rdw";
            this.tBDse1Rdw.ReadOnly = true;
            this.tBDse1Rdw.Size = new System.Drawing.Size(168, 20);
            this.tBDse1Rdw.TabIndex = 2;
            this.tBDse1Rdw.TabStop = false;
            this.tBDse1Rdw.Text = "";
            this.tBDse1Rdw.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // InfoDse2DpramTest
            // 
            this.InfoDse2DpramTest.Location = new System.Drawing.Point(32, 312);
            this.InfoDse2DpramTest.Name = "InfoDse2DpramTest";
            this.InfoDse2DpramTest.Size = new System.Drawing.Size(128, 23);
            this.InfoDse2DpramTest.TabIndex = 1;
            this.InfoDse2DpramTest.Text = "keyInfoDseDpramTest";
            // 
            // label
            // 
            this.label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label.Dock = System.Windows.Forms.DockStyle.Top;
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(707, 23);
            this.label.TabIndex = 0;
            this.label.Text = "label";
            // 
            // tBDse1Status
            // 
            this.tBDse1Status.Location = new System.Drawing.Point(160, 176);
            this.tBDse1Status.Name = "tBDse1Status";
            this.tBDse1Status.ReadOnly = true;
            this.tBDse1Status.Size = new System.Drawing.Size(168, 20);
            this.tBDse1Status.TabIndex = 2;
            this.tBDse1Status.TabStop = false;
            this.tBDse1Status.Text = "";
            this.tBDse1Status.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // InfoDse2Rdw
            // 
            this.InfoDse2Rdw.Location = new System.Drawing.Point(32, 336);
            this.InfoDse2Rdw.Name = "InfoDse2Rdw";
            this.InfoDse2Rdw.Size = new System.Drawing.Size(128, 23);
            this.InfoDse2Rdw.TabIndex = 1;
            this.InfoDse2Rdw.Text = "keyInfoDseRdw";
            // 
            // tBDse2Rdw
            // 
            this.tBDse2Rdw.Location = new System.Drawing.Point(160, 336);
            this.tBDse2Rdw.Name = "tBDse2Rdw";
            this.tBDse2Rdw.ReadOnly = true;
            this.tBDse2Rdw.Size = new System.Drawing.Size(168, 20);
            this.tBDse2Rdw.TabIndex = 2;
            this.tBDse2Rdw.TabStop = false;
            this.tBDse2Rdw.Text = "";
            this.tBDse2Rdw.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tBDse2DpramTest
            // 
            this.tBDse2DpramTest.Location = new System.Drawing.Point(160, 312);
            this.tBDse2DpramTest.Name = "tBDse2DpramTest";
            this.tBDse2DpramTest.ReadOnly = true;
            this.tBDse2DpramTest.Size = new System.Drawing.Size(168, 20);
            this.tBDse2DpramTest.TabIndex = 2;
            this.tBDse2DpramTest.TabStop = false;
            this.tBDse2DpramTest.Text = "";
            this.tBDse2DpramTest.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // InfoDse2
            // 
            this.InfoDse2.Location = new System.Drawing.Point(8, 264);
            this.InfoDse2.Name = "InfoDse2";
            this.InfoDse2.Size = new System.Drawing.Size(152, 23);
            this.InfoDse2.TabIndex = 1;
            this.InfoDse2.Text = "2. DSE";
            // 
            // tBControlType
            // 
            this.tBControlType.Location = new System.Drawing.Point(160, 72);
            this.tBControlType.Name = "tBControlType";
            this.tBControlType.ReadOnly = true;
            this.tBControlType.Size = new System.Drawing.Size(168, 20);
            this.tBControlType.TabIndex = 2;
            this.tBControlType.TabStop = false;
            this.tBControlType.Text = "";
            this.tBControlType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // InfoDse1
            // 
            this.InfoDse1.Location = new System.Drawing.Point(8, 152);
            this.InfoDse1.Name = "InfoDse1";
            this.InfoDse1.Size = new System.Drawing.Size(152, 23);
            this.InfoDse1.TabIndex = 1;
            this.InfoDse1.Text = "1. DSE";
            // 
            // InfoMfcType
            // 
            this.InfoMfcType.Location = new System.Drawing.Point(8, 112);
            this.InfoMfcType.Name = "InfoMfcType";
            this.InfoMfcType.Size = new System.Drawing.Size(152, 23);
            this.InfoMfcType.TabIndex = 1;
            this.InfoMfcType.Text = "keyInfoMfcType";
            // 
            // InfoDse1Status
            // 
            this.InfoDse1Status.Location = new System.Drawing.Point(32, 176);
            this.InfoDse1Status.Name = "InfoDse1Status";
            this.InfoDse1Status.Size = new System.Drawing.Size(128, 23);
            this.InfoDse1Status.TabIndex = 1;
            this.InfoDse1Status.Text = "keyInfoDseStatus";
            // 
            // InfoControlType
            // 
            this.InfoControlType.Location = new System.Drawing.Point(8, 72);
            this.InfoControlType.Name = "InfoControlType";
            this.InfoControlType.Size = new System.Drawing.Size(152, 23);
            this.InfoControlType.TabIndex = 1;
            this.InfoControlType.Text = "keyInfoControlType";
            // 
            // tBDse2
            // 
            this.tBDse2.Location = new System.Drawing.Point(160, 264);
            this.tBDse2.Name = "tBDse2";
            this.tBDse2.ReadOnly = true;
            this.tBDse2.Size = new System.Drawing.Size(168, 20);
            this.tBDse2.TabIndex = 2;
            this.tBDse2.TabStop = false;
            this.tBDse2.Text = "";
            this.tBDse2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tBDse1
            // 
            this.tBDse1.Location = new System.Drawing.Point(160, 152);
            this.tBDse1.Name = "tBDse1";
            this.tBDse1.ReadOnly = true;
            this.tBDse1.Size = new System.Drawing.Size(168, 20);
            this.tBDse1.TabIndex = 2;
            this.tBDse1.TabStop = false;
            this.tBDse1.Text = "";
            this.tBDse1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // InfoDse1DpramTest
            // 
            this.InfoDse1DpramTest.Location = new System.Drawing.Point(32, 200);
            this.InfoDse1DpramTest.Name = "InfoDse1DpramTest";
            this.InfoDse1DpramTest.Size = new System.Drawing.Size(128, 23);
            this.InfoDse1DpramTest.TabIndex = 1;
            this.InfoDse1DpramTest.Text = "keyInfoDseDpramTest";
            // 
            // UCSystemInfo
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.tBDse2Rdw,
                                                                          this.tBDse1Rdw,
                                                                          this.InfoDse1Rdw,
                                                                          this.InfoDse2Rdw,
                                                                          this.tBDriver,
                                                                          this.InfoDriver,
                                                                          this.tBControlType,
                                                                          this.tBMfcType,
                                                                          this.tBDse1,
                                                                          this.tBDse1Status,
                                                                          this.tBDse1DpramTest,
                                                                          this.tBDse2,
                                                                          this.tBDse2Status,
                                                                          this.tBDse2DpramTest,
                                                                          this.InfoDse1DpramTest,
                                                                          this.InfoDse1,
                                                                          this.InfoDse1Status,
                                                                          this.InfoMfcType,
                                                                          this.InfoControlType,
                                                                          this.InfoDse2Status,
                                                                          this.InfoDse2,
                                                                          this.InfoDse2DpramTest,
                                                                          this.label});
            this.Name = "UCSystemInfo";
            this.Size = new System.Drawing.Size(707, 649);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
