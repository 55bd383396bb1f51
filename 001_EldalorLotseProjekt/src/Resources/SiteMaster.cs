using System.Diagnostics;
using System.Resources;

namespace Resources
{
	// Texts of SiteMaster.resx, which is embedded in this assembly beside this class; read like the
	// entries of StringResources.
	[DebuggerNonUserCode]
	internal sealed class SiteMaster
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager GetResourceManager()
		{
			if (object.ReferenceEquals(SiteMaster.resourceMan, null))
			{
				ResourceManager resourceManager = new ResourceManager("Resources.SiteMaster", typeof(SiteMaster).Assembly);
				SiteMaster.resourceMan = resourceManager;
			}
			return SiteMaster.resourceMan;
		}

		internal static string text_Delimiter
		{
			get
			{
				return SiteMaster.GetResourceManager().GetString("text_Delimiter");
			}
		}
	}
}
