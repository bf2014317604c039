namespace Com.Zensalix.Windows.Controls
{
	using System;

	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	

	/// <summary>
	/// Joins the clipboard viewer chain and raises ClipboardChanged whenever the clipboard content
	/// changes.
	/// </summary>
	public class ClipboardUtils : System.Windows.Forms.Control
		{
		[DllImport("user32")]
		public static extern IntPtr SetClipboardViewer(IntPtr hWndNewViewer);
		[DllImport("user32", CharSet=CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd,int Msg,IntPtr wParam,IntPtr lParam);
		[DllImport("user32")]
		public static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);
		public const int WM_DESTROY = 0x2;
		public const int WM_DRAWCLIPBOARD = 0x308;
		public const int WM_CHANGECBCHAIN = 0x30D;

		public event EventHandler ClipboardChanged;

		IntPtr m_nextHandle;
		public ClipboardUtils() {
			// Reading Handle forces the window to be created, so registration happens during
			// construction; the returned handle is the next viewer to pass messages on to.
			m_nextHandle = SetClipboardViewer(this.Handle);
			}

		/// <param name="msg"></param>
		protected override void WndProc(ref System.Windows.Forms.Message msg) {
			switch(msg.Msg) {
				case WM_DRAWCLIPBOARD:
					// Listeners run first, then the message goes down the chain so later viewers
					// are still notified.
					OnClipboardChanged(new EventArgs());
					if(m_nextHandle != IntPtr.Zero)
						SendMessage(m_nextHandle, msg.Msg, msg.WParam, msg.LParam);
					break;
				case WM_CHANGECBCHAIN:
					// The viewer leaving comes in WParam and its successor in LParam; only when it
					// is our successor does LParam become the target of later forwarding, else the
					// message goes down the chain.
					if(msg.WParam == m_nextHandle)
						m_nextHandle = msg.LParam;
					else if(m_nextHandle != IntPtr.Zero)
						SendMessage(m_nextHandle, msg.Msg, msg.WParam, msg.LParam);
					break;
				case WM_DESTROY:
					// Leaves the chain, handing our successor to the viewer before us.
					ChangeClipboardChain(msg.HWnd, m_nextHandle);
					break;
				}
			base.WndProc(ref msg);
			}
		/// <param name="e"></param>
		protected virtual void OnClipboardChanged(EventArgs e) {
			// Does nothing when no handler is attached.
			if(ClipboardChanged != null) ClipboardChanged(this, e);
			}
		}
	}
