using System;
using System.Windows.Forms;
using TelvaTor.ActiveThreshold;
using Xunit;

namespace TelvaTor.Tests
{
    public class ActiveThresholdTests
    {
        [Fact]
        public void Diag()
        {
            var f = (ActiveThresholdFrm)Host.Call(2, null);
            f.Show();
            Host.WaitFor(() => false, 1000);
            foreach (var n in new[] { "panel1", "sbtnCompute", "sbtnConfig", "sbtnHolidyMap" })
            {
                var c = Host.Field<Control>(f, n);
                Console.WriteLine(n + " " + c.Bounds + " vis=" + c.Visible + " en=" + c.Enabled + " parent=" + c.Parent.Name + " " + c.Parent.ClientSize);
            }
            f.Close();
        }
    }
}
