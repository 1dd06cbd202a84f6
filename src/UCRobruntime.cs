using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelneVel.DseRdw
{
    /// <summary>
    /// User control tool for setting the robot runtime
    /// </summary>
    public class UCRobruntime : BelneVel.DseRdw.MyUserControl
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Label labelRobRunTime;
        private System.Windows.Forms.TextBox textBoxRobRunTime;

        private static MyUserControl instance = null;

        /// <summary>
        /// Only reachable through Instance, so the tool keeps a single shared control no matter how
        /// many times it is requested.
        /// </summary>
        private UCRobruntime()
        {
            hwType = HWType.DSE;
            InitializeComponent();
            InitializeTimer(null);
        }

        /// <summary>
        /// Creates an instance of this user control
        /// </summary>
        public static MyUserControl Instance(uint nDseBaseAdr)
        {
            // The control is built once; later calls reuse it and only rebind the base address and
            // refresh the language strings.
            if (instance == null)
            {
                // Create the instance of this user control
                instance = new UCRobruntime();
            }
            // Set base address and hardware type of the DSE of this instance
            instance.Init(nDseBaseAdr);
            // Reset the language strings of this instance
            instance.ResetLanguageStrings();
            return instance;
        }

        /// <summary>
        /// The runtime is read again each time the control becomes visible, so the text box shows
        /// the board's current value and not one from an earlier visit.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                // Set this user tool softkeys in softkey bar
                this.InitializeSoftKeys();

                // turn on waiting cursor
                ((FormMain)Parent.Parent).SetWaitCursor(true);

                this.GetRobRunTime();

                // turn off waiting cursor
                ((FormMain)Parent.Parent).SetWaitCursor(false);
            }
        }
        /// <summary>
        /// Sets the text of this user control
        /// according to the actual language settings
        /// </summary>
        public override void ResetLanguageStrings()
        {
            label.Text = GetLabelString("keyRobruntime");
        }

        private void UCRobruntime_Enter(object sender, EventArgs e)
        {
            textBoxRobRunTime.Select();
        }

        /// <summary>
        /// Gets the robot runtime from DSE
        /// </summary>
        private void GetRobRunTime()
        {
            textBoxRobRunTime.Text = Rdw.GetRobruntime(this.m_nDseBaseAdr).ToString();
        }

        /// <summary>
        /// Sets the robot runtime on DSE
        /// </summary>
        private void SetRobRunTime()
        {
            // Empty text, a sign, non-digits or a value above 4294967295 are no runtime: no write
            // is attempted, and the re-read in OnApplyRobRunTime shows what the board holds.
            uint nRobRunTime;
            if (uint.TryParse(textBoxRobRunTime.Text, out nRobRunTime) == false)
                return;

            // The result of the write is not acted on; the value shown afterwards comes from the
            // re-read in OnApplyRobRunTime.
            Rdw.SetRobruntime(this.m_nDseBaseAdr, nRobRunTime);
        }

        /// <summary>
        /// Initializes the softkeys of this user control
        /// </summary>
        public override void InitializeSoftKeys()
        {
            // Seven slots; only the last one carries an action and the first six stay blank.
            this.m_softKey = new SoftKeyTemplate[7];
            this.m_softKey[0] = new SoftKeyTemplate("", null);
            this.m_softKey[1] = new SoftKeyTemplate("", null);
            this.m_softKey[2] = new SoftKeyTemplate("", null);
            this.m_softKey[3] = new SoftKeyTemplate("", null);
            this.m_softKey[4] = new SoftKeyTemplate("", null);
            this.m_softKey[5] = new SoftKeyTemplate("", null);
            this.m_softKey[6] = new SoftKeyTemplate("keySkApplyRobRunTime", new System.EventHandler(this.OnApplyRobRunTime));

            SetSoftkeyBar(this.m_softKey);
        }

        private void OnApplyRobRunTime(System.Object sender, System.EventArgs e)
        {
            // turn on waiting cursor
            ((FormMain)Parent.Parent).SetWaitCursor(true);

            this.SetRobRunTime();

            // The board is given 3000 ms after the write before the value is read back, so the
            // text box reflects what the board holds rather than what was typed.
            DseRdwLib.TimeDelay(3000);
            this.GetRobRunTime();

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
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxRobRunTime = new System.Windows.Forms.TextBox();
            this.labelRobRunTime = new System.Windows.Forms.Label();
            this.label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxRobRunTime
            // 
            this.textBoxRobRunTime.Location = new System.Drawing.Point(112, 32);
            this.textBoxRobRunTime.Name = "textBoxRobRunTime";
            this.textBoxRobRunTime.TabIndex = 1;
            this.textBoxRobRunTime.Text = "";
            // 
            // labelRobRunTime
            // 
            this.labelRobRunTime.Location = new System.Drawing.Point(8, 32);
            this.labelRobRunTime.Name = "labelRobRunTime";
            this.labelRobRunTime.TabIndex = 1;
            this.labelRobRunTime.Text = "$ROBRUNTIME";
            // 
            // label
            // 
            this.label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label.Dock = System.Windows.Forms.DockStyle.Top;
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(785, 23);
            this.label.TabIndex = 0;
            this.label.Text = "label";
            // 
            // UCRobruntime
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.textBoxRobRunTime,
                                                                          this.labelRobRunTime,
                                                                          this.label});
            this.Name = "UCRobruntime";
            this.Size = new System.Drawing.Size(785, 513);
            this.Enter += new System.EventHandler(this.UCRobruntime_Enter);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
