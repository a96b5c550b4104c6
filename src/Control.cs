/*
 * Page commands each draw on a Graphics or change the position and font kept on a Control, and the
 * base Control supplies a single text-drawing command by default.
 */
using System.Drawing;
using System.Collections.Generic;

namespace lblprt
{
	delegate void papl(Graphics g, Control ctrl);

	interface PageCMD {
		void apply(Graphics g, Control ctrl);
	}
	
	class DCMD: PageCMD
	{
		private papl _d;
		
		public DCMD(papl d)
		{
			_d = d;
		}
		
		
		
		#region PageCMD implementation
		
		public void apply (Graphics g, Control ctrl)
		{
			_d(g, ctrl);
			return;
		}
		
		#endregion
	}
	
	class Control
	{
		protected Font _fnt = new Font("Arial", 10);
		public string Printer;
		public float x = 0,y = 0;
	
		public Font font {
			get {
				return _fnt;
			}
			set
			{
				_fnt = value;
			}
		}
		
		public string DocName
		{
			get { return "tp"; }
		}
		
		/// <summary>
		/// A new list is built on each read, and its delegate draws at this object's own x and y.
		/// </summary>
		public virtual IList<PageCMD> cmds
		{
			get {
				IList<PageCMD> ret = new List<PageCMD>();
				ret.Add(new DCMD( delegate(Graphics g, Control ctrl){
					g.DrawString("aaaa", ctrl.font, Brushes.Black, x,y);
				} ));
				return ret;
			}
		}
	
	}
}
