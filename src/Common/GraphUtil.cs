/*
 * Wraps the Win32 GetCursorPos call, which writes the mouse cursor's screen coordinates into a
 * caller's point.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Common
{
	public class GraphUtil
	{
		#region CursorPosition
		/// <summary>
		/// The point is passed by ref so the native call can fill in the caller's variable.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool GetCursorPos(ref System.Drawing.Point lpPoint);
		#endregion
	}

}
