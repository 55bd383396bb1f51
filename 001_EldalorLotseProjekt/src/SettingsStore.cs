/*
 * Saves the module registry as XML to a settings file in the application base directory or to a
 * given path, and reads a registry back from a file.
 */
using System.Web;

internal sealed class SettingsStore {

	private HttpApplication m_HttpContext;
	private ModuleRegistry m_Modules;

	internal SettingsStore()
	{
	}

	internal SettingsStore( HttpApplication context, ModuleRegistry modules )
	{
		// If either argument is null, neither is kept, so a valid registry is dropped when the
		// context is null.
		if ( context == null || modules == null ) {
			return;
		}

		m_HttpContext = context;
		m_Modules = modules;
	}

	internal SettingsStore( ModuleRegistry modules )
	{
		if ( modules == null ) {
			return;
		}

		m_Modules = modules;
	}

	internal static readonly string SettingsFileName = StringTable.Get( -731832276 );

	private string GetSettingsFilePath()
	{
		string ret = string.Empty;
		ret = System.IO.Path.Combine( AppPaths.BaseDirectory, SettingsFileName );
		return ret;
	}

	public void Save() 
	{
		// Whether the save succeeded is not reported to the caller here.
		XmlStoreSaver saver = new XmlStoreSaver( GetSettingsFilePath(), m_Modules );
		saver.TrySaveXml();
	}

	/// <summary>
	/// Writes the current registry to path and returns whether that succeeded; reading a file is
	/// done by ReadFile.
	/// </summary>
	public bool Import( string path )
	{
		XmlStoreSaver saver = new XmlStoreSaver( path, m_Modules );
		return saver.TrySaveXml();
	}

	public ModuleRegistry ReadFile( string path )
	{
		XmlSettingsLoader loader = new XmlSettingsLoader( path );
		return loader.LoadXml();
	}
}
