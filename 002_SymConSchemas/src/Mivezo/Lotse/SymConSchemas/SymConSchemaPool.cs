using System;
using System.Collections.Generic;

namespace Mivezo.Lotse.SymConSchemas {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.IO;

    using log4net;

    /// <summary>
    /// Holds all know SymCon schemas in memory.
    /// </summary>
    public class SymConSchemaPool {

        private string schemaPath;

        /// <summary>
        /// Only the last read error is kept; every directory read or schema load overwrites it,
        /// with null on success.
        /// </summary>
        private Exception readerException;

        // This object is to synchronize thread access
        private readonly object syncRoot = new object();

        // This member holds a pair per language, containing the SymCon schema per DOM address.
        private IDictionary<string, IDictionary<string, ISymConSchema>> schemasByLanguage = new Dictionary<string, IDictionary<string, ISymConSchema>>();

        // This member holds a pair per language, containing a the SymCon schema type per DOM address.
        private IDictionary<string, IDictionary<string, string>> schemaFilesByLanguage = new Dictionary<string, IDictionary<string, string>>();

        // This member holds all know SymCon schema types.
        private HashSet<string> knownSchemaTypes = new HashSet<string>();

        // This member holds all know SymCon schema languages.
        private HashSet<string> knownSchemaLanguages = new HashSet<string>();

        // This member holds the logger reference.
        private static readonly ILog log = LogManager.GetLogger(typeof(SymConSchemaPool));

        /// <summary>
        /// A constant for the KNX field IBUS processing control type.
        /// </summary>
        public static readonly string s_ProcConType_KNX = StringLookup.GetString(-465726330);
        
        /// <summary>
        /// A constant for the Instalight field IBUS processing control type.
        /// </summary>
        public static readonly string s_ProcConType_INSTA_LIGHT = StringLookup.GetString(-465726324);
        
        /// <summary>
        /// A constant for the Vita Led IBUS processing control type.
        /// </summary>
        public static readonly string s_ProcConType_VITA_LED = StringLookup.GetString(-465726301);
        
        /// <summary>
        /// A constant for the default SymCon schema.
        /// </summary>
        public static readonly string s_DefaultSchema = StringLookup.GetString(-465726291);

        /// <summary>
        /// A constant holding the supported SymCon schema file types.
        /// </summary>
        private static readonly string SchemaFileTypes = StringLookup.GetString(-465726260);

        /// <summary>
        /// A constant holding the supported SymCon schema file localized name parts.
        /// </summary>
        private static readonly string LocalizedSchemaFileParts = StringLookup.GetString(-465726215);

        /// <summary>
        /// A constant for the default SymCon schema prefix, which is used, if there is no schema prefix in a symbol.
        /// </summary>
        public static readonly string s_DefaultSchemaPrefixIfNoPrefix = StringLookup.GetString(-465725766);

        /// <summary>
        /// Returns the exception, which occured while reading the last schema file..
        /// </summary>
        public Exception ReaderException {
            get { return this.readerException; }
        }

        private void SetReaderException(Exception value) {
            this.readerException = value;
        }
        
        /// <summary>
        /// Converts the not prefixed symbolic name to the schema with prefix.
        /// </summary>
        /// <param name="symCon">The symbolic name.</param>
        /// <returns>A full qualified symbolic name, which refers to the default SymCon scheme.</returns>
        public string ConvertOldSymCon(string symCon) {
            // A null symCon throws on StartsWith.
            string symConConv = symCon;
            if (!symCon.StartsWith(StringLookup.GetString(-465725801))) {
                symConConv = s_DefaultSchemaPrefixIfNoPrefix + StringLookup.GetString(-465725898) + symCon;
            }
            return symConConv;
        }

        /// <summary>
        /// Enumerates all schemas in the passed place.
        /// Call this method before calling the AddSchema method.
        /// </summary>
        /// <param name="path">The path to the schema directory.</param>
        /// <returns>True, if the schema directory could not be opened, otherwise false.</returns>
        public bool EnumerateSchemaTypes(string path) {
            this.schemaPath = path;
            this.SetReaderException(null);
            FileInfo[] schemaFiles = this.GetSchemaFiles(path);
            if (schemaFiles != null) {
                foreach (FileInfo schemaFile in schemaFiles) {
                    this.RegisterSchemaFile(schemaFile, path);
                }
            }
            // True only when the directory listing failed. An empty directory still returns false.
            return (schemaFiles == null);
        }

