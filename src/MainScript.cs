using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// The start of the game: the engine calls Start once, Update every frame and OnApplicationQuit
/// at the end.
/// </summary>
public class MainScript : MonoBehaviour {

	void Start () {
		com.dornetro.unityLibraries.LS.Globals.UUID = SystemInfo.deviceUniqueIdentifier;
		com.dornetro.unityLibraries.LS.Globals.androidPackage = "com.example.escapegame";
		com.dornetro.unityLibraries.LS.Globals.dornetroAppId = "escapegame";

		// Title, Game and Clear are the sceneries' layouts; every other layout lies over them
		foreach (GameObject layout in Resources.LoadAll<GameObject>("Layouts")) {
			if (layout.name == "Title" || layout.name == "Game" || layout.name == "Clear") {
				Control.layouts[layout.name] = layout;
			} else {
				Control.subLayouts[layout.name] = layout;
			}
		}
		// the sceneries are bound once on a new game's flags; Room6 binds its crest buttons only then
		Globals.ResetGame();
		Control.sceneries["Title"] = new TitleScript("Title");
		Control.sceneries["Game"] = new GameScript("Game");
		Control.sceneries["Clear"] = new ClearScript("Clear");
		foreach (ISceneryBase scenery in Control.sceneries.Values) {
			scenery.Initialize();
		}
		Globals.Load();

		gameObject.AddComponent<PointerScript>();
		Control.changeSencery("Title");
	}

	void Update () {
		Easing.Update(Time.deltaTime);
		if (UnityEngine.Input.GetKeyDown(KeyCode.Escape)) {
			Control.backKeyEvent();
		}
		Control.nowScenery.Loop();
	}

	void OnApplicationQuit () {
		Globals.Save();
	}

	// オファーウォール表示
	public static void launchOfferWall_metaps() {
		dornetroUnityPlugin2.launchOfferWall_metaps();
	}
}
