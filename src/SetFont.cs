/*
 * Replaces the control's font and disposes the old one, so later text uses the new name and point
 * size.
 */
using System.Drawing;

namespace lblprt
{
	class SetFont : PageCMD
	{
		private string _font;
		private float _size;
				
		public SetFont 	(string font, float size)
		{
			_font = font;
			_size = size;
		}
		
		#region PageCMD implementation
		
		public void apply (Graphics g, Control ctrl)
		{
			ctrl.font.Dispose();
			ctrl.font = new Font(_font, _size);
		}
		
		#endregion
	}
}