        /// <summary>
        /// Configures the schema pool with all default schemas, which are known at compile time.
        /// </summary>
        public void ConfigureDefaults() {
            // Adds only the built-in schema, for the KNX processing control type with index 0 and
            // no address prefix.
            this.AddSchema(StringLookup.GetString(-465725779), s_ProcConType_KNX, 0, string.Empty);
        }

        private FileInfo[] GetSchemaFiles(string path) {
            DirectoryInfo schemaDir = new DirectoryInfo(path);
            FileInfo[] schemaFiles = null;
            try {
                // Returns null on failure, and the error is kept in ReaderException, so callers
                // must check for null.
                schemaFiles = schemaDir.GetFiles(StringLookup.GetString(-465725730) + SchemaFileTypes);
            } catch (Exception exc) {
                this.SetReaderException(exc);
                log.Error(exc.Message);
            }
            return schemaFiles;
        }

        /// <summary>
        /// Only base schema files are registered; localized variants are picked up later through
        /// their base file. A file whose schema DOM name is empty is skipped.
        /// </summary>
        private void RegisterSchemaFile(FileInfo schemaFile, string path) {
            log.Debug(StringLookup.GetString(-465725754));
            if (schemaFile.Exists) {
                string localizedName = this.GetLocalizedName(schemaFile.Name);
                // An empty localized name marks a base schema file rather than a localized one.
                if (localizedName == string.Empty) {
                    string schemaDomName = this.GetSchemaDomName(schemaFile.FullName);
                    if (schemaDomName != string.Empty) {
                        string schemaType = Path.GetFileNameWithoutExtension(schemaFile.Name);
                        log.Debug(StringLookup.GetString(-465725700) + schemaFile.Name + StringLookup.GetString(-465725679) + schemaDomName);
                        this.RegisterSchemaLanguages(path, schemaType, schemaDomName, schemaFile.FullName);
                    }
                }
            }
            log.Debug(StringLookup.GetString(-465725690));
        }

        private void RegisterSchemaLanguages(string path, string schemaType, string schemaDomName, string schemaFileName) {
            FileInfo[] includeSchemaFiles = this.GetLocalizedSchemaFiles(path, schemaType);
            // The listing returns null when it fails, and this loop then throws.
            foreach (FileInfo includeSchemaFile in includeSchemaFiles) {
                string schemaLanguage = this.GetSchemaLanguage(includeSchemaFile.Name);
                if (schemaLanguage != string.Empty) {
                    this.AddSchemaFile(schemaLanguage, schemaDomName, schemaFileName);
                }
            }
        }

        /// <summary>
        /// Takes the language from the inner extension; for a name like x.de.ext it returns de. A
        /// name without an inner extension ends in an exception, so the language stays empty and
        /// the file is skipped.
        /// </summary>
        private string GetSchemaLanguage(string schemaFileName) {
            string schemaFileType = Path.GetFileNameWithoutExtension(schemaFileName);
            string shemaLanguage = string.Empty;
            try {
                shemaLanguage = Path.GetExtension(schemaFileType);
                shemaLanguage = shemaLanguage.Substring(1, shemaLanguage.Length - 1);
            } catch (Exception exc) {
                log.Debug(exc);
            }
            return shemaLanguage;
        }

        private FileInfo[] GetLocalizedSchemaFiles(string path, string prefix) {
            DirectoryInfo schemaDir = new DirectoryInfo(path);
            FileInfo[] schemaFiles = null;
            try {
                schemaFiles = schemaDir.GetFiles(prefix + StringLookup.GetString(-465725730) + LocalizedSchemaFileParts);
            } catch (Exception exc) {
                this.SetReaderException(exc);
                log.Error(exc.Message);
            }
            return schemaFiles;
        }

        private string GetLocalizedName(string schemaFileName) {
            string schemaLocalizedName = string.Empty;
            // The length subtracts 5, which takes off the separator and the extension that follow
            // it. A result that ends in a digit is treated as not localized and is returned empty.
            int index = schemaFileName.LastIndexOf(StringLookup.GetString(-465725635));
            if (index >= 0) {
                int length = schemaFileName.Length - index - 5;
                if (length > 0) {
                    schemaLocalizedName = schemaFileName.Substring(index + 1, length);
                    if (char.IsDigit(schemaLocalizedName, schemaLocalizedName.Length - 1)) {
                        schemaLocalizedName = string.Empty;
                    }
                }
            }
            return schemaLocalizedName;
        }

