using System;
using System.Windows.Forms;

namespace Windy
{
	internal static class Program
	{
		/// <summary>
		/// Holds the form that keeps the program running; the setup screen hands it on to the
		/// login form.
		/// </summary>
		public static ApplicationContext ac;

		[STAThread]
		private static void Main()
		{
			ac = new ApplicationContext(new SetupForm());
			Application.Run(ac);
		}
	}
}
