#region Using directives
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
#endregion


namespace BelneVel.DseRdw
{
  /// <summary>
  /// Editor over one word of the selected DPRAM row. Left/Right move between the row's eight words,
  /// Return writes the typed value (hex or decimal as the page shows), Escape or leaving closes it.
  /// </summary>
  public class DpramEdit : TextBox
  {
    private UCDseDpram  m_ucDpram;
    private FormMain    m_formMain;
    private int         m_nRow;
    private int         m_nColumn;

    public DpramEdit( UCDseDpram ucDpram )
    {
      m_ucDpram = ucDpram;
      m_formMain = (FormMain) ucDpram.Parent.Parent;

      if ( ucDpram.listDpram.SelectedIndices.Count != 0 )
        m_nRow = ucDpram.listDpram.SelectedIndices[ 0 ];
      else
        m_nRow = 0;

      this.BorderStyle = BorderStyle.FixedSingle;
      this.Font = ucDpram.listDpram.Font;
      ucDpram.listDpram.Controls.Add( this );
      m_formMain.m_bDpramEditActive = true;

      ShowWord( 0 );
      this.Leave += new EventHandler( OnLeave );
    }

    /// <summary>
    /// Moves the editor onto word nColumn (0..7) of its row
    /// </summary>
    private void ShowWord( int nColumn )
    {
      m_nColumn = nColumn;
      ListView list = m_ucDpram.listDpram;
      int nX = 0;
      // column 0 of the list is the address, word n stands in column n + 1
      for ( int i=0; i <= nColumn; i++ )
        nX += list.Columns[ i ].Width;
      Rectangle rectRow = list.Items[ m_nRow ].Bounds;
      this.Bounds = new Rectangle( rectRow.X + nX, rectRow.Y, list.Columns[ nColumn + 1 ].Width, rectRow.Height );
      this.Text = list.Items[ m_nRow ].SubItems[ nColumn + 1 ].Text;
      this.SelectAll();
    }

    protected override bool IsInputKey( Keys keyData )
    {
      if ( keyData == Keys.Return || keyData == Keys.Escape )
        return true;
      return base.IsInputKey( keyData );
    }

    protected override void OnKeyDown( KeyEventArgs e )
    {
      switch ( e.KeyData )
      {
        case Keys.Left:
          if ( m_nColumn > 0 ) ShowWord( m_nColumn - 1 );
          e.Handled = true;
          break;
        case Keys.Right:
          if ( m_nColumn < 7 ) ShowWord( m_nColumn + 1 );
          e.Handled = true;
          break;
        case Keys.Return:
          WriteWord();
          e.Handled = true;
          break;
        case Keys.Escape:
          CloseEdit();
          e.Handled = true;
          break;
      }
      base.OnKeyDown( e );
    }

    /// <summary>
    /// A value that does not parse or leaves the word's range is not written and the editor stays
    /// </summary>
    private void WriteWord()
    {
      int nValue;
      bool bValid;
      if ( m_ucDpram.m_bShowHex == true )
        bValid = Int32.TryParse( Text, NumberStyles.AllowHexSpecifier, null, out nValue ) && nValue >= 0 && nValue <= 0xFFFF;
      else
        bValid = Int32.TryParse( Text, out nValue ) && nValue >= Int16.MinValue && nValue <= Int16.MaxValue;
      if ( !bValid )
        return;

      m_ucDpram.WriteValue( m_nRow * 8 + m_nColumn, nValue );
      m_ucDpram.GetDpram();
      m_ucDpram.RefillDpramList();
      CloseEdit();
    }

    private void OnLeave( object sender, EventArgs e )
    {
      CloseEdit();
    }

    private void CloseEdit()
    {
      if ( Parent == null )
        return;
      m_formMain.m_bDpramEditActive = false;
      ListView list = m_ucDpram.listDpram;
      list.Controls.Remove( this );
      list.Focus();
      Dispose();
    }
  }
}
