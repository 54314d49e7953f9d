using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoadingTests
{
	static GUITexture Texture(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g.AddComponent<GUITexture>();
	}

	[Fact]
	public void ShowsATipThenLoadsTheChosenLevelAfterAboutFiveSeconds()
	{
		Engine.Reset();
		Texture[] tips = { new Texture("tip1"), new Texture("tip2") };
		Engine.AddScene("Loading", () =>
		{
			GameObject root = new GameObject("Loading");
			Loading loading = root.AddComponent<Loading>();
			loading.point1 = Texture(root, "point1");
			loading.point2 = Texture(root, "point2");
			loading.point3 = Texture(root, "point3");
			loading.tip = Texture(root, "tip");
			loading.tips = tips;
		});
		Engine.AddScene("Level3", () => new GameObject("Field"));
		GlobalVars.level = 3;
		Engine.LoadLevel("Loading");
		Engine.Frame();
		Assert.Contains(GameObject.Find("tip").guiTexture.texture, tips);
		while (Application.loadedLevelName == "Loading" && Time.time < 10) Engine.Frame();
		Assert.Equal("Level3", Application.loadedLevelName);
		Assert.InRange(Time.time, 5f, 5.7f);
	}
}
