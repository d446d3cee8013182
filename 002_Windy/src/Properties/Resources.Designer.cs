namespace Windy.Properties
{
	using System.Drawing;
	using System.Resources;

	/// <summary>
	/// Reads the images of Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Windy.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static Bitmap mart_setup_1_close => (Bitmap)ResourceManager.GetObject("mart_setup_1_close");

		internal static Bitmap sery_setup_back => (Bitmap)ResourceManager.GetObject("sery_setup_back");

		internal static Bitmap sery_setup_no => (Bitmap)ResourceManager.GetObject("sery_setup_no");

		internal static Bitmap sery_setup_use => (Bitmap)ResourceManager.GetObject("sery_setup_use");

		internal static Bitmap sery_setup_use_tablet => (Bitmap)ResourceManager.GetObject("sery_setup_use_tablet");

		internal static Bitmap sery_setup_use_tablet_manual => (Bitmap)ResourceManager.GetObject("sery_setup_use_tablet_manual");
	}
}
