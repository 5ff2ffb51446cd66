// Stand-in for the Compact Framework's Microsoft.WindowsCE.Forms (MessageWindow, Message), which can't be had
// here; only the members that CUHFHost uses. Hwnd is a function pointer: the reader stand-in (stubs/AT_UHF) calls it
// with msg, wParam and lParam where the device's driver would PostMessage to a window. The message then reaches
// WndProc on the thread that created the MessageWindow, through that thread's WinForms message loop, after the
// posting call has returned.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
	public struct Message
	{
		public int Msg;
		public IntPtr WParam;
		public IntPtr LParam;
	}

	public class MessageWindow
	{
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void PostProc(int msg, IntPtr wParam, IntPtr lParam);

		private readonly PostProc post;		// kept alive with the window: the reader calls it through Hwnd
		private readonly Control queue = new Control();	// its handle ties the messages to this thread's loop

		public MessageWindow()
		{
			IntPtr handle = queue.Handle;
			post = new PostProc(Post);
			Hwnd = Marshal.GetFunctionPointerForDelegate(post);
		}

		public IntPtr Hwnd { get; private set; }

		private void Post(int msg, IntPtr wParam, IntPtr lParam)
		{
			Message m = new Message();
			m.Msg = msg;
			m.WParam = wParam;
			m.LParam = lParam;
			queue.BeginInvoke((MethodInvoker)delegate { WndProc(ref m); });
		}

		protected virtual void WndProc(ref Message m)
		{
		}
	}
}
