/*
 * A tree node that carries the page type to open and the values that page needs (base address,
 * module, KSD number, ID code, device). Its text is rebuilt from a language key plus a literal
 * suffix, so it can be relabeled after a language switch.
 */
using System;
using System.Windows.Forms;

namespace BelneVel.DseRdw
{
  //***********************************************************//
  public class MyTreeNode : TreeNode
  //***********************************************************//
  {
    //***********************************
    public    Type      ucType;
    public    uint      ucDseBaseAdr;
    public    int       moduleNo;
    public    int       ksdNo;
    public    string    idCode;
    public    string    device;
    /// <summary>
    /// Holds a language key, not display text; Text is always rebuilt from it.
    /// </summary>
    private   string    m_strKey;
    private   string    m_strAddText;
    //***********************************

    //--------------------------------------------
    public MyTreeNode(string key, Type ucType, uint dseBaseAdr)
    //--------------------------------------------
      : this(key, ucType, dseBaseAdr, 0, 0, "", "")
    {
    }

    //--------------------------------------------
    public MyTreeNode(string text, Type ucType, uint dseBaseAdr, int moduleNo, int ksdNo, string idCode, string device)
    //--------------------------------------------
    {
      // The parameter named text is stored as the key; the three-argument constructor passes zero
      // numbers and empty ID code and device.
      this.m_strKey = text;
      this.m_strAddText = "";
      this.ucType = ucType;
      this.ucDseBaseAdr = dseBaseAdr;
      this.moduleNo = moduleNo;
      this.ksdNo = ksdNo;
      this.idCode = idCode;
      this.device = device;
      ResetLanguageStrings();
    }

    //************************************
    public void AddText(string text)
    //************************************
    {
      // Suffixes accumulate: calling AddText(" 1") and then AddText(" 2") leaves " 1 2" after the
      // translated key.
      this.m_strAddText += text;
      ResetLanguageStrings();
    }

    //************************************
    public void ResetLanguageStrings()
    //************************************
    {
      // The key is looked up at each call, so a language switch only needs this method called
      // again.
      this.Text = FormMain.GetLangString(m_strKey) + m_strAddText;
    }
  }
}