        /// <summary>
        /// The schema is loaded in full only to read its tertiary key, which becomes the DOM name.
        /// An empty result means the load failed or the key was empty.
        /// </summary>
        private string GetSchemaDomName(string schemaFileName) {
            string schemaDom = string.Empty;
            SchemaDocumentLoader schemaReader = new SchemaDocumentLoader(schemaFileName, this.schemaPath);
            SchemaModel schemaModel = schemaReader.Load(true);
            this.SetReaderException(schemaReader.GetLoadError());
            if (schemaModel != null) {
                schemaDom = schemaModel.GetTertiaryKey();
            } else {
                log.Error(StringLookup.GetString(-465725659) + schemaFileName, this.ReaderException);
            }
            log.Debug(StringLookup.GetString(-465725584) + schemaFileName + StringLookup.GetString(-465725589) + schemaDom);
            return schemaDom;
        }

        private void AddSchemaFile(string schemaLanguage, string schemaDomName, string schemaFileName) {
            // Languages are stored in lower case so that lookups through GetSchemas match
            // regardless of case.
            schemaLanguage = schemaLanguage.ToLowerInvariant();
            IDictionary<string, string> domTypes;
            if (!schemaFilesByLanguage.TryGetValue(schemaLanguage, out domTypes)) {
                domTypes = new Dictionary<string, string>();
                schemaFilesByLanguage[schemaLanguage] = domTypes;
            }
            // A second file with the same DOM name and language replaces the first one.
            domTypes[schemaDomName] = schemaFileName;
            knownSchemaTypes.Add(schemaDomName);
            knownSchemaLanguages.Add(schemaLanguage);
            log.Debug(StringLookup.GetString(-465725552) + schemaDomName + StringLookup.GetString(-465725557) + schemaLanguage + StringLookup.GetString(-465725520) + schemaFileName + StringLookup.GetString(-465725512));
        }

        /// <summary>
        /// Returns all known (building) schema types.
        /// </summary>
        /// <returns>A read only collection with the schema types.</returns>
        public IList<string> GetSchemaTypes() {
            List<string> schemaTypes = new List<string>();
            schemaTypes.AddRange(knownSchemaTypes);
            return schemaTypes.AsReadOnly();
        }

        /// <summary>
        /// Returns all known (building) schema language.
        /// </summary>
        /// <returns>A read only collection with the schema languages.</returns>
        public IList<string> GetSchemaLanguages() {
            List<string> schemaLanguages = new List<string>();
            schemaLanguages.AddRange(knownSchemaLanguages);
            return schemaLanguages.AsReadOnly();
        }
        
        /// <summary>
        /// Adds a schema for a SchemaType.
        /// </summary>
        /// <param name="schemaType">The SchemaType, e.g. DefaultRT.</param>
        /// <param name="procConType">The processing control type, like KNXFieldIBus. KNXFieldBus is the default value. <see cref="ISymConSchema.Configure"/> for further information.</param>
        /// <param name="index">The field index if processing control type specifies a field bus. If processing control type is default then the index is irrelevant.</param>
        /// <param name="addressInfoPrefix">A prefix for all absolute address information. It is the part of an the absolute bus address like %Bim-KNX/SEW/HL-1/STR-1/RFS-1/KNX-1!</param>
        public void AddSchema(string schemaType, string procConType, int index, string addressInfoPrefix) {
            log.Debug(StringLookup.GetString(-465725536) + schemaFilesByLanguage.Count);
            foreach (KeyValuePair<string, IDictionary<string, string>> languageSchema in schemaFilesByLanguage) {
                log.Debug(StringLookup.GetString(-465725448) + schemaType + StringLookup.GetString(-465725898) + procConType + StringLookup.GetString(-465725898) + index);
                string schemaLanguage = languageSchema.Key;
                string schemaFile;
                if (languageSchema.Value.TryGetValue(schemaType, out schemaFile)) {
                    ISymConSchema schema = this.LoadSchema(schemaLanguage, schemaFile, procConType, index);
                    if (schema != null) {
                        // Configure has to run before StoreSchema, because the storage key is the
                        // schema prefix, which may depend on the configuration.
                        schema.Configure(procConType, index, addressInfoPrefix);
                        this.StoreSchema(schemaLanguage, schema);
                        log.Debug(StringLookup.GetString(-465726444) + schemaLanguage + StringLookup.GetString(-465726410) + schemaFile + StringLookup.GetString(-465726427) + schemaType + StringLookup.GetString(-465726374) + procConType + StringLookup.GetString(-465725898) + index + StringLookup.GetString(-465725589) + schema.GetSchemaPrefix());
                    }
                }
                log.Debug(StringLookup.GetString(-465726386));
            }
        }

