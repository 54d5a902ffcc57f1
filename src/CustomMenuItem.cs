/*
 * A Windows Forms menu item that carries one extra string, SrcTable, stored and returned
 * unchanged.
 */
using ObvarelCommonSupport;
using System.Windows.Forms;
using Dundas.Charting.WinControl;

namespace TelvaTor
{
    public class CustomMenuItem : MenuItem
    {
        private string m_SrcTable;

        public CustomMenuItem()
        { }

        public string SrcTable
        {
            get { return m_SrcTable; }
            set { m_SrcTable = value; }
        }
    }
}
