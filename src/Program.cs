/*
 * Parses the file named by the first argument, then prints it.
 */
namespace lblprt
{
	class Program
	{
		static void Main(string[] args)
		{
			FileControl ctrl = new FileControl(args[0]);
			ctrl.parse();
			PJ pj = new PJ(ctrl);
			pj.Print();
		}
	}
}
