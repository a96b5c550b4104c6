/*
 * Moves the control's drawing position, which only text drawn later in the list uses.
 */
using System.Drawing;

namespace lblprt
{
	class setPos : PageCMD
	{
		private float _x,_y;
		
		public setPos(float x, float y)
		{
			_x = x;
			_y = y;
		}
		
		
		#region PageCMD implementation
		
		public void apply (Graphics g, Control ctrl)
		{
			ctrl.x = _x;
			ctrl.y = _y;
		}
		
		#endregion
	}
}
