/*
 * Shows one WaitBusy window, created when absent; Close closes it and clears the field so the next
 * Show makes another.
 */
namespace TelvaTor.ActiveThreshold
{
    public class WaitForm
    {
        private WaitBusy waitBusy = null;
        public void Show()
        {
            if (waitBusy == null)
                waitBusy = new WaitBusy();
            waitBusy.Show();
            // Close leaves this Highest thread priority in place.
            System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Highest;
        }

        public void Close()
        {
            if (waitBusy != null)
            {
                waitBusy.Close();
                waitBusy = null;
            }
        }

    }
}
