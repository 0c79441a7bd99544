/*
 * Shows frmGraph and checks that its single panel and the single ZedGraph chart inside it both
 * fill the window and that the chart has a graph pane.
 */
using System.Linq;
using System.Windows.Forms;
using MES_Wind;
using Xunit;

namespace MES_Wind.Tests
{
    public class FrmGraphTests
    {
        [Fact]
        public void ShownWindowIsFilledByAChartWithAGraphPane()
        {
            using (var form = new frmGraph())
            {
                form.Show();
                // Single() fails the test if the form holds no Panel or more than one.
                var panel = form.Controls.OfType<Panel>().Single();
                var chart = panel.Controls.OfType<ZedGraph.ZedGraphControl>().Single();

                Assert.Equal(DockStyle.Fill, panel.Dock);
                Assert.Equal(DockStyle.Fill, chart.Dock);
                Assert.Equal(form.ClientSize, chart.Size);
                Assert.NotNull(chart.GraphPane);
            }
        }
    }
}
