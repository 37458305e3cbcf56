// The engine's part of starting the game: builds the main menu scene as Unity would on
// Application.LoadLevel("MainMenu"), then plays each command-line word as a player action.
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static GameObject scene;

	static GameObject Add(string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = scene.transform;
		return go;
	}

	static void Main(string[] args)
	{
		Application.loadedLevelName = "MainMenu";
		scene = new GameObject("MainMenu");
		// The root stays inactive while it is filled, so Awake and OnEnable run only once it is
		// activated, with the controller's fields already set.
		scene.SetActive(false);
		GameObject camera = Add("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		GameManager gameManager = Add("GameManager").AddComponent<GameManager>();
		GameObject menu = Add("MainMenuController");
		MainMenuController controller = menu.AddComponent<MainMenuController>();
		controller.exitmenu = Add("ExitMenu");
		controller.exitmenu.SetActive(false);
		controller.loading = Add("Loading");
		controller.loading.SetActive(false);
		controller.removeads = Add("RemoveAds");
		GameObject cash = Add("Cash");
		Text cashText = cash.AddComponent<Text>();
		cash.AddComponent<SetCashScript>();
		scene.SetActive(true);
		// Three frames let each script run Start and Update before any input.
		for (int i = 0; i < 3; i++)
			Engine.RunFrame();

		foreach (string word in args)
		{
			Debug.Log("> " + word);
			// Escape is released for the next frame; any other word is sent as a method name to
			// the menu object.
			if (word == "Escape")
				Engine.ReleaseKey(KeyCode.Escape);
			else
				menu.SendMessage(word);
			// Each word gets its own frame, which clears the released key and carries out any
			// level load that was asked for.
			Engine.RunFrame();
		}
		Debug.Log("Launch count: " + gameManager.GameCounter);
		Debug.Log("Cash: " + cashText.text);
	}
}
