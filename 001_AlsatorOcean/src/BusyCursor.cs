using System;
using System.Windows.Forms;

namespace Alsator.Ocean
{
    /// <summary>
    /// Shows the wait cursor until disposed, then the cursor that was there before.
    /// </summary>
    class BusyCursor : IDisposable
    {
        private readonly Cursor previous = Cursor.Current;

        public BusyCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = previous;
        }
    }
}
