using System;
using UnityEngine;

/// <summary>
/// The engine's part for the game's first scene: builds the main menu in code, as the scene holds
/// it, and clicks its buttons.
/// </summary>
public static class MainMenuScene {
	public static readonly string[] buttons = { "Play", "more", "RateUs", "quit", "freecoins", "QuitYES", "QuitNO", "RateYES", "RateNO" };
	public static GameObject QuitUI, RateUI, carSelectionUI;

	public static MainMenu Build() {
		var menuObject = new GameObject("MainMenu");
		menuObject.SetActive(false);
		MainMenu menu = menuObject.AddComponent<MainMenu>();
		menu.uiCamera = new GameObject("UICamera").AddComponent<Camera>();
		menu.QuitUI = QuitUI = new GameObject("QuitUI");
		menu.RateUI = RateUI = new GameObject("RateUI");
		menu.carSelectionUI = carSelectionUI = new GameObject("carSelectionUI");
		menu.buttonTexture = new[] { new Sprite { name = "button" }, new Sprite { name = "buttonPressed" } };
		menu.menuButtonRenders = new Renderer[3];
		for (int i = 0; i < buttons.Length; i++) {
			GameObject button = Button(buttons[i], At(buttons[i]), i < 5 ? menuObject : i < 7 ? QuitUI : RateUI);
			if (i < 3) menu.menuButtonRenders[i == 0 ? 0 : 3 - i] = button.AddComponent<SpriteRenderer>();
		}
		menu.HeroAnimator = new GameObject("Hero").AddComponent<Animator>();
		menu.TotalCoinObj = new GameObject("TotalCoins");
		menu.TotalCoinObj.AddComponent<TextMesh>();
		menu.TotalCoinObj.AddComponent<TotalCoins>();
		new GameObject("SoundController").AddComponent<SoundController>().clickSound = new AudioClip { name = "click" };
		QuitUI.SetActive(false);
		RateUI.SetActive(false);
		carSelectionUI.SetActive(false);
		menuObject.SetActive(true);
		return menu;
	}

	/// <summary>
	/// The screen x of the named button.
	/// </summary>
	public static float At(string button) { return 2 * Array.IndexOf(buttons, button); }

	/// <summary>
	/// A button under parent that the UI camera at the origin sees at screen point (x, 0).
	/// </summary>
	public static GameObject Button(string name, float x, GameObject parent) {
		var button = new GameObject(name);
		button.AddComponent<BoxCollider>();
		button.transform.position = new Vector3(x, 0, 10);
		button.transform.parent = parent.transform;
		return button;
	}

	/// <summary>
	/// Presses the mouse at screen point (x, 0) for one frame.
	/// </summary>
	public static void Down(float x) {
		Input.mousePosition = new Vector3(x, 0, 0);
		Input.Press(KeyCode.Mouse0);
		Engine.Frame();
	}

	public static void Up() {
		Input.Release(KeyCode.Mouse0);
		Engine.Frame();
	}

	/// <summary>
	/// Presses the mouse over the named button in one frame and releases it in the next.
	/// </summary>
	public static void Click(string button) {
		Down(At(button));
		Up();
	}
}

public static class Program {
	public static void Main(string[] args) {
		Engine.onLoadLevel = level => { if (level == "MainMenu") MainMenuScene.Build(); };
		Application.LoadLevel("MainMenu");
		Engine.Frame();
		foreach (string button in args) {
			Console.WriteLine("> " + button);
			MainMenuScene.Click(button);
			bool inMenu = Application.loadedLevelName == "MainMenu";
			Console.WriteLine("quit dialog: " + (inMenu && MainMenuScene.QuitUI.activeSelf ? "open" : "closed")
				+ ", rate dialog: " + (inMenu && MainMenuScene.RateUI.activeSelf ? "open" : "closed")
				+ ", car selection: " + (inMenu && MainMenuScene.carSelectionUI.activeSelf ? "shown" : "hidden")
				+ ", menu: " + (GameObject.Find("MainMenu") ? "shown" : "hidden")
				+ ", level: " + Application.loadedLevelName
				+ ", last address: " + (Application.lastURL ?? "none")
				+ (Application.quitCalled ? ", quit" : ""));
		}
	}
}