        private void StoreSchema(string schemaLanguage, ISymConSchema symConSchema) {
            IDictionary<string, ISymConSchema> symConSchemaLanguage;
            lock (syncRoot) {
                if (!schemasByLanguage.TryGetValue(schemaLanguage, out symConSchemaLanguage)) {
                    symConSchemaLanguage = new Dictionary<string, ISymConSchema>();
                    schemasByLanguage[schemaLanguage] = symConSchemaLanguage;
                }
                log.Debug(StringLookup.GetString(-465726364) + schemaLanguage + StringLookup.GetString(-465725898) + symConSchema.GetSchemaPrefix());
                // Add throws when a schema with the same prefix is already stored for the
                // language, so adding the same schema twice fails.
                symConSchemaLanguage.Add(symConSchema.GetSchemaPrefix(), symConSchema);
            }
        }

        /// <summary>
        /// Returns a SymCon schema.
        /// </summary>
        /// <param name="language">The language identifier, like en, de etc., or null for the default SymCon scheme.</param>
        /// <param name="schemaPrefix">The schema prefix.</param>
        /// <returns>The found SymCon schema or null, if not found.</returns>
        public ISymConSchema GetSchema(string language, string schemaPrefix) {
            ISymConSchema symConSchema = null;
            IDictionary<string, ISymConSchema> symConSchemaLanguage = null;
            // A null language stands for the current UI language, as in GetSchemas.
            language = (language ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).ToLowerInvariant();
            lock (syncRoot) {
                if (schemasByLanguage.TryGetValue(language, out symConSchemaLanguage)) {
                    symConSchemaLanguage.TryGetValue(schemaPrefix, out symConSchema);
                }
            }
            return symConSchema;
        }

        /// <summary>
        /// Returns a SymCon schema for a SymCon, e.g. €Bim.DL!.
        /// </summary>
        /// <param name="language">The language identifier, like en, de etc., or null for the default SymCon scheme.</param>
        /// <param name="symCon">A SymCon with prefix.</param>
        /// <returns>The found SymCon schema or null, if not found.</returns>
        public ISymConSchema GetSchemaForSymCon(string language, string symCon) {
            ISymConSchema symConSchema = null;
            // Only the first space-separated token is checked for a prefix. Symbols without the
            // prefix marker fall back to the default schema prefix.
            string[] symConParts = symCon.Split(new char[] { ' ' });
            if (symConParts.Length > 0) {
                if (symConParts[0].StartsWith(StringLookup.GetString(-465725801))) {
                    symConSchema = this.GetSchema(language, symConParts[0]);
                } else {
                    symConSchema = this.GetSchema(language, s_DefaultSchemaPrefixIfNoPrefix);
                }
            }
            return symConSchema;
        }

        /// <summary>
        /// Returns all currently configured schemas for a language.
        /// </summary>
        /// <param name="twoLetterIsoLanguage">The language identifier, like en, de etc., or null for the default SymCon scheme.</param>
        /// <returns>The found SymCon schemas or an empty list, if not found.</returns>
        public IList<ISymConSchema> GetSchemas(string twoLetterIsoLanguage) {
            // A null language stands for the current UI language, whose schemas are the default.
            twoLetterIsoLanguage = (twoLetterIsoLanguage ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).ToLowerInvariant();
            List<ISymConSchema> symConSchemas = new List<ISymConSchema>();
            IDictionary<string, ISymConSchema> symConSchemaLanguage = null;
            lock (syncRoot) {
                if (schemasByLanguage.TryGetValue(twoLetterIsoLanguage, out symConSchemaLanguage)) {
                    symConSchemas.AddRange(symConSchemaLanguage.Values);
                } else {
                    // An unknown language yields an empty list rather than null.
                    symConSchemas = new List<ISymConSchema>();
                }
            }
            return symConSchemas;
        }

        /// <summary>
        /// The load error is recorded even on success, which clears the previous one. Returns null
        /// when the document could not be loaded.
        /// </summary>
        private ISymConSchema LoadSchema(string schemaLanguage, string schemaFile, string procConType, int index) {
            ISymConSchema schema = null;
            SchemaDocumentLoader schemaReader = new SchemaDocumentLoader(schemaFile, this.schemaPath, schemaLanguage);
            SchemaModel schemaModel = schemaReader.Load(false);
            this.SetReaderException(schemaReader.GetLoadError());
            if (schemaModel != null) {
                schema = new SymConSchemaProvider(schemaModel);
            }
            return schema;
        }
    }
}
