// The first scene, as the Unity scene file would hold it: the persistent GameDataManager and Screen_QH, and Logo with
// its status texts, black overlay, logo picture and three buttons. The engine's part, not the game's.
using UnityEngine;

public static class LogoScene
{
	public const string VERSION = "1.0";

	public static Logo Build()
	{
		var data = new GameObject("GameDataManager") { tag = "GameDataManager" };
		var manager = data.AddComponent<GameDataManager>();
		new GameObject("Screen_QH") { tag = "Screen_QH" }.AddComponent<Screen_QH>();

		var logoObject = new GameObject("Logo");
		logoObject.SetActive(false);
		var logo = logoObject.AddComponent<Logo>();
		logo.Logo_GameData = manager;
		logo.VERSION = VERSION;
		logo.Logo_HeiPing = Overlay("HeiPing", 0.5f, 0.5f, 1f, 1f).transform;
		logo.Logo_Logo0 = Overlay("Logo0", 0.5f, 0.6f, 0.5f, 0.4f).transform;
		logo.Logo_Logo = new[] { new Texture2D(512, 256) };
		logo.guitext0 = Text("guitext0");
		logo.guitext4 = Text("guitext4");
		logo.guitext5 = Text("guitext5");
		logo.guitext6 = Text("guitext6");
		logo.guitext7 = Text("guitext7");
		logo.Logo_Button1 = Button("Button1", 0.3f);
		logo.Logo_Button2 = Button("Button2", 0.5f);
		logo.Logo_Button3 = Button("Button3", 0.7f);
		logoObject.SetActive(true);
		return logo;
	}

	static GUITexture Overlay(string name, float x, float y, float w, float h)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(w, h, 1);
		return go.AddComponent<GUITexture>();
	}

	static GUIText Text(string name) { return new GameObject(name).AddComponent<GUIText>(); }

	static MY_Button Button(string name, float x)
	{
		var go = Overlay(name, x, 0.15f, 0.15f, 0.1f).gameObject;
		return go.AddComponent<MY_Button>();
	}
}
