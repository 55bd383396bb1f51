/*
 * Each property reads one text by its key through a single ResourceManager, which is built on
 * first use and then kept in a static field. The lookup follows the current UI culture and falls
 * back to the neutral texts of the embedded file.
 */
using System.Diagnostics;
using System.Resources;

namespace Resources
{
	// Texts of LocalizedText.resx, which is embedded in this assembly beside this class; read like the
	// entries of StringResources.
	[DebuggerNonUserCode]
	internal sealed class LocalizedText
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager GetResourceManager()
		{
			if (object.ReferenceEquals(LocalizedText.resourceMan, null))
			{
				// The base name must match the embedded resource's name, or every GetString call
				// throws MissingManifestResourceException.
				ResourceManager resourceManager = new ResourceManager("Resources.LocalizedText", typeof(LocalizedText).Assembly);
				LocalizedText.resourceMan = resourceManager;
			}
			return LocalizedText.resourceMan;
		}

		internal static string ClickPasteSelectQuickLink
		{
			get
			{
				// GetString returns null when the key is missing from the resource file.
				return LocalizedText.GetResourceManager().GetString("ClickPasteSelectQuickLink");
			}
		}

		internal static string Header_Left5Right
		{
			get
			{
				return LocalizedText.GetResourceManager().GetString("Header_Left5Right");
			}
		}

		internal static string Functions
		{
			get
			{
				return LocalizedText.GetResourceManager().GetString("Functions");
			}
		}

		internal static string Favourites
		{
			get
			{
				return LocalizedText.GetResourceManager().GetString("Favourites");
			}
		}

		internal static string TextFieldEbookFavorites
		{
			get
			{
				return LocalizedText.GetResourceManager().GetString("TextFieldEbookFavorites");
			}
		}

		internal static string AlertFiled
		{
			get
			{
				return LocalizedText.GetResourceManager().GetString("AlertFiled");
			}
		}
	}
}
