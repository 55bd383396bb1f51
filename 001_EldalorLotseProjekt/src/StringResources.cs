using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;

[GeneratedCode("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "10.0.0.0"), DebuggerNonUserCode]
internal sealed class StringResources
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	internal StringResources()
	{
	}

	internal static ResourceManager GetResourceManager()
	{
		if (object.ReferenceEquals(StringResources.resourceMan, null))
		{
			ResourceManager resourceManager = new ResourceManager(StringTable.ajh(-731833178), Assembly.Load(StringTable.ajh(-731833280)));
			StringResources.resourceMan = resourceManager;
		}
		return StringResources.resourceMan;
	}

	internal static CultureInfo GetCulture()
	{
		return StringResources.resourceCulture;
	}

	internal static void SetCulture(CultureInfo e)
	{
		StringResources.resourceCulture = e;
	}

	internal static string GetText001()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731833234), StringResources.resourceCulture);
	}

	internal static string GetText002()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731833335), StringResources.resourceCulture);
	}

	internal static string GetText003()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731833326), StringResources.resourceCulture);
	}

	internal static string GetText004()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731833312), StringResources.resourceCulture);
	}

	internal static string GetText005()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731833292), StringResources.resourceCulture);
	}

	internal static string GetText006()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839530), StringResources.resourceCulture);
	}

	internal static string GetText007()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839516), StringResources.resourceCulture);
	}

	internal static string GetText008()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839603), StringResources.resourceCulture);
	}

	internal static string GetText009()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839588), StringResources.resourceCulture);
	}

	internal static string GetText010()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839553), StringResources.resourceCulture);
	}

	internal static string GetText011()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839679), StringResources.resourceCulture);
	}

	internal static string GetText012()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839637), StringResources.resourceCulture);
	}

	internal static string GetText013()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839619), StringResources.resourceCulture);
	}

	internal static string GetText014()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839731), StringResources.resourceCulture);
	}

	internal static string GetText015()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839702), StringResources.resourceCulture);
	}

	internal static string GetText016()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839797), StringResources.resourceCulture);
	}

	internal static string GetText017()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839792), StringResources.resourceCulture);
	}

	internal static string GetText018()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839747), StringResources.resourceCulture);
	}

	internal static string GetText019()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839844), StringResources.resourceCulture);
	}

	internal static string GetText020()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839838), StringResources.resourceCulture);
	}

	internal static string GetText021()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839820), StringResources.resourceCulture);
	}

	internal static string GetText022()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839919), StringResources.resourceCulture);
	}

	internal static string GetText023()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839880), StringResources.resourceCulture);
	}

	internal static string GetText024()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839993), StringResources.resourceCulture);
	}

	internal static string GetText025()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839968), StringResources.resourceCulture);
	}

	internal static string GetText026()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840049), StringResources.resourceCulture);
	}

	internal static string GetText027()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840034), StringResources.resourceCulture);
	}

	internal static string GetText028()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840030), StringResources.resourceCulture);
	}

	internal static string GetText029()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840119), StringResources.resourceCulture);
	}

	internal static string GetText030()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840107), StringResources.resourceCulture);
	}

	internal static string GetText031()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840080), StringResources.resourceCulture);
	}

	internal static string GetText032()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840186), StringResources.resourceCulture);
	}

	internal static string GetText033()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840172), StringResources.resourceCulture);
	}

	internal static string GetText034()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840136), StringResources.resourceCulture);
	}

	internal static string GetText035()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840242), StringResources.resourceCulture);
	}

	internal static string GetText036()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840240), StringResources.resourceCulture);
	}

	internal static string GetText037()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840194), StringResources.resourceCulture);
	}

	internal static string GetText038()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840317), StringResources.resourceCulture);
	}

	internal static string GetText039()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840297), StringResources.resourceCulture);
	}

	internal static string GetText040()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840282), StringResources.resourceCulture);
	}

	internal static string GetText041()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840384), StringResources.resourceCulture);
	}

	internal static string GetText042()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840339), StringResources.resourceCulture);
	}

	internal static string GetText043()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840324), StringResources.resourceCulture);
	}

	internal static string GetText044()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840445), StringResources.resourceCulture);
	}

	internal static string GetText045()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840408), StringResources.resourceCulture);
	}

	internal static string GetText046()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840394), StringResources.resourceCulture);
	}

	internal static string GetText047()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840484), StringResources.resourceCulture);
	}

	internal static string GetText048()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731840453), StringResources.resourceCulture);
	}

	internal static string GetText049()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838520), StringResources.resourceCulture);
	}

	internal static string GetText050()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838507), StringResources.resourceCulture);
	}

	internal static string GetText051()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838582), StringResources.resourceCulture);
	}

	internal static string GetText052()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838564), StringResources.resourceCulture);
	}

	internal static string GetText053()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838534), StringResources.resourceCulture);
	}

	internal static string GetText054()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838653), StringResources.resourceCulture);
	}

	internal static string GetText055()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838612), StringResources.resourceCulture);
	}

	internal static string GetText056()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838712), StringResources.resourceCulture);
	}

	internal static string GetText057()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838691), StringResources.resourceCulture);
	}

	internal static string GetText058()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838683), StringResources.resourceCulture);
	}

	internal static string GetText059()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838770), StringResources.resourceCulture);
	}

	internal static string GetText060()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838743), StringResources.resourceCulture);
	}

	internal static string GetText061()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838730), StringResources.resourceCulture);
	}

	internal static string GetText062()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838817), StringResources.resourceCulture);
	}

	internal static string GetText063()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838801), StringResources.resourceCulture);
	}

	internal static string GetText064()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838798), StringResources.resourceCulture);
	}

	internal static string GetText065()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838912), StringResources.resourceCulture);
	}

	internal static string GetText066()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838865), StringResources.resourceCulture);
	}

	internal static string GetText067()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838863), StringResources.resourceCulture);
	}

	internal static string GetText068()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838951), StringResources.resourceCulture);
	}

	internal static string GetText069()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838916), StringResources.resourceCulture);
	}

	internal static string GetText070()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839015), StringResources.resourceCulture);
	}

	internal static string GetText071()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839006), StringResources.resourceCulture);
	}

	internal static string GetText072()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838988), StringResources.resourceCulture);
	}

	internal static string GetText073()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839079), StringResources.resourceCulture);
	}

	internal static string GetText074()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839057), StringResources.resourceCulture);
	}

	internal static string GetText075()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839055), StringResources.resourceCulture);
	}

	internal static string GetText076()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839161), StringResources.resourceCulture);
	}

	internal static string GetText077()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839134), StringResources.resourceCulture);
	}

	internal static string GetText078()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839113), StringResources.resourceCulture);
	}

	internal static string GetText079()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839186), StringResources.resourceCulture);
	}

	internal static string GetText080()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839182), StringResources.resourceCulture);
	}

	internal static string GetText081()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839294), StringResources.resourceCulture);
	}

	internal static string GetText082()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839275), StringResources.resourceCulture);
	}

	internal static string GetText083()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839247), StringResources.resourceCulture);
	}

	internal static string GetText084()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839343), StringResources.resourceCulture);
	}

	internal static string GetText085()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839297), StringResources.resourceCulture);
	}

	internal static string GetText086()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839423), StringResources.resourceCulture);
	}

	internal static string GetText087()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839384), StringResources.resourceCulture);
	}

	internal static string GetText088()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839374), StringResources.resourceCulture);
	}

	internal static string GetText089()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839471), StringResources.resourceCulture);
	}

	internal static string GetText090()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731839438), StringResources.resourceCulture);
	}

	internal static string GetText091()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837479), StringResources.resourceCulture);
	}

	internal static string GetText092()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837465), StringResources.resourceCulture);
	}

	internal static string GetText093()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837555), StringResources.resourceCulture);
	}

	internal static string GetText094()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837528), StringResources.resourceCulture);
	}

	internal static string GetText095()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837505), StringResources.resourceCulture);
	}

	internal static string GetText096()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837631), StringResources.resourceCulture);
	}

	internal static string GetText097()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837610), StringResources.resourceCulture);
	}

	internal static string GetText098()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837578), StringResources.resourceCulture);
	}

	internal static string GetText099()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837672), StringResources.resourceCulture);
	}

	internal static string GetText100()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837657), StringResources.resourceCulture);
	}

	internal static string GetText101()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837759), StringResources.resourceCulture);
	}

	internal static string GetText102()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837738), StringResources.resourceCulture);
	}

	internal static string GetText103()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837724), StringResources.resourceCulture);
	}

	internal static string GetText104()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837816), StringResources.resourceCulture);
	}

	internal static string GetText105()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837801), StringResources.resourceCulture);
	}

	internal static string GetText106()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837775), StringResources.resourceCulture);
	}

	internal static string GetText107()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837864), StringResources.resourceCulture);
	}

	internal static string GetText108()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837853), StringResources.resourceCulture);
	}

	internal static string GetText109()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837939), StringResources.resourceCulture);
	}

	internal static string GetText110()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837910), StringResources.resourceCulture);
	}

	internal static string GetText111()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837900), StringResources.resourceCulture);
	}

	internal static string GetText112()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837996), StringResources.resourceCulture);
	}

	internal static string GetText113()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837966), StringResources.resourceCulture);
	}

	internal static string GetText114()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838080), StringResources.resourceCulture);
	}

	internal static string GetText115()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838037), StringResources.resourceCulture);
	}

	internal static string GetText116()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838027), StringResources.resourceCulture);
	}

	internal static string GetText117()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838139), StringResources.resourceCulture);
	}

	internal static string GetText118()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838101), StringResources.resourceCulture);
	}

	internal static string GetText119()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838093), StringResources.resourceCulture);
	}

	internal static string GetText120()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838203), StringResources.resourceCulture);
	}

	internal static string GetText121()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838162), StringResources.resourceCulture);
	}

	internal static string GetText122()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838146), StringResources.resourceCulture);
	}

	internal static string GetText123()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838270), StringResources.resourceCulture);
	}

	internal static string GetText124()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838231), StringResources.resourceCulture);
	}

	internal static string GetText125()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838220), StringResources.resourceCulture);
	}

	internal static string GetText126()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838320), StringResources.resourceCulture);
	}

	internal static string GetText127()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838280), StringResources.resourceCulture);
	}

	internal static string GetText128()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838386), StringResources.resourceCulture);
	}

	internal static string GetText129()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838377), StringResources.resourceCulture);
	}

	internal static string GetText130()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838362), StringResources.resourceCulture);
	}

	internal static string GetText131()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838348), StringResources.resourceCulture);
	}

	internal static string GetText132()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838447), StringResources.resourceCulture);
	}

	internal static string GetText133()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838431), StringResources.resourceCulture);
	}

	internal static string GetText134()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731838411), StringResources.resourceCulture);
	}

	internal static string GetText135()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836464), StringResources.resourceCulture);
	}

	internal static string GetText136()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836424), StringResources.resourceCulture);
	}

	internal static string GetText137()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836537), StringResources.resourceCulture);
	}

	internal static string GetText138()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836522), StringResources.resourceCulture);
	}

	internal static string GetText139()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836508), StringResources.resourceCulture);
	}

	internal static string GetText140()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836605), StringResources.resourceCulture);
	}

	internal static string GetText141()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836585), StringResources.resourceCulture);
	}

	internal static string GetText142()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836569), StringResources.resourceCulture);
	}

	internal static string GetText143()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836662), StringResources.resourceCulture);
	}

	internal static string GetText144()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836656), StringResources.resourceCulture);
	}

	internal static string GetText145()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836634), StringResources.resourceCulture);
	}

	internal static string GetText146()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836724), StringResources.resourceCulture);
	}

	internal static string GetText147()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836702), StringResources.resourceCulture);
	}

	internal static string GetText148()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836791), StringResources.resourceCulture);
	}

	internal static string GetText149()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836757), StringResources.resourceCulture);
	}

	internal static string GetText150()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836740), StringResources.resourceCulture);
	}

	internal static string GetText151()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836858), StringResources.resourceCulture);
	}

	internal static string GetText152()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836830), StringResources.resourceCulture);
	}

	internal static string GetText153()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836916), StringResources.resourceCulture);
	}

	internal static string GetText154()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836882), StringResources.resourceCulture);
	}

	internal static string GetText155()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836977), StringResources.resourceCulture);
	}

	internal static string GetText156()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836973), StringResources.resourceCulture);
	}

	internal static string GetText157()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731836956), StringResources.resourceCulture);
	}

	internal static string GetText158()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837055), StringResources.resourceCulture);
	}

	internal static string GetText159()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837012), StringResources.resourceCulture);
	}

	internal static string GetText160()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837004), StringResources.resourceCulture);
	}

	internal static string GetText161()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837091), StringResources.resourceCulture);
	}

	internal static string GetText162()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837087), StringResources.resourceCulture);
	}

	internal static string GetText163()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837072), StringResources.resourceCulture);
	}

	internal static string GetText164()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837177), StringResources.resourceCulture);
	}

	internal static string GetText165()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837143), StringResources.resourceCulture);
	}

	internal static string GetText166()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837121), StringResources.resourceCulture);
	}

	internal static string GetText167()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837242), StringResources.resourceCulture);
	}

	internal static string GetText168()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837205), StringResources.resourceCulture);
	}

	internal static string GetText169()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837193), StringResources.resourceCulture);
	}

	internal static string GetText170()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837287), StringResources.resourceCulture);
	}

	internal static string GetText171()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837273), StringResources.resourceCulture);
	}

	internal static string GetText172()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837258), StringResources.resourceCulture);
	}

	internal static string GetText173()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837371), StringResources.resourceCulture);
	}

	internal static string GetText174()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837334), StringResources.resourceCulture);
	}

	internal static string GetText175()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837325), StringResources.resourceCulture);
	}

	internal static string GetText176()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837439), StringResources.resourceCulture);
	}

	internal static string GetText177()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837422), StringResources.resourceCulture);
	}

	internal static string GetText178()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731837386), StringResources.resourceCulture);
	}

	internal static string GetText179()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810854), StringResources.resourceCulture);
	}

	internal static string GetText180()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810837), StringResources.resourceCulture);
	}

	internal static string GetText181()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810824), StringResources.resourceCulture);
	}

	internal static string GetText182()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810944), StringResources.resourceCulture);
	}

	internal static string GetText183()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810902), StringResources.resourceCulture);
	}

	internal static string GetText184()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810895), StringResources.resourceCulture);
	}

	internal static string GetText185()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811007), StringResources.resourceCulture);
	}

	internal static string GetText186()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810988), StringResources.resourceCulture);
	}

	internal static string GetText187()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810947), StringResources.resourceCulture);
	}

	internal static string GetText188()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811045), StringResources.resourceCulture);
	}

	internal static string GetText189()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811028), StringResources.resourceCulture);
	}

	internal static string GetText190()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811021), StringResources.resourceCulture);
	}

	internal static string GetText191()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811123), StringResources.resourceCulture);
	}

	internal static string GetText192()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811119), StringResources.resourceCulture);
	}

	internal static string GetText193()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811080), StringResources.resourceCulture);
	}

	internal static string GetText194()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811193), StringResources.resourceCulture);
	}

	internal static string GetText195()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811154), StringResources.resourceCulture);
	}

	internal static string GetText196()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811144), StringResources.resourceCulture);
	}

	internal static string GetText197()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811263), StringResources.resourceCulture);
	}

	internal static string GetText198()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811223), StringResources.resourceCulture);
	}

	internal static string GetText199()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811207), StringResources.resourceCulture);
	}

	internal static string GetText200()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811321), StringResources.resourceCulture);
	}

	internal static string GetText201()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811308), StringResources.resourceCulture);
	}

	internal static string GetText202()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811273), StringResources.resourceCulture);
	}

	internal static string GetText203()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811365), StringResources.resourceCulture);
	}

	internal static string GetText204()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811329), StringResources.resourceCulture);
	}

	internal static string GetText205()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811452), StringResources.resourceCulture);
	}

	internal static string GetText206()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811411), StringResources.resourceCulture);
	}

	internal static string GetText207()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811511), StringResources.resourceCulture);
	}

	internal static string GetText208()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811496), StringResources.resourceCulture);
	}

	internal static string GetText209()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811461), StringResources.resourceCulture);
	}

	internal static string GetText210()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811574), StringResources.resourceCulture);
	}

	internal static string GetText211()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811565), StringResources.resourceCulture);
	}

	internal static string GetText212()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811524), StringResources.resourceCulture);
	}

	internal static string GetText213()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811641), StringResources.resourceCulture);
	}

	internal static string GetText214()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811607), StringResources.resourceCulture);
	}

	internal static string GetText215()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811587), StringResources.resourceCulture);
	}

	internal static string GetText216()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811710), StringResources.resourceCulture);
	}

	internal static string GetText217()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811689), StringResources.resourceCulture);
	}

	internal static string GetText218()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811656), StringResources.resourceCulture);
	}

	internal static string GetText219()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811763), StringResources.resourceCulture);
	}

	internal static string GetText220()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811756), StringResources.resourceCulture);
	}

	internal static string GetText221()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811727), StringResources.resourceCulture);
	}

	internal static string GetText222()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811822), StringResources.resourceCulture);
	}

	internal static string GetText223()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731811803), StringResources.resourceCulture);
	}

	internal static string GetText224()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809844), StringResources.resourceCulture);
	}

	internal static string GetText225()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809809), StringResources.resourceCulture);
	}

	internal static string GetText226()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809808), StringResources.resourceCulture);
	}

	internal static string GetText227()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809899), StringResources.resourceCulture);
	}

	internal static string GetText228()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809870), StringResources.resourceCulture);
	}

	internal static string GetText229()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809955), StringResources.resourceCulture);
	}

	internal static string GetText230()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809926), StringResources.resourceCulture);
	}

	internal static string GetText231()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810046), StringResources.resourceCulture);
	}

	internal static string GetText232()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810003), StringResources.resourceCulture);
	}

	internal static string GetText233()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809988), StringResources.resourceCulture);
	}

	internal static string GetText234()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810106), StringResources.resourceCulture);
	}

	internal static string GetText235()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810072), StringResources.resourceCulture);
	}

	internal static string GetText236()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810057), StringResources.resourceCulture);
	}

	internal static string GetText237()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810169), StringResources.resourceCulture);
	}

	internal static string GetText238()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810155), StringResources.resourceCulture);
	}

	internal static string GetText239()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810115), StringResources.resourceCulture);
	}

	internal static string GetText240()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810239), StringResources.resourceCulture);
	}

	internal static string GetText241()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810200), StringResources.resourceCulture);
	}

	internal static string GetText242()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810191), StringResources.resourceCulture);
	}

	internal static string GetText243()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810279), StringResources.resourceCulture);
	}

	internal static string GetText244()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810270), StringResources.resourceCulture);
	}

	internal static string GetText245()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810358), StringResources.resourceCulture);
	}

	internal static string GetText246()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810344), StringResources.resourceCulture);
	}

	internal static string GetText247()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810322), StringResources.resourceCulture);
	}

	internal static string GetText248()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810320), StringResources.resourceCulture);
	}

	internal static string GetText249()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810426), StringResources.resourceCulture);
	}

	internal static string GetText250()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810411), StringResources.resourceCulture);
	}

	internal static string GetText251()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810369), StringResources.resourceCulture);
	}

	internal static string GetText252()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810489), StringResources.resourceCulture);
	}

	internal static string GetText253()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810473), StringResources.resourceCulture);
	}

	internal static string GetText254()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810438), StringResources.resourceCulture);
	}

	internal static string GetText255()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810558), StringResources.resourceCulture);
	}

	internal static string GetText256()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810542), StringResources.resourceCulture);
	}

	internal static string GetText257()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810527), StringResources.resourceCulture);
	}

	internal static string GetText258()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810622), StringResources.resourceCulture);
	}

	internal static string GetText259()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810583), StringResources.resourceCulture);
	}

	internal static string GetText260()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810571), StringResources.resourceCulture);
	}

	internal static string GetText261()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810661), StringResources.resourceCulture);
	}

	internal static string GetText262()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810654), StringResources.resourceCulture);
	}

	internal static string GetText263()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810634), StringResources.resourceCulture);
	}

	internal static string GetText264()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810748), StringResources.resourceCulture);
	}

	internal static string GetText265()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810717), StringResources.resourceCulture);
	}

	internal static string GetText266()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810699), StringResources.resourceCulture);
	}

	internal static string GetText267()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810788), StringResources.resourceCulture);
	}

	internal static string GetText268()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810772), StringResources.resourceCulture);
	}

	internal static string GetText269()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731810767), StringResources.resourceCulture);
	}

	internal static string GetText270()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731808831), StringResources.resourceCulture);
	}

	internal static string GetText271()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731808811), StringResources.resourceCulture);
	}

	internal static string GetText272()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731808784), StringResources.resourceCulture);
	}

	internal static string GetText273()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731808872), StringResources.resourceCulture);
	}

	internal static string GetText274()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731808852), StringResources.resourceCulture);
	}

	internal static string GetText275()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731808841), StringResources.resourceCulture);
	}

	internal static string GetText276()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731808933), StringResources.resourceCulture);
	}

	internal static string GetText277()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731808925), StringResources.resourceCulture);
	}

	internal static string GetText278()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731808912), StringResources.resourceCulture);
	}

	internal static string GetText279()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731808997), StringResources.resourceCulture);
	}

	internal static string GetText280()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731808978), StringResources.resourceCulture);
	}

	internal static string GetText281()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731808974), StringResources.resourceCulture);
	}

	internal static string GetText282()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809059), StringResources.resourceCulture);
	}

	internal static string GetText283()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809025), StringResources.resourceCulture);
	}

	internal static string GetText284()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809152), StringResources.resourceCulture);
	}

	internal static string GetText285()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809130), StringResources.resourceCulture);
	}

	internal static string GetText286()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809102), StringResources.resourceCulture);
	}

	internal static string GetText287()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809212), StringResources.resourceCulture);
	}

	internal static string GetText288()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809174), StringResources.resourceCulture);
	}

	internal static string GetText289()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809160), StringResources.resourceCulture);
	}

	internal static string GetText290()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809255), StringResources.resourceCulture);
	}

	internal static string GetText291()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809245), StringResources.resourceCulture);
	}

	internal static string GetText292()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809329), StringResources.resourceCulture);
	}

	internal static string GetText293()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809325), StringResources.resourceCulture);
	}

	internal static string GetText294()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809284), StringResources.resourceCulture);
	}

	internal static string GetText295()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809384), StringResources.resourceCulture);
	}

	internal static string GetText296()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809374), StringResources.resourceCulture);
	}

	internal static string GetText297()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809462), StringResources.resourceCulture);
	}

	internal static string GetText298()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809453), StringResources.resourceCulture);
	}

	internal static string GetText299()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809439), StringResources.resourceCulture);
	}

	internal static string GetText300()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809522), StringResources.resourceCulture);
	}

	internal static string GetText301()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809494), StringResources.resourceCulture);
	}

	internal static string GetText302()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809589), StringResources.resourceCulture);
	}

	internal static string GetText303()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809573), StringResources.resourceCulture);
	}

	internal static string GetText304()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809557), StringResources.resourceCulture);
	}

	internal static string GetText305()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809539), StringResources.resourceCulture);
	}

	internal static string GetText306()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809661), StringResources.resourceCulture);
	}

	internal static string GetText307()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809624), StringResources.resourceCulture);
	}

	internal static string GetText308()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809608), StringResources.resourceCulture);
	}

	internal static string GetText309()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809721), StringResources.resourceCulture);
	}

	internal static string GetText310()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809685), StringResources.resourceCulture);
	}

	internal static string GetText311()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809781), StringResources.resourceCulture);
	}

	internal static string GetText312()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809769), StringResources.resourceCulture);
	}

	internal static string GetText313()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731809732), StringResources.resourceCulture);
	}

	internal static string GetText314()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731807805), StringResources.resourceCulture);
	}

	internal static string GetText315()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731807787), StringResources.resourceCulture);
	}

	internal static string GetText316()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731807746), StringResources.resourceCulture);
	}

	internal static string GetText317()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731807869), StringResources.resourceCulture);
	}

	internal static string GetText318()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731807837), StringResources.resourceCulture);
	}

	internal static string GetText319()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731807824), StringResources.resourceCulture);
	}

	internal static string GetText320()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731807912), StringResources.resourceCulture);
	}

	internal static string GetText321()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731807878), StringResources.resourceCulture);
	}

	internal static string GetText322()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731807993), StringResources.resourceCulture);
	}

	internal static string GetText323()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731807968), StringResources.resourceCulture);
	}

	internal static string GetText324()
	{
		return StringResources.GetResourceManager().GetString(StringTable.ajh(-731808055), StringResources.resourceCulture);
	}

	// The named accessors below read the plain-named entries of StringResources.resx, which is
	// embedded in this assembly beside this class.
	private static ResourceManager namedResourceMan;

	internal static ResourceManager GetNamedResourceManager()
	{
		if (object.ReferenceEquals(StringResources.namedResourceMan, null))
		{
			ResourceManager resourceManager = new ResourceManager("StringResources", typeof(StringResources).Assembly);
			StringResources.namedResourceMan = resourceManager;
		}
		return StringResources.namedResourceMan;
	}

	internal static string EldalorSymConVersion()
	{
		return StringResources.GetNamedResourceManager().GetString("EldalorSymConVersion", StringResources.resourceCulture);
	}

	internal static string text_UserName()
	{
		return StringResources.GetNamedResourceManager().GetString("text_UserName", StringResources.resourceCulture);
	}

	internal static string LabelText_Users()
	{
		return StringResources.GetNamedResourceManager().GetString("LabelText_Users", StringResources.resourceCulture);
	}

	internal static string LabelText_Product()
	{
		return StringResources.GetNamedResourceManager().GetString("LabelText_Product", StringResources.resourceCulture);
	}

	internal static string LicenseFilename()
	{
		return StringResources.GetNamedResourceManager().GetString("LicenseFilename", StringResources.resourceCulture);
	}

	internal static string HelpFilename()
	{
		return StringResources.GetNamedResourceManager().GetString("HelpFilename", StringResources.resourceCulture);
	}

	internal static string LabelText_Report()
	{
		return StringResources.GetNamedResourceManager().GetString("LabelText_Report", StringResources.resourceCulture);
	}

	internal static string LabelText_Info()
	{
		return StringResources.GetNamedResourceManager().GetString("LabelText_Info", StringResources.resourceCulture);
	}

	internal static string LabelText_Help()
	{
		return StringResources.GetNamedResourceManager().GetString("LabelText_Help", StringResources.resourceCulture);
	}

	internal static string LabelText_Registration()
	{
		return StringResources.GetNamedResourceManager().GetString("LabelText_Registration", StringResources.resourceCulture);
	}

	internal static string LabelText_Sprachauswahl()
	{
		return StringResources.GetNamedResourceManager().GetString("LabelText_Sprachauswahl", StringResources.resourceCulture);
	}

	internal static string LabelText_Administration()
	{
		return StringResources.GetNamedResourceManager().GetString("LabelText_Administration", StringResources.resourceCulture);
	}

	internal static string LabelText_Settings()
	{
		return StringResources.GetNamedResourceManager().GetString("LabelText_Settings", StringResources.resourceCulture);
	}

	internal static string LabelText_CreateOnlinHandbuch()
	{
		return StringResources.GetNamedResourceManager().GetString("LabelText_CreateOnlinHandbuch", StringResources.resourceCulture);
	}

	internal static string LabelText_ProjektverwaltungAktiviert()
	{
		return StringResources.GetNamedResourceManager().GetString("LabelText_ProjektverwaltungAktiviert", StringResources.resourceCulture);
	}

	internal static string LabelText_ProjektverwaltungDeaktiviert()
	{
		return StringResources.GetNamedResourceManager().GetString("LabelText_ProjektverwaltungDeaktiviert", StringResources.resourceCulture);
	}

	internal static string LicenseTextFilename()
	{
		return StringResources.GetNamedResourceManager().GetString("LicenseTextFilename", StringResources.resourceCulture);
	}

	internal static string GetProjectOptionsText()
	{
		return StringResources.GetNamedResourceManager().GetString("GetProjectOptionsText", StringResources.resourceCulture);
	}

	internal static string GetProjectText()
	{
		return StringResources.GetNamedResourceManager().GetString("GetProjectText", StringResources.resourceCulture);
	}

	internal static string GetImportText()
	{
		return StringResources.GetNamedResourceManager().GetString("GetImportText", StringResources.resourceCulture);
	}

	internal static string GetProjectGeneratorText()
	{
		return StringResources.GetNamedResourceManager().GetString("GetProjectGeneratorText", StringResources.resourceCulture);
	}

	internal static string GetOpenProjectXmlErrorText()
	{
		return StringResources.GetNamedResourceManager().GetString("GetOpenProjectXmlErrorText", StringResources.resourceCulture);
	}

	internal static string GetEnergiesparhausText()
	{
		return StringResources.GetNamedResourceManager().GetString("GetEnergiesparhausText", StringResources.resourceCulture);
	}

	internal static string GetProjectOptionsTextNotAllFieldsAreFilled()
	{
		return StringResources.GetNamedResourceManager().GetString("GetProjectOptionsTextNotAllFieldsAreFilled", StringResources.resourceCulture);
	}

	internal static string GetOutputText()
	{
		return StringResources.GetNamedResourceManager().GetString("GetOutputText", StringResources.resourceCulture);
	}

	internal static string GetApartmentName()
	{
		return StringResources.GetNamedResourceManager().GetString("GetApartmentName", StringResources.resourceCulture);
	}

	internal static string NoTemplateProject()
	{
		return StringResources.GetNamedResourceManager().GetString("NoTemplateProject", StringResources.resourceCulture);
	}

	internal static string TemplateProject()
	{
		return StringResources.GetNamedResourceManager().GetString("TemplateProject", StringResources.resourceCulture);
	}

	internal static string SheetSettings()
	{
		return StringResources.GetNamedResourceManager().GetString("SheetSettings", StringResources.resourceCulture);
	}

	internal static string ProjectFavourites()
	{
		return StringResources.GetNamedResourceManager().GetString("ProjectFavourites", StringResources.resourceCulture);
	}

	internal static string ProjectSettingsTreeNodeSettingsGeneral()
	{
		return StringResources.GetNamedResourceManager().GetString("ProjectSettingsTreeNodeSettingsGeneral", StringResources.resourceCulture);
	}

	internal static string ProjectSettingsTreeNodeSettingsFooter()
	{
		return StringResources.GetNamedResourceManager().GetString("ProjectSettingsTreeNodeSettingsFooter", StringResources.resourceCulture);
	}

	internal static string ProjectSettingsTreeNodeSettingsFavourite()
	{
		return StringResources.GetNamedResourceManager().GetString("ProjectSettingsTreeNodeSettingsFavourite", StringResources.resourceCulture);
	}

	internal static string ProjectSettingsTreeNodeSettingsColorTheme()
	{
		return StringResources.GetNamedResourceManager().GetString("ProjectSettingsTreeNodeSettingsColorTheme", StringResources.resourceCulture);
	}

	internal static string PasteButtonPaste()
	{
		return StringResources.GetNamedResourceManager().GetString("PasteButtonPaste", StringResources.resourceCulture);
	}

	internal static string NoInfoAvailableText()
	{
		return StringResources.GetNamedResourceManager().GetString("NoInfoAvailableText", StringResources.resourceCulture);
	}

	internal static string InfoAvailableText()
	{
		return StringResources.GetNamedResourceManager().GetString("InfoAvailableText", StringResources.resourceCulture);
	}

	internal static string ProjectMetaDataTreeViewDefaultName()
	{
		return StringResources.GetNamedResourceManager().GetString("ProjectMetaDataTreeViewDefaultName", StringResources.resourceCulture);
	}

	internal static string DeleteUserConfirmation()
	{
		return StringResources.GetNamedResourceManager().GetString("DeleteUserConfirmation", StringResources.resourceCulture);
	}

	internal static string UserExists()
	{
		return StringResources.GetNamedResourceManager().GetString("UserExists", StringResources.resourceCulture);
	}

	internal static string UserAlreadyExists()
	{
		return StringResources.GetNamedResourceManager().GetString("UserAlreadyExists", StringResources.resourceCulture);
	}

	internal static string UserNameRequired()
	{
		return StringResources.GetNamedResourceManager().GetString("UserNameRequired", StringResources.resourceCulture);
	}

	internal static string PasswordMatch()
	{
		return StringResources.GetNamedResourceManager().GetString("PasswordMatch", StringResources.resourceCulture);
	}

	internal static string FailureText()
	{
		return StringResources.GetNamedResourceManager().GetString("FailureText", StringResources.resourceCulture);
	}

	internal static string LoginFromGuest()
	{
		return StringResources.GetNamedResourceManager().GetString("LoginFromGuest", StringResources.resourceCulture);
	}

	internal static string LoginInfo()
	{
		return StringResources.GetNamedResourceManager().GetString("LoginInfo", StringResources.resourceCulture);
	}

	internal static string DefaultHeaderText()
	{
		return StringResources.GetNamedResourceManager().GetString("DefaultHeaderText", StringResources.resourceCulture);
	}

	internal static string Info_ValNotchg
	{
		get
		{
			return StringResources.GetNamedResourceManager().GetString("Info_ValNotchg", StringResources.resourceCulture);
		}
	}

	internal static string info_zeitschaltuhrdetailsbearbeiten
	{
		get
		{
			return StringResources.GetNamedResourceManager().GetString("info_zeitschaltuhrdetailsbearbeiten", StringResources.resourceCulture);
		}
	}

	internal static string Infotext_storeSceneConNam
	{
		get
		{
			return StringResources.GetNamedResourceManager().GetString("Infotext_storeSceneConNam", StringResources.resourceCulture);
		}
	}

	internal static string Info_speicherzenendetailsbearbeiten
	{
		get
		{
			return StringResources.GetNamedResourceManager().GetString("Info_speicherzenendetailsbearbeiten", StringResources.resourceCulture);
		}
	}

	internal static string TextDefault__sceneDefaultname
	{
		get
		{
			return StringResources.GetNamedResourceManager().GetString("TextDefault__sceneDefaultname", StringResources.resourceCulture);
		}
	}

	internal static string TextDefault__timeswitchDefaultname
	{
		get
		{
			return StringResources.GetNamedResourceManager().GetString("TextDefault__timeswitchDefaultname", StringResources.resourceCulture);
		}
	}

	internal static string CSS_STYLE_CLASS_RBTN_LIST
	{
		get
		{
			return StringResources.GetNamedResourceManager().GetString("CSS_STYLE_CLASS_RBTN_LIST", StringResources.resourceCulture);
		}
	}

	internal static string VERSION
	{
		get
		{
			return StringResources.GetNamedResourceManager().GetString("VERSION", StringResources.resourceCulture);
		}
	}

	internal static string getNotAllowedCharsDesc()
	{
		return StringResources.GetNamedResourceManager().GetString("getNotAllowedCharsDesc", StringResources.resourceCulture);
	}

	internal static string getProjectNameExistsError()
	{
		return StringResources.GetNamedResourceManager().GetString("getProjectNameExistsError", StringResources.resourceCulture);
	}

	internal static string getProjectNameEmptyError()
	{
		return StringResources.GetNamedResourceManager().GetString("getProjectNameEmptyError", StringResources.resourceCulture);
	}

	internal static string securedExportOption()
	{
		return StringResources.GetNamedResourceManager().GetString("securedExportOption", StringResources.resourceCulture);
	}

	internal static string getDeactivatedLJAMessage()
	{
		return StringResources.GetNamedResourceManager().GetString("getDeactivatedLJAMessage", StringResources.resourceCulture);
	}

	internal static string getReadModiProjectMessage()
	{
		return StringResources.GetNamedResourceManager().GetString("getReadModiProjectMessage", StringResources.resourceCulture);
	}

	internal static string getMandatoryFieldMessage()
	{
		return StringResources.GetNamedResourceManager().GetString("getMandatoryFieldMessage", StringResources.resourceCulture);
	}

	internal static string getProjectDuplicateMessage()
	{
		return StringResources.GetNamedResourceManager().GetString("getProjectDuplicateMessage", StringResources.resourceCulture);
	}

	internal static string getExportProjectMessage()
	{
		return StringResources.GetNamedResourceManager().GetString("getExportProjectMessage", StringResources.resourceCulture);
	}

	internal static string getInvalidExtensionMessage()
	{
		return StringResources.GetNamedResourceManager().GetString("getInvalidExtensionMessage", StringResources.resourceCulture);
	}

	internal static string getImportError()
	{
		return StringResources.GetNamedResourceManager().GetString("getImportError", StringResources.resourceCulture);
	}

	internal static string getProjectFile()
	{
		return StringResources.GetNamedResourceManager().GetString("getProjectFile", StringResources.resourceCulture);
	}

	internal static string QuickLinkTypeActionMenu()
	{
		return StringResources.GetNamedResourceManager().GetString("QuickLinkTypeActionMenu", StringResources.resourceCulture);
	}

	internal static string QuickLinkTypeWholeNavigationMenu()
	{
		return StringResources.GetNamedResourceManager().GetString("QuickLinkTypeWholeNavigationMenu", StringResources.resourceCulture);
	}

	internal static string QuickLinkTypeFunction()
	{
		return StringResources.GetNamedResourceManager().GetString("QuickLinkTypeFunction", StringResources.resourceCulture);
	}

	internal static string QuickLinkTypeSheet()
	{
		return StringResources.GetNamedResourceManager().GetString("QuickLinkTypeSheet", StringResources.resourceCulture);
	}

	internal static string QuickLinkTypeSitemap()
	{
		return StringResources.GetNamedResourceManager().GetString("QuickLinkTypeSitemap", StringResources.resourceCulture);
	}

	internal static string QuickLinkTypePersonalData()
	{
		return StringResources.GetNamedResourceManager().GetString("QuickLinkTypePersonalData", StringResources.resourceCulture);
	}

	internal static string QuickLinkTypeHomepage()
	{
		return StringResources.GetNamedResourceManager().GetString("QuickLinkTypeHomepage", StringResources.resourceCulture);
	}

	internal static string QuickLinkAreaTop()
	{
		return StringResources.GetNamedResourceManager().GetString("QuickLinkAreaTop", StringResources.resourceCulture);
	}

	internal static string QuickLinkAreaBottom()
	{
		return StringResources.GetNamedResourceManager().GetString("QuickLinkAreaBottom", StringResources.resourceCulture);
	}

	internal static string QuickLinkAreaRight()
	{
		return StringResources.GetNamedResourceManager().GetString("QuickLinkAreaRight", StringResources.resourceCulture);
	}

	internal static string SheetSettingsHeader()
	{
		return StringResources.GetNamedResourceManager().GetString("SheetSettingsHeader", StringResources.resourceCulture);
	}

	internal static string SheetSettingsFunctions()
	{
		return StringResources.GetNamedResourceManager().GetString("SheetSettingsFunctions", StringResources.resourceCulture);
	}

	internal static string ErrorSheetNameEmpty()
	{
		return StringResources.GetNamedResourceManager().GetString("ErrorSheetNameEmpty", StringResources.resourceCulture);
	}

	internal static string NoFunctionSelected()
	{
		return StringResources.GetNamedResourceManager().GetString("NoFunctionSelected", StringResources.resourceCulture);
	}

	internal static string GetSheet()
	{
		return StringResources.GetNamedResourceManager().GetString("GetSheet", StringResources.resourceCulture);
	}

	internal static string GetUnknown()
	{
		return StringResources.GetNamedResourceManager().GetString("GetUnknown", StringResources.resourceCulture);
	}

	internal static string GetProjectOverview()
	{
		return StringResources.GetNamedResourceManager().GetString("GetProjectOverview", StringResources.resourceCulture);
	}

	internal static string ListItme_Name_channel_of_many()
	{
		return StringResources.GetNamedResourceManager().GetString("ListItme_Name_channel_of_many", StringResources.resourceCulture);
	}

	internal static string GetLanguageSpecificString_FendevexKnx()
	{
		return StringResources.GetNamedResourceManager().GetString("GetLanguageSpecificString_FendevexKnx", StringResources.resourceCulture);
	}

	internal static string GetLanguageSpecificString_FendevexEib()
	{
		return StringResources.GetNamedResourceManager().GetString("GetLanguageSpecificString_FendevexEib", StringResources.resourceCulture);
	}

	internal static string GetLanguageSpecificString_DpComfort()
	{
		return StringResources.GetNamedResourceManager().GetString("GetLanguageSpecificString_DpComfort", StringResources.resourceCulture);
	}

	internal static string GetLanguageSpecificString_DpStandby()
	{
		return StringResources.GetNamedResourceManager().GetString("GetLanguageSpecificString_DpStandby", StringResources.resourceCulture);
	}

	internal static string GetLanguageSpecificString_DpNight()
	{
		return StringResources.GetNamedResourceManager().GetString("GetLanguageSpecificString_DpNight", StringResources.resourceCulture);
	}

	internal static string GetLanguageSpecificString_DpFrost()
	{
		return StringResources.GetNamedResourceManager().GetString("GetLanguageSpecificString_DpFrost", StringResources.resourceCulture);
	}

	internal static string GetStoreSceneColorLabel()
	{
		return StringResources.GetNamedResourceManager().GetString("GetStoreSceneColorLabel", StringResources.resourceCulture);
	}

	internal static string GetPleaseDefineSceneBlockFirst()
	{
		return StringResources.GetNamedResourceManager().GetString("GetPleaseDefineSceneBlockFirst", StringResources.resourceCulture);
	}

	internal static string getProjectPropertiesMessage()
	{
		return StringResources.GetNamedResourceManager().GetString("getProjectPropertiesMessage", StringResources.resourceCulture);
	}

	internal static string NotEveryTextBoxFilled()
	{
		return StringResources.GetNamedResourceManager().GetString("NotEveryTextBoxFilled", StringResources.resourceCulture);
	}

	internal static string ClickOnSaveButton()
	{
		return StringResources.GetNamedResourceManager().GetString("ClickOnSaveButton", StringResources.resourceCulture);
	}

	internal static string DetailsSceneUseSelectableChannelsLabel()
	{
		return StringResources.GetNamedResourceManager().GetString("DetailsSceneUseSelectableChannelsLabel", StringResources.resourceCulture);
	}

	internal static string DetailsTimeProgrammUseSelectableChannelsLabel()
	{
		return StringResources.GetNamedResourceManager().GetString("DetailsTimeProgrammUseSelectableChannelsLabel", StringResources.resourceCulture);
	}

	internal static string DirectoryAlreadyExists()
	{
		return StringResources.GetNamedResourceManager().GetString("DirectoryAlreadyExists", StringResources.resourceCulture);
	}

	internal static string uj()
	{
		return StringResources.GetNamedResourceManager().GetString("uj", StringResources.resourceCulture);
	}

	internal static string yy()
	{
		return StringResources.GetNamedResourceManager().GetString("yy", StringResources.resourceCulture);
	}

	internal static string afg()
	{
		return StringResources.GetNamedResourceManager().GetString("afg", StringResources.resourceCulture);
	}

	internal static string uo()
	{
		return StringResources.GetNamedResourceManager().GetString("uo", StringResources.resourceCulture);
	}

	internal static string yk()
	{
		return StringResources.GetNamedResourceManager().GetString("yk", StringResources.resourceCulture);
	}

	internal static string agc()
	{
		return StringResources.GetNamedResourceManager().GetString("agc", StringResources.resourceCulture);
	}

	internal static string abu()
	{
		return StringResources.GetNamedResourceManager().GetString("abu", StringResources.resourceCulture);
	}

	internal static string aee()
	{
		return StringResources.GetNamedResourceManager().GetString("aee", StringResources.resourceCulture);
	}

	internal static string yw()
	{
		return StringResources.GetNamedResourceManager().GetString("yw", StringResources.resourceCulture);
	}

	internal static string ya()
	{
		return StringResources.GetNamedResourceManager().GetString("ya", StringResources.resourceCulture);
	}

	internal static string wi()
	{
		return StringResources.GetNamedResourceManager().GetString("wi", StringResources.resourceCulture);
	}

	internal static string wj()
	{
		return StringResources.GetNamedResourceManager().GetString("wj", StringResources.resourceCulture);
	}

	internal static string aep()
	{
		return StringResources.GetNamedResourceManager().GetString("aep", StringResources.resourceCulture);
	}

	internal static string aga()
	{
		return StringResources.GetNamedResourceManager().GetString("aga", StringResources.resourceCulture);
	}
}
