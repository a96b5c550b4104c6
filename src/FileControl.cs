/*
 * Turns a text file into an ordered list of page commands: a line starting with a double quote
 * becomes text, and KEY=value lines set the font, the position or the printer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace lblprt
{
	class FileControl : Control
	{
		private float _lastFontSize;
		private IList<PageCMD> _cmds;
		private string _fn;
		
		public FileControl(string fn)
		{
			_fn = fn;
		}
		
		public void parse()
		{
			_cmds = new List<PageCMD>();
			_lastFontSize = 10;
			// Every list starts with Arial 10, so text that comes before any FONT line still has a
			// known font.
			_cmds.Add(new SetFont("Arial", _lastFontSize));
			
			using (StreamReader r = new StreamReader(_fn))
			{
				string line;
				while(null != (line = r.ReadLine()))
				{
					if (line.Length == 0)
						continue;
					if ('"' == line[0])
					{
						_cmds.Add(new OutText(line.Substring(1)));
					}
					else 
					{
						string[] split = line.Split('=');
						// Keys match in any case, only the text between the first and second '='
						// is kept, and unknown keys are ignored.
						string key = split[0].ToUpper();
						string data = split[1];
						if (key == "FONT")
						{
							string[] args = data.Split(',');
							_cmds.Add(new SetFont(args[0], float.Parse(args[1], CultureInfo.InvariantCulture)));
						}
						else if (key == "POS")
						{
							string[] args = data.Split(',');
							_cmds.Add(new setPos(float.Parse(args[0], CultureInfo.InvariantCulture), float.Parse(args[1], CultureInfo.InvariantCulture)));
						}
						else if (key == "PRINTER")
						{
							Printer = data;
						}
					}
				}
			}
		}
		
		public override IList<PageCMD> cmds
		{
			get
			{
				return _cmds;
			}
		}
	}
}
