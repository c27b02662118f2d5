/*
 * Builds a GameObject from an xml config and text bundles through HPrefabPacker, and binds script
 * fields with ScriptTools. PpTestPanel is the component being configured. Config names it twice:
 * once for the root, with values for each field, and once for the PpBody child, which starts
 * inactive. Files written with WriteRes are read back asynchronously, so each test pumps the host
 * until its callback has run.
 */
using UnityEngine;
using Xunit;

// A panel script as the prefab configs name them: values come from the xml, references from child names.
public class PpTestPanel : MonoBehaviour
{
	public float speed;
	public string title;
	public int count;
	public Transform Close;
	/// <summary>
	/// The config gives this field 9, and the build is expected to leave it at 0.
	/// </summary>
	[HideInInspector]
	public int hidden;
}

[Collection("engine")]
public class PrefabPackerTests : EngineTest
{
	/// <summary>
	/// Close="" leaves the reference to be bound to the child of the same name.
	/// </summary>
	const string Config =
		"<AssetBundleConfig Name=\"PpShop\">" +
		"<MainAssetBundle Name=\"PpShop.assetbundle\"/>" +
		"<DepAssetBundleList><DepAssetBundle Name=\"PpCommon.assetbundle\"/></DepAssetBundleList>" +
		"<CustomizedComponentList>" +
		"<CustomizedComponent ComponentName=\"PpTestPanel\" GameObjectName=\"PpShop\"><CustomizedComponentInfo speed=\"2.5\" title=\"Shop\" count=\"7\" Close=\"\" hidden=\"9\"/></CustomizedComponent>" +
		"<CustomizedComponent ComponentName=\"PpTestPanel\" GameObjectName=\"PpBody\" IsActive=\"false\"><CustomizedComponentInfo title=\"inner\"/></CustomizedComponent>" +
		"</CustomizedComponentList>" +
		"</AssetBundleConfig>";

	[Fact]
	public void BuildsObjectFromXmlConfigAndBundle()
	{
		WriteRes("xml/PpShop.xml", Config);
		// Each line names an object, and the indentation is read as the hierarchy, as the Find
		// calls below expect.
		WriteRes("assetbundle/PpShop.assetbundle", "PpShop\n  Close\n  PpBody\n    Label\n");
		WriteRes("assetbundle/PpCommon.assetbundle", "PpCommon\n");
		GameObject built = null;
		// The callback receives the finished root object.
		HPrefabPacker.PackPrefab("PpShop", go => built = go);

		Assert.True(Host.RunUntil(() => built != null, 10));
		Assert.Equal("PpShop", built.name);
		Assert.NotNull(built.GetComponent<HAutoDestroy>());
		PpTestPanel panel = built.GetComponent<PpTestPanel>();
		Assert.Equal(2.5f, panel.speed);
		Assert.Equal("Shop", panel.title);
		Assert.Equal(7, panel.count);
		Assert.Equal(0, panel.hidden);
		Assert.Same(built.transform.Find("Close"), panel.Close);

		Transform body = built.transform.Find("PpBody");
		Assert.Equal("inner", body.GetComponent<PpTestPanel>().title);
		Assert.False(body.gameObject.activeSelf);
	}

	[Fact]
	public void MissingConfigReachesErrorCallback()
	{
		HResource failed = null;
		// The second callback receives the resource that failed, which is the xml config.
		HPrefabPacker.PackPrefab("PpNowhere", go => Assert.Fail("built without a config"), res => failed = res);

		Assert.True(Host.RunUntil(() => failed != null, 10));
		Assert.Equal("PpNowhere.xml", failed.m_ResourceName);
	}

	[Fact]
	public void ScriptToolsBindsFieldsByChildName()
	{
		GameObject window = new GameObject("PpWindow");
		GameObject close = new GameObject("Close");
		close.transform.parent = window.transform;

		// Adds the named component to the window and fills each reference field from the child
		// with the same name.
		PpTestPanel panel = (PpTestPanel)ScriptTools.AutoBindScriptAndField(window, "PpTestPanel");

		Assert.Same(close.transform, panel.Close);
		Assert.Same(panel, window.GetComponent<PpTestPanel>());
	}
}
