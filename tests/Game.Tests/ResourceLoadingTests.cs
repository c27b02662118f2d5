/*
 * Requests resources through the ResourceManager singleton and pumps the host until the callbacks
 * fire. The tests check the loaded text and its state, a cached answer to a second request, and a
 * missing file that reports one error and then loads once it is written.
 */
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ResourceLoadingTests : EngineTest
{
	static ResourceManager Manager
	{
		get { return Singleton<ResourceManager>.instance; }
	}

	[Fact]
	public void TextResourceLoadsFromDataFolderThroughWww()
	{
		WriteRes("text/RlShop", "id\tname\n1\t剑");
		HText loaded = null;
		int errors = 0;
		Manager.ReqResource("RlShop", ResType.Text, res => loaded = (HText)res, res => errors++, 3);

		Assert.True(Host.RunUntil(() => loaded != null, 5));
		Assert.Equal("id\tname\n1\t剑", loaded.m_Text);
		Assert.Equal(LoadState.LOADED, loaded.m_State);
		Assert.Equal(0, errors);

		// asked again, it is answered from the cache at once
		HResource again = null;
		Manager.ReqResource("RlShop", ResType.Text, res => again = res, null, 3);
		// The check comes right after the call, so the cached resource is handed back
		// synchronously.
		Assert.Same(loaded, again);
	}

	[Fact]
	public void MissingFileReachesErrorCallbackOnceAfterRetries()
	{
		HResource failed = null;
		int errors = 0;
		bool loaded = false;
		Manager.ReqResource("RlAbsent", ResType.TEXT_HTTP, res => loaded = true, res => { failed = res; errors++; });

		Assert.True(Host.RunUntil(() => failed != null, 10));
		// The extra second would catch a late second error call.
		Host.RunFor(1);
		Assert.Equal(1, errors);
		Assert.False(loaded);
		Assert.Equal(LoadState.LOADERROR, failed.m_State);

		// once the file is there, a new request loads it
		WriteRes("text/RlAbsent", "now here");
		string text = null;
		Manager.ReqResource("RlAbsent", ResType.TEXT_HTTP, res => text = ((HText)res).m_Text, null);
		Assert.True(Host.RunUntil(() => text != null, 5));
		Assert.Equal("now here", text);
	}
}
