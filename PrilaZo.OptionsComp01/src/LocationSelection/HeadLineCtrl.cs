/*
 * Shows a one-line heading naming the location tree node handed to SelectedTreeNode, built from
 * the node and its ancestors. Only a setter exists, so the heading is written but never read back
 * through this control.
 */
using System;
using System.Windows.Forms;

namespace PrilaZo.OptionsComp01.LocationSelection
{
	internal class HeadLineCtrl : System.Windows.Forms.UserControl
	{
        #region private

        /// <summary>
        /// Holds the heading text; it is anchored left and right so it widens with the control.
        /// </summary>
        private System.Windows.Forms.Label lblHeadLine;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion


        #region public

        public HeadLineCtrl()
		{
			InitializeComponent();
		}

        #endregion


        #region protected

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #endregion


        #region private

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeadLine = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblHeadLine
            // 
            this.lblHeadLine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblHeadLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHeadLine.Location = new System.Drawing.Point(8, 7);
            this.lblHeadLine.Name = "lblHeadLine";
            this.lblHeadLine.Size = new System.Drawing.Size(392, 23);
            this.lblHeadLine.TabIndex = 24;
            // 
            // HeadLineCtrl
            // 
            this.Controls.Add(this.lblHeadLine);
            this.Name = "HeadLineCtrl";
            this.Size = new System.Drawing.Size(400, 32);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion

        #region public


        /// <summary>
        /// Region, local and utc nodes show their own text. A country node is prefixed by its
        /// parent, and a location node by its grandparent and parent, so location "C" under country
        /// "B" under region "A" gives "A / B / C". Null or any other node kind leaves the heading
        /// unchanged.
        /// </summary>
        public LocationTreeNode SelectedTreeNode
        {
            set
            {
                LocationTreeNode treeNode = value;
                if( treeNode == null)
                    return;

                if( treeNode.NodeIdent_ == LocationTreeNode.NodeIdents_.region || treeNode.NodeIdent_ == LocationTreeNode.NodeIdents_.local
                    || treeNode.NodeIdent_ == LocationTreeNode.NodeIdents_.utc)
                    lblHeadLine.Text = treeNode.Text;
                else if( treeNode.NodeIdent_ == LocationTreeNode.NodeIdents_.country)
                    lblHeadLine.Text = treeNode.Parent.Text + " / " + treeNode.Text;
                else if( treeNode.NodeIdent_ == LocationTreeNode.NodeIdents_.location)
                    lblHeadLine.Text = treeNode.Parent.Parent.Text + " / " +  treeNode.Parent.Text + " / " + treeNode.Text;
                        
            }
        }

    	#endregion
    }
}
