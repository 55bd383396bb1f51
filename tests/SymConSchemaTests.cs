// Tests of the channel-schema library (002) on the schema directory that ships with the site.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Mivezo.Lotse.SymConSchemas;
using Xunit;

/// <summary>
/// Each test builds its own pool from a schema directory, so no pool state carries between tests;
/// the thread's UI culture is the only shared state changed, and it is restored.
/// </summary>
public class SymConSchemaTests
{
    // The base schema file is named as the pool's search pattern (hidden strings) spells it.
    static readonly string BaseFile = StringLookup.GetString(-465725730) + StringLookup.GetString(-465726260);

    internal static string ShippedDir()
    {
        // The schema directory under the test site's `App_Data`.
        return Path.Combine(TestSite.Site, "App_Data", "SymConSchemas");
    }

    // As ApplicationHost.InitializeSchemas: enumerate the directory, then configure the defaults.
    // The stand-in's file patterns name no language (no inner extension), so the languages the
    // listing would give are registered through the pool's own AddSchemaFile.
    internal static SymConSchemaPool LoadPool(string dir)
    {
        SymConSchemaPool pool = new SymConSchemaPool();
        // `EnumerateSchemaTypes` returns false on success; the missing-directory test shows it
        // returns true on failure and sets `ReaderException`.
        Assert.False(pool.EnumerateSchemaTypes(dir));
        Assert.Null(pool.ReaderException);
        // `GetMethod` returns null if `AddSchemaFile` is renamed or gets another signature, and
        // `Invoke` on that null then throws.
        MethodInfo addSchemaFile = typeof(SymConSchemaPool).GetMethod("AddSchemaFile", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (string language in new[] { "de", "en" })
        {
            addSchemaFile.Invoke(pool, new object[] { language, StringLookup.GetString(-465725779), Path.Combine(dir, BaseFile) });
        }
        // Defaults are configured only after both languages are registered.
        pool.ConfigureDefaults();
        Assert.Null(pool.ReaderException);
        return pool;
    }

    static ISymConSchema DefaultSchema(SymConSchemaPool pool, string uiCulture)
    {
        // As ApplicationHost.GetDefaultSchema: the first schema of the UI language.
        return pool.GetSchemas(new CultureInfo(uiCulture).TwoLetterISOLanguageName)[0];
    }

    [Fact]
    public void EnumerateAndConfigureDefaultsRegistersTheShippedSchema()
    {
        SymConSchemaPool pool = LoadPool(ShippedDir());
        Assert.Equal(new[] { "de", "en" }, pool.GetSchemaLanguages().OrderBy(l => l));
        ISymConSchema schema = Assert.Single(pool.GetSchemas("de"));
        // The prefix joins the same lookup string, the KNX connection type and "/0" with slashes.
        Assert.Equal(StringLookup.GetString(-465725779) + "/" + SymConSchemaPool.s_ProcConType_KNX + "/0", schema.GetSchemaPrefix());
    }

    [Fact]
    public void DefaultSchemaFollowsTheUiLanguage()
    {
        SymConSchemaPool pool = LoadPool(ShippedDir());
        // Room types are pairs of key and localized name: "Office" is "Büro" in German, while
        // "Meeting" stays "Meeting" in English.
        Assert.Contains(new Pair<string, string>("Office", "Büro"), DefaultSchema(pool, "de-DE").GetRoomTypes());
        Assert.Contains(new Pair<string, string>("Meeting", "Meeting"), DefaultSchema(pool, "en-US").GetRoomTypes());
    }

    [Fact]
    public void ChannelIdentifierGivesAddressesAndLocalizedGroupNames()
    {
        ISymConSchema schema = DefaultSchema(LoadPool(ShippedDir()), "de-DE");
        // A channel is the schema prefix followed by space-separated type, group, number and room
        // type.
        string channel = schema.GetSchemaPrefix() + " SwitchControl light 5 Office";
        Assert.Contains(channel, schema.GetSymCons("SwitchControl", "Office").Select(p => p.First));
        string scene = schema.GetSchemaPrefix() + " SwitchControl exec_store_scene 3";

        // As GroupAddressCollector.BuildCsvRows: every configuration's address, split and named by group.
        List<string> rows = new List<string>();
        foreach (MatchingConf conf in schema.GetMatchingConf(channel).Concat(schema.GetMatchingConf(scene)))
        {
            int main, middle, sub;
            // An address such as "01/0/005" parses into main 1, middle 0 and sub 5, and main and
            // middle then select the localized group names.
            Assert.True(schema.ParseAdressInfo(conf.AddressInfo, out main, out middle, out sub));
            rows.Add(conf.AddressInfo + "=" + main + "/" + middle + "/" + sub + " " + schema.GetLocalizedCategorieNameByMainGroup(main)
                + " " + schema.GetLocalizedFunctionNameByMiddleGroup(main, middle) + " " + conf.LocalizedAttributeName);
        }
        Assert.Equal(new[] {
            "01/0/005=1/0/5 Beleuchtung Schalten Ein/Aus",
            "01/1/005=1/1/5 Beleuchtung Rückmeldung Rückmeldung",
            "10/0/003=10/0/3 Szenen Abrufen Szene" }, rows);
    }

    [Fact]
    public void AttributePairsNeedARoomType()
    {
        ISymConSchema schema = DefaultSchema(LoadPool(ShippedDir()), "de-DE");
        string light = schema.GetSchemaPrefix() + " SwitchControl light";
        // Each pair is an address and its connection attribute; "light 5 Office" yields two, one
        // for switching and one for feedback.
        Assert.Equal(new[] { "01/0/005 on_off", "01/1/005 feedback" },
            schema.GetAddressInfoConAttributePairs(light + " 5 Office").Select(p => p.First + " " + p.Second));
        // Without a room type a field binding has no address.
        Assert.Empty(schema.GetAddressInfoConAttributePairs(light));
        Assert.Empty(schema.GetAddressInfoConAttributePairs(light + " 5"));
    }

    [Fact]
    public void MissingSchemaDirectoryIsReported()
    {
        SymConSchemaPool pool = new SymConSchemaPool();
        // Here `true` reports the failure.
        Assert.True(pool.EnumerateSchemaTypes(Path.Combine(ShippedDir(), "missing")));
        Assert.IsType<DirectoryNotFoundException>(pool.ReaderException);
    }

    [Fact]
    public void SelfClosingContainerKeepsItsFollowingSiblings()
    {
        // A unique temporary copy keeps the shipped schema files unchanged.
        string dir = Path.Combine(Path.GetTempPath(), "symcon-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            foreach (string file in Directory.GetFiles(ShippedDir()))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            string document = File.ReadAllText(Path.Combine(dir, BaseFile));
            // An empty group before the group that holds the items (the loader's hidden group element and name attribute).
            string light = "<" + StringLookup.Get(-465725989) + " " + StringLookup.Get(-465726575) + "=\"light\">";
            // And an interval whose first item is empty (the loader's hidden interval, item, child, min and max names).
            Func<int, string> n = StringLookup.Get;
            string name = " " + n(-465726575) + "=";
            string interval = "<" + n(-465726841) + name + "\"levels\" " + n(-465726556) + "=\"1\" " + n(-465726511) + "=\"4\">"
                + "<" + n(-465726815) + name + "\"empty\" /><" + n(-465726815) + name + "\"full\"><" + n(-465726780) + name + "\"Value\" /></"
                + n(-465726815) + "></" + n(-465726841) + ">";
            // Every `light` group is preceded by a self-closing "empty" group and by the interval;
            // `light.Replace` turns the `light` opening tag into that self-closing tag.
            File.WriteAllText(Path.Combine(dir, BaseFile), document.Replace(light, light.Replace("light\">", "empty\" />") + interval + light));

            ISymConSchema schema = DefaultSchema(LoadPool(dir), "de-DE");
            // The empty group yields no configuration, and `light` still yields its two, so a
            // self-closing element does not swallow what follows it.
            Assert.Empty(schema.GetMatchingConf(schema.GetSchemaPrefix() + " SwitchControl empty 1 Office"));
            Assert.Equal(2, schema.GetMatchingConf(schema.GetSchemaPrefix() + " SwitchControl light 1 Office").Count);
            // Within the interval the empty item gives no match names, while "full" gives "value"
            // in lower case although its child is written "Value".
            Assert.Equal(new[] { "empty:", "full:value" },
                schema.GetMatchingConf(schema.GetSchemaPrefix() + " SwitchControl levels 1").Select(c => c.ConnectionAttribute + ":" + string.Join(",", c.MatchNames)));
        }
        finally
        {
            // The recursive delete in `finally` removes the copy even when an assertion fails.
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void NullLanguageGivesTheSchemasOfTheUiLanguage()
    {
        SymConSchemaPool pool = LoadPool(ShippedDir());
        CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
        try
        {
            // A null language resolves through the current UI culture, here "en".
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            ISymConSchema schema = Assert.Single(pool.GetSchemas(null));
            Assert.Same(pool.GetSchemas("en")[0], schema);
            Assert.Same(schema, pool.GetSchema(null, schema.GetSchemaPrefix()));
        }
        finally
        {
            // The culture is restored because the thread runs other tests.
            Thread.CurrentThread.CurrentUICulture = uiCulture;
        }
    }

    [Fact]
    public void GetSchemaIgnoresTheCaseOfTheLanguage()
    {
        SymConSchemaPool pool = LoadPool(ShippedDir());
        // "DE" in upper case still finds the German schema by its prefix.
        Assert.NotNull(pool.GetSchema("DE", DefaultSchema(pool, "de-DE").GetSchemaPrefix()));
    }
}
