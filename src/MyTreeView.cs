/*
 * Builds and drives a navigation tree whose nodes each name a user-control type and a base
 * address, choosing which nodes exist from the detected Mfc, Krc, Dse and Rdw types and from
 * Global.IsExpert. SetTreeViewNodes clears the tree and adds root nodes from the popup builders,
 * which assemble child nodes from the small Get methods and properties, and then refreshes every
 * node text. When a node is selected, OnAfterSelect calls a static Instance method on that node's
 * control type by reflection and hands the control to the main form. The m_bClearing flag links
 * SetTreeViewNodes and OnAfterSelect, and ShowTree and the constructor share m_nWidth for the tree
 * panel's width.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
//*==============================================================**
//*==============================================================**
namespace BelneVel.DseRdw
{
  //***********************************************************//
  public class MyTreeView : TreeView
  //***********************************************************//
  {
    //***********************************
    private   FormMain  m_formMain;
    /// <summary>
    /// Holds the width to restore on the tree panel when ShowTree(true) is called. It starts at 250
    /// and ShowTree(false) overwrites it with the current width before collapsing the panel.
    /// </summary>
    private   int       m_nWidth;
    /// <summary>
    /// True only while SetTreeViewNodes clears the tree, so that OnAfterSelect returns before
    /// opening a page.
    /// </summary>
    private   bool      m_bClearing;
    //***********************************

    //==================================================================
    // ノード生成
    //==================================================================
    //*********************************************************
    private MyTreeNode SystemInfo
    //*********************************************************
    {
      get
      {
        // Each read builds a new node, so no node is shared between two parents or two rebuilds.
        // The same holds for every node property and Get method in this class.
        return new MyTreeNode("keySystemInfo", typeof(UCSystemInfo), 0x000D0000);
      }
    }

    //*********************************************************
    private MyTreeNode MfcPopup
    //*********************************************************
    {
      get
      {
        // The Mfc root always uses base 0x000D0000, whatever the Dse or Rdw layout is.
        MyTreeNode nodeMfc = new MyTreeNode("keyMfc", typeof(UCEmpty), 0x000D0000);
        // Mfc1 passes "1" and uses the Mfc1 register page, while Mfc2 and MfcPlus pass "2" and "3"
        // but both use the Mfc2 register page. An Mfc type outside these three gets no text suffix
        // and no register child.
        if (Mfc.Type == Mfc.EType.Mfc1)         {nodeMfc.AddText("1"); nodeMfc.Nodes.Add(this.Mfc1Register);                          }
        else if (Mfc.Type == Mfc.EType.Mfc2)    {nodeMfc.AddText("2"); nodeMfc.Nodes.Add(this.Mfc2Register);                          }
        else if (Mfc.Type == Mfc.EType.MfcPlus) {nodeMfc.AddText("3"); nodeMfc.Nodes.Add(this.Mfc2Register);                          }

        // Under Krc3 the drive parameter node follows the register node. For example, Krc3 with
        // MfcPlus gives five children in this order: register, drive parameters, protection, servo
        // test and C3A download.
        if (Krc.Type == Krc.EType.Krc3)                                                 nodeMfc.Nodes.Add(this.MfcDrivePara);
        if (Krc.Type == Krc.EType.Krc3)
          if (Mfc.Type == Mfc.EType.Mfc2 || Mfc.Type == Mfc.EType.MfcPlus) {
                                                                                        // These three nodes are added only when both tests
                                                                                        // above hold, so Mfc1 under Krc3 gets only the
                                                                                        // register and drive parameter children.
                                                                                        nodeMfc.Nodes.Add(this.MfcSetProt);
                                                                                        nodeMfc.Nodes.Add(this.MfcServotest);
                                                                                        nodeMfc.Nodes.Add(this.MfcDnldC3A);
          }

        return nodeMfc;
      }
    }

    //*********************************************************
    private MyTreeNode Mfc1Register
    //*********************************************************
    {
      get
      {
        return new MyTreeNode("keyMfcRegister", typeof(UCMfc1Register), 0x000D0000);
      }
    }

    //*********************************************************
    private MyTreeNode Mfc2Register
    //*********************************************************
    {
      get
      {
        return new MyTreeNode("keyMfcRegister", typeof(UCMfc2Register), 0x000D0000);
      }
    }

    //*********************************************************
    private MyTreeNode MfcDrivePara
    //*********************************************************
    {
      get
      {
        return new MyTreeNode("keyMfcDrivePara", typeof(UCMfcDrivePara), 0x000D0000);
      }
    }

    //*********************************************************
    private MyTreeNode MfcSetProt
    //*********************************************************
    {
      get
      {
        return new MyTreeNode("keyMfcSetProt", typeof(UCMfcSetProt), 0x000D0000);
      }
    }

    //*********************************************************
    private MyTreeNode MfcServotest
    //*********************************************************
    {
      get
      {
        return new MyTreeNode("keyMfcServoTest", typeof(UCMfcServoTest), 0x000D0000);
      }
    }

    //*********************************************************
    private MyTreeNode MfcDnldC3A
    //*********************************************************
    {
      get
      {
        return new MyTreeNode("keyMfcDnldC3A", typeof(UCMfcDnldC3A), 0x000D0000);
      }
    }

    //*********************************************************
    private MyTreeNode KpsPopup
    //*********************************************************
    {
      get
      {
        // The Kps root has no page of its own (UCEmpty) and exactly one child.
        MyTreeNode nodeKps = new MyTreeNode("keyKps", typeof(UCEmpty), 0x000D0000);
        nodeKps.Nodes.Add(this.KpsRegisterResolver);
        return nodeKps;
      }
    }

    //*********************************************************
    private MyTreeNode KpsRegisterResolver
    //*********************************************************
    {
      get
      {
        return new MyTreeNode("keyKpsRegisterResolver", typeof(UCKpsRegisterResolver), 0x000D0000);
      }
    }

    //*********************************************************
    private MyTreeNode RdwPopup(uint DseBaseAdr)
    //*********************************************************
    {
      //---------------------------------------------------------
      String Key = "";
      // Only the two base values tested below choose a key and read a type. SetTreeViewNodes
      // passes only these two values, 0xD0000 and 0xD1000.
      Rdw.EType Type = Rdw.EType.None;
      if (DseBaseAdr == 0x000D0000) {Key = "keyRdw1"; Type = Rdw.FirstType ;}
      else if (DseBaseAdr == 0x000D1000) {Key = "keyRdw2"; Type = Rdw.SecondType ;}

      // The Rdw root opens the empty page. Its pages hang below it and all share the same base
      // address, so each page works on the board chosen here.
      MyTreeNode nodeRdw1 = new MyTreeNode(Key, typeof(UCEmpty), DseBaseAdr);

      // The suffix shows the detected Rdw type. For a type not listed here, such as None, nothing
      // is passed to AddText.
      if (Type == Rdw.EType.Rdw1)          nodeRdw1.AddText("1");
      else if (Type == Rdw.EType.Rdw2)     nodeRdw1.AddText("2");
      else if (Type == Rdw.EType.RdwSafe)  nodeRdw1.AddText("Safe");
      else if (Type == Rdw.EType.RdwUnknown)   nodeRdw1.AddText("Unknown");

      //---------------------------------------------------------
      nodeRdw1.Nodes.Add(GetRdwTable(DseBaseAdr));

      //---------------------------------------------------------
      nodeRdw1.Nodes.Add(GetRdwOffsetSymm(DseBaseAdr));

      //---------------------------------------------------------
      nodeRdw1.Nodes.Add(GetRdwCheckComm(DseBaseAdr));

      //********************************
      if (Global.IsExpert)
      //********************************
      {
      //---------------------------------------------------------
      nodeRdw1.Nodes.Add(GetRdwCommand(DseBaseAdr));

      //---------------------------------------------------------
      nodeRdw1.Nodes.Add(GetRdwHwConfig(DseBaseAdr));
      // Among the expert nodes, the phase shift page appears only for Rdw1 and the temperature
      // page only for Rdw2 or RdwSafe. RdwUnknown gets neither. So an expert sees five children
      // under Rdw1 and five under Rdw2, and four under RdwUnknown.
      if (Type == Rdw.EType.Rdw1) nodeRdw1.Nodes.Add(GetRdwPhaseShift(DseBaseAdr));
      if (Type == Rdw.EType.Rdw2 || Type == Rdw.EType.RdwSafe) nodeRdw1.Nodes.Add(GetRdwTemperature(DseBaseAdr));
        
      }
      // Table, offset and communication check are added for every user. Command and hardware
      // configuration, plus at most one of phase shift or temperature, are added only for experts.
      return nodeRdw1;
    }
    //************************************************************************************
    private MyTreeNode GetRdwCheckComm(uint DseBaseAdr) {
    //************************************************************************************
      return new MyTreeNode("keyRdwCheckComm", typeof(UCRdwCheckComm), DseBaseAdr);
    }

    //************************************************************************************
    private MyTreeNode GetRdwCommand(uint DseBaseAdr) {
    //************************************************************************************
      MyTreeNode ret = new MyTreeNode("keyRdwCommand", typeof(UCRdwCommand), DseBaseAdr);
      //******************
      ret.ForeColor = Color.Red;
      //******************
      return ret;
    }

    //************************************************************************************
    private MyTreeNode GetRdwHwConfig(uint DseBaseAdr) {
    //************************************************************************************
      MyTreeNode ret = new MyTreeNode("keyRdwHwConfig", typeof(UCRdwHwConfig), DseBaseAdr);
      //******************
      ret.ForeColor = Color.Red;
      //******************
      return ret;
    }

    //************************************************************************************
    private MyTreeNode GetRdwOffsetSymm(uint DseBaseAdr) {
    //************************************************************************************
      return new MyTreeNode("keyRdwOffsetSymm", typeof(UCRdwOffsetSymm), DseBaseAdr);
    }

    //************************************************************************************
    private MyTreeNode GetRdwPhaseShift(uint DseBaseAdr) {
    //************************************************************************************
      MyTreeNode ret = new MyTreeNode("keyRdwPhaseShift", typeof(UCRdwPhaseShift), DseBaseAdr);
      //******************
      ret.ForeColor = Color.Red;
      //******************
      return ret;
    }

    //************************************************************************************
    private MyTreeNode GetRdwTable(uint DseBaseAdr) {
    //************************************************************************************
      return new MyTreeNode("keyRdwTable", typeof(UCRdwTable), DseBaseAdr);
    }

    //************************************************************************************
    private MyTreeNode GetRdwTemperature(uint DseBaseAdr) {
    //************************************************************************************
      MyTreeNode ret = new MyTreeNode("keyRdwTemperature", typeof(UCRdwTemperature), DseBaseAdr);
      //******************
      ret.ForeColor = Color.Red;
      //******************
      return ret;
    }
    
    //*********************************************************
    private MyTreeNode DsePopup(uint DseBaseAdr)
    //*********************************************************
    {
      //----------------------------------------
      String Key = "";
      // As in RdwPopup, the type is read from Dse.FirstType or Dse.SecondType according to which
      // of the two base values was passed.
      Dse.EType Type = Dse.EType.None;
      if (DseBaseAdr == 0x000D0000) {Key = "keyDse1"; Type = Dse.FirstType ;}
      else if (DseBaseAdr == 0x000D1000) {Key = "keyDse2"; Type = Dse.SecondType ;}

      // The Dse root also opens the empty page and gives its base address to all of its children.
      MyTreeNode nodeDse1 = new MyTreeNode(Key, typeof(UCEmpty), DseBaseAdr);

      // These suffixes begin with a space, unlike the Rdw suffixes.
      if (Type == Dse.EType.At) nodeDse1.AddText(" AT");
      else if (Type == Dse.EType.Ibs) nodeDse1.AddText(" IBS");
      else if (Type == Dse.EType.Pb) nodeDse1.AddText(" PB");
      //----------------------------------------
      nodeDse1.Nodes.Add(this.GetDseInformation(DseBaseAdr));
      //********************************
      if (Global.IsExpert)
      //********************************
      {
      //----------------------------------------
      nodeDse1.Nodes.Add(this.GetDseMastering(DseBaseAdr));
      //----------------------------------------
      if (Krc.Type != Krc.EType.Krc3) nodeDse1.Nodes.Add(this.GetDseBattery(DseBaseAdr));
      //----------------------------------------
      nodeDse1.Nodes.Add(this.GetDseDpram(DseBaseAdr));
      //----------------------------------------
      nodeDse1.Nodes.Add(this.GetDseRobruntime(DseBaseAdr));

      }
      // Every node created in red in this class is added only inside an IsExpert block. Under Krc3
      // the battery node is left out, so an expert sees four children rather than five.
      return nodeDse1;
    }
    //************************************************************************************
    private MyTreeNode GetDseBattery(uint DseBaseAdr) {
    //************************************************************************************
      MyTreeNode ret = new MyTreeNode("keyDseBattery", typeof(UCDseBattery), DseBaseAdr);
      //******************
      ret.ForeColor = Color.Red;
      //******************
      return ret;
    }

    //************************************************************************************
    private MyTreeNode GetDseInformation(uint DseBaseAdr) {
    //************************************************************************************
      return new MyTreeNode("keyDseInformation", typeof(UCDseInformation), DseBaseAdr);
    }

    //************************************************************************************
    private MyTreeNode GetDseMastering(uint DseBaseAdr) {
    //************************************************************************************
      MyTreeNode ret = new MyTreeNode("keyDseMastering", typeof(UCDseMastering), DseBaseAdr);
      //******************
      ret.ForeColor = Color.Red;
      //******************
      return ret;
    }

    //************************************************************************************
    private MyTreeNode GetDseDpram(uint DseBaseAdr) {
    //************************************************************************************
      MyTreeNode ret = new MyTreeNode("keyDseDpram", typeof(UCDseDpram), DseBaseAdr);
      //******************
      ret.ForeColor = Color.Red;
      //******************
      return ret;
    }
    //************************************************************************************
    private MyTreeNode GetDseRobruntime(uint DseBaseAdr) {
    //************************************************************************************
      MyTreeNode ret = new MyTreeNode("keyRobruntime", typeof(UCRobruntime), DseBaseAdr);
      //******************
      ret.ForeColor = Color.Red;
      //******************
      return ret;
    }

    //*********************************************************
    private MyTreeNode DriveBusPopup(uint DseBaseAdr)
    //*********************************************************
    {
      //----------------------------------------
      String Key = "";
      // The drive bus root reads the same Dse type as DsePopup, so its children follow the bus
      // type of that Dse board.
      Dse.EType Type = Dse.EType.None;
      if (DseBaseAdr == 0x000D0000) {Key = "keyDriveBus1"; Type = Dse.FirstType ;}
      else if (DseBaseAdr == 0x000D1000) {Key = "keyDriveBus2"; Type = Dse.SecondType ;}

      // The At branch adds a diagnostics node that opens only the empty page. Ibs and Pb add nodes
      // with real diagnostics pages, and all three share the key "keyDriveBusDiagnostics".
      MyTreeNode nodeDri1 = new MyTreeNode(Key, typeof(UCEmpty), DseBaseAdr);

      //----------------------------------------
      if (Type == Dse.EType.At) {
        //----------------------------------------
        nodeDri1.Nodes.Add(this.GetDBDiagnosticsAt(DseBaseAdr));
      }
      else if (Type == Dse.EType.Ibs) {
        //----------------------------------------
        nodeDri1.Nodes.Add(this.GetDBDiagnosticsIbs(DseBaseAdr));
        //----------------------------------------
        nodeDri1.Nodes.Add(this.GetDBDiagnosticsIbsErrorList(DseBaseAdr));
        //----------------------------------------
        if (Krc.Type == Krc.EType.Krc2 || Krc.Type == Krc.EType.Krc3) nodeDri1.Nodes.AddRange(GetDBDiagnosticsDevices(DseBaseAdr));
      }
      else if (Type == Dse.EType.Pb) {
        //----------------------------------------
        nodeDri1.Nodes.Add(this.GetDBDiagnosticsPb(DseBaseAdr));
      }

      // For an Ibs board under Krc2 or Krc3, the per-device nodes follow the diagnostics and error
      // list nodes. Under other Krc types only those two nodes are added.
      return nodeDri1;
    }

    //************************************************************************************
    private MyTreeNode[] GetDBDiagnosticsDevices(uint DseBaseAdr) {
    //************************************************************************************
      //----------------------------------------
      Ibs.Device[] aDevices = Ibs.GetDevices(DseBaseAdr);
      // The first pass only counts slots that pass the test, so that the returned array has no
      // unused entries.
      int nDevice = 0;
      for (int i = 0; i < 12; i++) {
        // Only slots whose IDCode is not "----" and whose module text does not start with "Error"
        // get a node. This loop and the one below must use the same test, or the array size and
        // the fill count disagree. The fixed bound of 12 means the array from Ibs.GetDevices needs
        // at least 12 entries.
        if (aDevices[i].IDCode != "----" && !aDevices[i].Module.StartsWith("Error")) nDevice++;
      }

      //----------------------------------------
      MyTreeNode[] aDevInfo = new MyTreeNode[nDevice];

      // j is the next free index in aDevInfo. It reaches nDevice exactly when the two passes use
      // the same test.
      int j = 0;

      // The second pass walks the same 12 slots with the same test, so slot order is kept in the
      // array.
      for (int i = 0; i < 12; i++) {
        if (aDevices[i].IDCode != "----" && !aDevices[i].Module.StartsWith("Error")) {
          // Number, KSD number, ID code and module text are stored in the node. OnAfterSelect
          // later passes them to the page through SetParameter.
          int nTempNo = aDevices[i].Number;
          int nKSDNo = aDevices[i].KSDNumber;
          String sTempDev = aDevices[i].Module;
          String sIDCode = aDevices[i].IDCode;

          // D2 pads the number to at least two digits, so device 3 with module text "X" gives
          // "03-X" and device 12 gives "12-X".
          String sTabText = nTempNo.ToString("D2") + "-" + sTempDev;
          //----------------------------------------
          if (Krc.Type == Krc.EType.Krc2) {
            // Krc2 and Krc3 choose different device pages. DriveBusPopup calls this method only
            // under one of these two types, so each counted slot gets a node.
            aDevInfo[j] = new MyTreeNode(sTabText, typeof(UCDriveBusDiagnosticsIbsKrc2Info), DseBaseAdr, nTempNo, nKSDNo, sIDCode, sTempDev);
          }
          if (Krc.Type == Krc.EType.Krc3) {
            aDevInfo[j] = new MyTreeNode(sTabText, typeof(UCDriveBusDiagnosticsIbsKrc3Info), DseBaseAdr, nTempNo, nKSDNo, sIDCode, sTempDev);
          }
          // j advances only for slots that pass the test, so each array slot is filled once.
          j++;
        }
      }

      // The returned nodes become siblings under the drive bus root through Nodes.AddRange.
      return aDevInfo;
    }

    //************************************************************************************
    private MyTreeNode GetDBDiagnosticsAt(uint DseBaseAdr) {
    //************************************************************************************
      return new MyTreeNode("keyDriveBusDiagnostics", typeof(UCEmpty), DseBaseAdr);
    }

    //************************************************************************************
    private MyTreeNode GetDBDiagnosticsPb(uint DseBaseAdr) {
    //************************************************************************************
      return new MyTreeNode("keyDriveBusDiagnostics", typeof(UCDriveBusDiagnosticsPb), DseBaseAdr);
    }

    //************************************************************************************
    private MyTreeNode GetDBDiagnosticsIbs(uint DseBaseAdr) {
    //************************************************************************************
      return new MyTreeNode("keyDriveBusDiagnostics", typeof(UCDriveBusDiagnosticsIbs), DseBaseAdr);
    }

    //************************************************************************************
    private MyTreeNode GetDBDiagnosticsIbsErrorList(uint DseBaseAdr) {
    //************************************************************************************
      return new MyTreeNode("keyDriveBusDiagnosticsErrorList", typeof(UCDriveBusDiagnosticsIbsErrorList), DseBaseAdr);
    }

    //--------------------------------------------
    public MyTreeView(FormMain formMain)
    //--------------------------------------------
    {
      //--------------------------------------------
      this.m_formMain = formMain;

      //--------------------------------------------
      this.m_nWidth = 250;

      //--------------------------------------------
      this.Dock = DockStyle.Fill;

      //--------------------------------------------
      HideSelection = false;

      //--------------------------------------------
      SetTreeViewNodes();

    }

    //***********************************************
    protected override void OnKeyDown(KeyEventArgs e)
    //***********************************************
    {
    		// is there currently a selected node?
    		//--------------------------------
    		if (this.SelectedNode == null) 
    		{
    			// if not, select the first node
			//------------------------------
			this.SelectedNode = this.Nodes[0];
    		}

		  // Right arrow on a node without children moves focus to the first control in the main
		  // form's view panel. On a node with children it falls through to the tree's normal
		  // handling.
		  if (e.KeyCode == Keys.Right)
		  {
        // Nodes[0] above exists after SetTreeViewNodes, because the system information root is
        // always added first, so SelectedNode is never null here.
        if (this.SelectedNode.Nodes.Count == 0)
          this.m_formMain.panelView.Controls[0].Select();
		  }

		  // The base handler runs for every key, including the Right arrow case that moved focus.
		  base.OnKeyDown(e);
    }

    //****************************
    public void SetTreeViewNodes()
    //****************************
    {
      //-----------------------
      // Under Mono, clearing selects each next node in turn; that must not open its page
      m_bClearing = true;
      // Any selection event raised inside Clear reaches OnAfterSelect while the flag is set and is
      // ignored there.
      this.Nodes.Clear();
      // The flag is reset before new nodes are added, so selections in the rebuilt tree open their
      // pages again.
      m_bClearing = false;
      //--------------------------------
      this.Nodes.Add( this.SystemInfo );
      //--------------------------------
      if (Mfc.Type != Mfc.EType.Unknown) this.Nodes.Add( this.MfcPopup );
      //--------------------------------
      if (Dse.FirstType != Dse.EType.None) this.Nodes.Add(this.DsePopup(0xD0000));
      //--------------------------------
      if (Rdw.FirstType != Rdw.EType.None) this.Nodes.Add(this.RdwPopup(0xD0000));

      //--------------------------------
      if (Krc.Type != Krc.EType.Unknown && Krc.Type != Krc.EType.Krc1 &&
          Dse.FirstType != Dse.EType.None) this.Nodes.Add(this.DriveBusPopup(0xD0000));

      //--------------------------------
      if (Dse.SecondType != Dse.EType.None) this.Nodes.Add(this.DsePopup(0xD1000));
      //--------------------------------
      if (Rdw.SecondType != Rdw.EType.None) this.Nodes.Add(this.RdwPopup(0xD1000));

      //--------------------------------
      if (Krc.Type != Krc.EType.Unknown && Krc.Type != Krc.EType.Krc1 &&
          Dse.SecondType != Dse.EType.None) this.Nodes.Add(this.DriveBusPopup(0xD1000));

      //--------------------------------
      if (Krc.Type == Krc.EType.Krc1a) this.Nodes.Add(this.KpsPopup);
      //-------------------------
      ResetLanguageStrings();
    }

    //************************************
    public void ShowTree(bool bShow)
    //************************************
    {
      // Showing restores the remembered width, and hiding first saves the current width and then
      // sets the panel width to zero. For example, a panel dragged to 300 and hidden returns to
      // 300 when shown again.
      if (bShow) 
      {
        this.m_formMain.panelTree.Width = this.m_nWidth;
      }
      else
      {
        this.m_nWidth = this.m_formMain.panelTree.Width;
        this.m_formMain.panelTree.Width = 0;
      }
    }
    //************************************************************************
    protected override void OnAfterSelect(TreeViewEventArgs e)
    //************************************************************************
    {
      //---------------------------
      base.OnAfterSelect (e);
      // The base handler runs before this check, so AfterSelect handlers still see selections made
      // during clearing. Only page creation is skipped.
      if (m_bClearing) return;
      //---------------------------
      MyTreeNode node = (MyTreeNode) e.Node;
      //---------------------------
      Type type = node.ucType;

      //------------------
      String sMethod = "Instance";
      //------------------
      object[] oaParams = new object[] {node.ucDseBaseAdr};
      //------------------
      MyUserControl uc = (MyUserControl) type.InvokeMember(sMethod, BindingFlags.InvokeMethod, null, null, oaParams);

      //---------------------------------------
      if (node.idCode != "") uc.SetParameter(node.moduleNo, node.idCode, node.ksdNo, node.device);

      //---------------------------
      m_formMain.ShowUserControl(uc);
    }

    //************************************
    public void ResetLanguageStrings()
    //************************************
    {
      // Only two levels are walked. This covers every node built here, since no builder adds
      // children below a root node's children, and a deeper node added later would keep its old
      // text. Each node is cast to MyTreeNode, so any plain TreeNode in the tree would throw here.
      foreach (MyTreeNode node in Nodes)
      {
        node.ResetLanguageStrings();
        // Child text is refreshed after its parent's, and device nodes under the drive bus roots
        // are reached at this level.
        foreach (MyTreeNode childNode in node.Nodes)
        {
          childNode.ResetLanguageStrings();
        }
      }
    }
  }
}
