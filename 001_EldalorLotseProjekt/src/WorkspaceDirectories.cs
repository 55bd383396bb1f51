/*
 * Manages subdirectories under a root that the DirectoryStore resolves from this instance's name.
 * It checks, lists, creates, opens, deletes and renames them, and hands out ExportTarget objects
 * for opened or created ones. Each path is rebuilt per call through GetRootPath, which throws
 * InvalidOperationException when no store is set. Failures are handled differently per method:
 * Exists and ListDirectories swallow them, Create and Rename log them and return null or false,
 * and Delete logs and rethrows.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed class WorkspaceDirectories {

	private string m_Name;
	private DirectoryStore m_Store;

	public WorkspaceDirectories( DirectoryStore store, string name )
	{
		Init( store, name );
	}

	private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger( typeof( WorkspaceDirectories ) );

	private void Init( DirectoryStore store, string name )
	{
		m_Store = store;
		m_Name = name;
	}

	public bool Exists( string name )
	{
		// Any exception, including a missing store, reads as "does not exist". Create then reaches
		// GetFullPath, which throws outside its try.
		try {
			return Directory.Exists( GetFullPath( name ) );
		} catch ( Exception ) {
		}
		return false;
	}

	public List<string> ListDirectories()
	{
		List<string> ret = new List<string>();
		try {
			string root = GetRootPath();
			// A missing root or any other failure yields an empty list; only the last path segment
			// of each directory is returned.
			string[] dirs = Directory.GetDirectories( root );
			string dirName;
			foreach ( string dir in dirs ) {
				dirName = Path.GetFileName( dir );
				ret.Add( dirName );
			}
		} catch ( Exception ) {
		}
		return ret;
	}

	public string GetRootPath()
	{
		if ( m_Store == null ) {
			throw new InvalidOperationException();
		}
		string ret = m_Store.GetFullPath( m_Name );
		return ret;
	}

	public string GetFullPath( string name )
	{
		string root = GetRootPath();
		string ret = Path.Combine( root, name );
		return ret;
	}

	public ExportTarget Open( string name )
	{
		if ( !Exists( name ) ) {
			return null;
		}
		return new ExportTarget( this, name );
	}

	public ExportTarget Create( string name )
	{
		// An existing name throws rather than returning null; only failures of CreateDirectory
		// itself are logged and turned into null.
		if ( Exists( name ) ) {
			throw new Exception( StringResources.DirectoryAlreadyExists() );
		}
		string path = GetFullPath( name );
		try {
			Directory.CreateDirectory( path );
			return new ExportTarget( this, name );
		} catch ( Exception e ) {
			m_Log.Error( e.Message );
		}
		return null;
	}

	public bool Delete( string name )
	{
		// A directory that is already absent counts as deleted.
		if ( !Exists( name ) ) {
			return true;
		}
		string path = GetFullPath( name );
		try {
			Directory.Delete( path, true );
			return true;
		} catch ( Exception e ) {
			m_Log.Error( e.Message );
			throw;
		}
	}

	public bool Rename( string oldName, string newName )
	{
		if ( oldName == null || newName == null ) {
			return false;
		}
		// Names equal apart from letter case return true without moving anything, so a case-only
		// rename has no effect.
		if ( string.Compare( oldName, newName, true ) == 0 ) {
			return true;
		}
		// The rename fails when the source is missing or the target name is already taken.
		if ( !Exists( oldName ) || Exists( newName ) ) {
			return false;
		}
		try {
			string oldPath = GetFullPath( oldName );
			string newPath = GetFullPath( newName );
			Directory.Move( oldPath, newPath );
			return true;
		} catch ( Exception e ) {
			m_Log.Error( e.Message );
		}
		return false;
	}

	internal string GetName()
	{
		return m_Name;
	}
}
