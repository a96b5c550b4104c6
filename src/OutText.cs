/*
 * Draws fixed text in black at the control's current position and font.
 */
using System.Drawing;

namespace lblprt
{
	class OutText : PageCMD
	{
		private string _txt;
		
		public OutText(string txt)
		{
			_txt = txt;
		}
		
		
		#region PageCMD implementation
		
		public void apply (Graphics g, Control ctrl)
		{
			g.DrawString(_txt, ctrl.font, Brushes.Black, ctrl.x, ctrl.y);
		}
		
		#endregion
	}
}
