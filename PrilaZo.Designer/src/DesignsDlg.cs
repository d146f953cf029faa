/*
 * A fixed-size "Designs" dialog whose single tab page is filled by a DesignPanel01. The
 * constructor builds the controls, then passes the Doc, IDataDoc and IMain to that panel. When the
 * form closes, it raises evDsnDlgClosed after the base close handling so its owner can react.
 */
using System;
using PrilaZo.InterfSc;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace PrilaZo.Designer {
	public class DesignsDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage01;
		private DesignPanel01 mainDesignSelPanel1;
		private Doc doc;
		private PrilaZo.InterfSc.IDataDoc ddoc;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		internal DesignsDlg(Doc doc, PrilaZo.InterfSc.IDataDoc ddoc, PrilaZo.InterfSc.IMain main) {
			this.doc = doc;
			this.ddoc = ddoc;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This must follow InitializeComponent, because mainDesignSelPanel1 is only created
			// there.
			mainDesignSelPanel1.Init(doc, ddoc, main);
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage01 = new System.Windows.Forms.TabPage();
			this.mainDesignSelPanel1 = new DesignPanel01();
			this.tabControl1.SuspendLayout();
			this.tabPage01.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage01);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(472, 510);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage01
			// 
			this.tabPage01.Controls.Add(this.mainDesignSelPanel1);
			this.tabPage01.Location = new System.Drawing.Point(4, 22);
			this.tabPage01.Name = "tabPage01";
			this.tabPage01.Size = new System.Drawing.Size(464, 484);
			this.tabPage01.TabIndex = 0;
			this.tabPage01.Text = "Designs";
			// 
			// mainDesignSelPanel1
			// 
			this.mainDesignSelPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainDesignSelPanel1.Location = new System.Drawing.Point(0, 0);
			this.mainDesignSelPanel1.Name = "mainDesignSelPanel1";
			this.mainDesignSelPanel1.Size = new System.Drawing.Size(464, 484);
			this.mainDesignSelPanel1.TabIndex = 0;
			// 
			// DesignsDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(472, 510);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DesignsDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Designs";
			this.tabControl1.ResumeLayout(false);
			this.tabPage01.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Backing delegate for evDsnDlgClosed. It stays null until a handler is added, which is
		/// why OnClosed checks it first.
		/// </summary>
		private EventHandler dsnDlgClosed = null;
		protected override void OnClosed(EventArgs e){
			base.OnClosed (e);
			// The event is raised only after base.OnClosed has run.
			if (dsnDlgClosed != null) dsnDlgClosed(this, System.EventArgs.Empty);
		}
		public event EventHandler evDsnDlgClosed	{
			// Synchronized accessors lock on the form instance, so handlers added or removed from
			// different threads do not race on the delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				dsnDlgClosed += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				dsnDlgClosed -= value;
			}
		}
	}
}
