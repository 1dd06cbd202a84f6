/*
 * Shows a single header label and a soft key bar whose seventh key calls Dse.AkkuPowerOff for the
 * page's base address. Instance creates the page once and, on every call, rebinds it to the given
 * address and reloads its label text. Becoming visible rebuilds the soft keys. A failed power-off
 * is reported as a status key to the FormMain two parents up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BelneVel.DseRdw
{
    /// <summary>
    /// Represent the Dse battery page with its soft key bar
    /// </summary>
    public class UCDseBattery : MyUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.Label label;

        /// <summary>
        /// Shared across all calls to Instance, so every caller gets the same page object; it is
        /// created on the first request.
        /// </summary>
        private static MyUserControl instance = null;

        private UCDseBattery()
        {
            hwType = HWType.DSE;

            InitializeComponent();

            // startup timer thread
            this.InitializeTimer(null);
        }

        public static new MyUserControl Instance(uint nDseBaseAdr)
        {
            if (instance == null)
            {
                instance = new UCDseBattery();
            }
            // Runs on every call, not only the first, so a reused page is rebound to the newly
            // passed address and its text is refreshed.
            instance.Init(nDseBaseAdr);
            instance.ResetLanguageStrings();
            return instance;
        }

        /// <summary>
        /// initialize the soft key bar when the panel is made visible
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The bar is rebuilt only when the page becomes visible; hiding it leaves the bar
            // unchanged.
            if (Visible)
            {
                // initialize the soft key bar
                InitializeSoftKeys();
            }
        }

        public override void ResetLanguageStrings()
        {
            label.Text = GetLabelString("keyDseBattery");
        }

        private void ShutOffBattery()
        {
            // Parent.Parent is cast to FormMain, so the page must sit exactly two levels below the
            // main form. A false result only sets a status key and throws nothing.
            if (!Dse.AkkuPowerOff(m_nDseBaseAdr))
                ((FormMain)Parent.Parent).SetStatus("keyDseBatteryPowerOffFailed");
        }

        public override void InitializeSoftKeys()
        {
            // initialize the soft key bar
            m_softKey = new SoftKeyTemplate[7];
            // Slots 0 to 5 get empty text and no handler, so only the last key does anything.
            m_softKey[0] = new SoftKeyTemplate("", null);
            m_softKey[1] = new SoftKeyTemplate("", null);
            m_softKey[2] = new SoftKeyTemplate("", null);
            m_softKey[3] = new SoftKeyTemplate("", null);
            m_softKey[4] = new SoftKeyTemplate("", null);
            m_softKey[5] = new SoftKeyTemplate("", null);
            m_softKey[6] = new SoftKeyTemplate("keyDseBatteryPowerOff", new EventHandler(OnPowerOff));
            this.SetSoftkeyBar(m_softKey);
        }

        private void OnPowerOff(object sender, System.EventArgs e)
        {
            ((FormMain)Parent.Parent).SetWaitCursor(true);
            // The wait cursor is shown only while this synchronous call runs.
            this.ShutOffBattery();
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
            this.label = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.label.BorderStyle = BorderStyle.Fixed3D;
            this.label.Dock = DockStyle.Top;
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(300, 23);
            this.label.TabIndex = 0;
            this.label.Text = "label";

            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label });
            this.Name = "UCDseBattery";
            this.ResumeLayout(false);

        #endregion
        }
    }
}
