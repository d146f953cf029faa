using System.Windows.Forms;
using System;

namespace PrilaZo.OptionsComp01.ClockManagement
{
  /// <summary>
  /// Label that shows the right-click hint as a tooltip on mouse press and opens InfoDlg01 on
  /// click.
  /// </summary>
  public class InfoLable : Label
  {
    private ToolTip tt = null;

    /// <summary>
    /// Required designer variable.
    /// </summary>
  	private System.ComponentModel.Container components = null;

    public InfoLable()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Additional methods
    /// <summary>
    /// This external init method ist needed,
    /// otherwise the overlaid events cannot be used
    /// due to initialize tranzit problems
    /// </summary>
    public void Init(ToolTip  tt)
    { 
      this.tt = tt;
    }
    #endregion
    #region Overlaid methods
    /// <summary>
    /// The base method is not called, so MouseDown handlers attached to this label are not raised.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      tt.SetToolTip(this, "RIGHT click on a location in the tree view to get more actions");
    }
    protected override void OnMouseUp(MouseEventArgs e)
    {}
    protected override void OnClick(EventArgs e)
    {
      InfoDlg01  iDlg = new InfoDlg01();
      // The dialog is owned by the label's parent, so it centres on and blocks that window.
      iDlg.ShowDialog(this.Parent);
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
    #endregion

  }
}
