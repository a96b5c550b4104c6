/*
 * Sends a control's commands to a printer as one page, applying them in list order with inch units
 * and no margins.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace lblprt
{
	class PJ
	{
		Control _ctrl;
		
		public PJ (Control ctrl)
		{
			_ctrl = ctrl;
		}
		
		void pd_PrintPage (object sender, PrintPageEventArgs ev)
		{
			// POS values are therefore read as inches.
			ev.Graphics.PageUnit = GraphicsUnit.Inch;
			
			foreach (PageCMD cmd in _ctrl.cmds)
			{
				cmd.apply (ev.Graphics, _ctrl);
			}
		}
	
		public void Print()
		{
			PrintDocument pd = new PrintDocument();
			pd.DocumentName = _ctrl.DocName;
			if (null != _ctrl.Printer)
				pd.PrinterSettings.PrinterName = _ctrl.Printer;
			
			pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
			pd.PrintPage+=new PrintPageEventHandler(pd_PrintPage);
			
			try {
				pd.Print();
			}
			catch (Exception ex){
				// Print failures are reported on standard error and not rethrown.
				Console.Error.WriteLine(ex.Message);
			}
		}
	}
	
	
}
