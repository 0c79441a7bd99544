/*
 * A window whose client area is filled by a docked panel holding a ZedGraph chart control.
 * InitializeComponent builds, sizes and nests the two, and Dispose releases the components
 * container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MES_Wind
{
    public class frmGraph : Form
    {
        private Panel pnlGraph_Dock;
        private ZedGraph.ZedGraphControl zedGraphControl1;
        private IContainer components = null;

        public frmGraph()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlGraph_Dock = new System.Windows.Forms.Panel();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.pnlGraph_Dock.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGraph_Dock
            // 
            this.pnlGraph_Dock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlGraph_Dock.Controls.Add(this.zedGraphControl1);
            this.pnlGraph_Dock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGraph_Dock.Location = new System.Drawing.Point(0, 0);
            this.pnlGraph_Dock.Name = "pnlGraph_Dock";
            this.pnlGraph_Dock.Size = new System.Drawing.Size(282, 253);
            this.pnlGraph_Dock.TabIndex = 0;
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl1.Location = new System.Drawing.Point(0, 0);
            this.zedGraphControl1.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new System.Drawing.Size(282, 253);
            this.zedGraphControl1.TabIndex = 0;
            // 
            // frmGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 253);
            this.Controls.Add(this.pnlGraph_Dock);
            this.Name = "frmGraph";
            this.Text = "frmGraph";
            this.pnlGraph_Dock.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
