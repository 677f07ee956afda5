/*
 * Shared base for scene tests. Its constructor resets the fake engine and the static ad and game
 * state before each test. Helpers build inactive objects, configure components before they wake,
 * stub serialized fields, and drive frames and input. Because that state is static, test
 * parallelization is turned off for the assembly.
 */
using System;
using System.Reflection;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so this reset runs before every test.
/// </summary>
public class Scene {
	public Scene() {
		Engine.Reset();
		AdBuddizBinding.ready = HZInterstitialAd.ready = UnityEngine.Advertisements.Advertisement.ready = false;
		Chartboost.cached.Clear();
		AdColony.videos.Clear();
		carSelection.carIndex = gameController.totalCanCount = gameController.killCanCount = 0;
	}

	/// <summary>
	/// The object starts inactive so components added to it do not wake until they are activated.
	/// </summary>
	public static GameObject Hidden(string name) {
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Activation comes after setup, so Awake and OnEnable already see the configured values.
	/// </summary>
	public static T Add<T>(string name, Action<T> setup = null) where T : Component {
		var go = Hidden(name);
		T c = go.AddComponent<T>();
		setup?.Invoke(c);
		go.SetActive(true);
		return c;
	}

	/// <summary>
	/// Only public fields of the listed types are stubbed; any other field is left unchanged.
	/// </summary>
	public static void Fill(object script) {
		foreach (FieldInfo f in script.GetType().GetFields()) {
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, Hidden(f.Name).AddComponent<Text>().gameObject);
			if (f.FieldType == typeof(Camera) || f.FieldType == typeof(TextMesh)) f.SetValue(script, new GameObject(f.Name).AddComponent(f.FieldType));
			if (f.FieldType == typeof(Sprite[])) f.SetValue(script, new[] { new Sprite(), new Sprite() });
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
			if (f.FieldType == typeof(AudioClip[])) f.SetValue(script, new[] { new AudioClip(), new AudioClip(), new AudioClip() });
		}
	}

	/// <summary>
	/// One frame lets the spawned copy start before its component is returned.
	/// </summary>
	public static T Spawn<T>(GameObject prefab) {
		var copy = (GameObject)GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		copy.SetActive(true);
		Engine.Frame();
		return copy.GetComponent<T>();
	}

	public static string Text(GameObject go) { return go.GetComponent<Text>().text; }

	public static void Click(float x) {
		MainMenuScene.Down(x);
		MainMenuScene.Up();
	}

	/// <summary>
	/// A frame after both the press and the release lets scripts see each edge separately.
	/// </summary>
	public static void Press(KeyCode key) {
		Input.Press(key);
		Engine.Frame();
		Input.Release(key);
		Engine.Frame();
	}
}
