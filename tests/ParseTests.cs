/*
 * Writes label text to a temporary file, parses it with FileControl, and checks the parsed printer
 * and command list, then applies the commands to a small bitmap's Graphics to check font and
 * position state. Each command's apply reads and updates the shared FileControl.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace lblprt.Tests
{
	public class ParseTests
	{
		static FileControl parse(string label)
		{
			string fn = Path.GetTempFileName();
			File.WriteAllText(fn, label);
			FileControl ctrl = new FileControl(fn);
			ctrl.parse();
			return ctrl;
		}

		[Fact]
		public void ParsesLinesInOrder()
		{
			FileControl ctrl = parse("FONT=DejaVu Sans,12\n\n\" as \"is\" \nPRINTER=Label\nCOLOR=red\nPOS=1,0.5\n");
			Assert.Equal("Label", ctrl.Printer);
			Assert.Equal(4, ctrl.cmds.Count);
			Assert.IsType<SetFont>(ctrl.cmds[0]);
			// Reads the private _txt field by reflection: only the leading quote is stripped, so
			// inner quotes and the trailing space stay.
			Assert.Equal(" as \"is\" ", typeof(OutText).GetField("_txt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ctrl.cmds[2]));
			Assert.IsType<setPos>(ctrl.cmds[3]);

			Graphics g = Graphics.FromImage(new Bitmap(10, 10));
			ctrl.cmds[0].apply(g, ctrl);
			ctrl.cmds[1].apply(g, ctrl);
			Assert.Equal("DejaVu Sans", ctrl.font.Name);
			Assert.Equal(12, ctrl.font.Size);
			Assert.Equal(0, ctrl.y);
			ctrl.cmds[2].apply(g, ctrl);
			Assert.Equal(0, ctrl.x);
			Assert.Equal(0, ctrl.y);
			ctrl.cmds[3].apply(g, ctrl);
			Assert.Equal(1, ctrl.x);
			Assert.Equal(0.5f, ctrl.y);
			Assert.Equal(12, ctrl.font.Size);
		}

		[Fact]
		public void LineWithoutEqualsThrows()
		{
			// A line with neither a leading quote nor '=' makes parse throw
			// IndexOutOfRangeException.
			Assert.Throws<IndexOutOfRangeException>(() => parse("\"ok\nNOEQUALS\n"));
		}

		[Fact]
		public void DecimalsIgnoreCulture()
		{
			CultureInfo old = Thread.CurrentThread.CurrentCulture;
			// de-DE uses a comma as the decimal separator, so "12.5" and "0.5" parse correctly
			// here only if parsing ignores the thread culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				FileControl ctrl = parse("FONT=DejaVu Sans,12.5\nPOS=1,0.5\n");
				Graphics g = Graphics.FromImage(new Bitmap(10, 10));
				foreach (PageCMD cmd in ctrl.cmds)
					cmd.apply(g, ctrl);
				Assert.Equal(12.5f, ctrl.font.Size);
				Assert.Equal(0.5f, ctrl.y);
			}
			finally
			{
				// Restores the culture so later tests on this thread are unaffected.
				Thread.CurrentThread.CurrentCulture = old;
			}
		}
	}
}
