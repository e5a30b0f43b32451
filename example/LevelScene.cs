// The engine's part for the level scripts of src/: builds the level scene (build index 1) as its scene file would,
// calls Start, and plays commands one a line, each followed by one frame; loads the scene that a script asks for.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LevelScene
{
	public const string Commands = "commands: stay TAG [N], leave TAG, hit TAG, key Escape, click Pause|Resume|Menu|Next|Restart|Gear";

	// The objects whose showing the state line tells, by name.
	public Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	public MonoBehaviour car;
	public Slider WinningSlider;
	public Text Collision;
	public ButtonController gearButton;
	public Image gearImage;
	string script;
	static int? sceneToLoad;

	// As the main menu's level button does: sets the level, then loads scene 1 with the car's level script named.
	public static LevelScene Play(string script, int level)
	{
		Application.sceneLoader = index => sceneToLoad = index;
		MainMenu.levelno = level;
		Application.LoadLevel(1);
		return LoadScene(script);
	}

	static LevelScene LoadScene(string script)
	{
		var index = sceneToLoad;
		sceneToLoad = null;
		if (index == 1)
			return new LevelScene(script);
		Console.WriteLine("The main menu shows.");
		return null;
	}

	LevelScene(string script)
	{
		this.script = script;
		var zone = new GameObject();
		foreach (var name in new[] { "WinWhite", "WinGreen", "Arrow" })
			Add(name).transform.SetParent(zone.transform);
		objects["WinGreen"].SetActive(false);
		foreach (var name in new[] { "FailPanel", "CompletePanel", "GameCompletePanel", "PausePanel" })
			Add(name).SetActive(false);
		objects["FailPanel"].AddComponent<LevelFailAds>();
		objects["CompletePanel"].AddComponent<LevelCompleteAds>();
		objects["GameCompletePanel"].AddComponent<LevelCompleteAds>();
		Add("PauseButton");
		WinningSlider = Add("WinningSlider").AddComponent<Slider>();
		Collision = new GameObject().AddComponent<Text>();

		var button = new GameObject();
		gearButton = button.AddComponent<ButtonController>();
		gearButton.gearButtons = new[] { new Sprite { name = "sprite0" }, new Sprite { name = "sprite1" } };
		new GameObject().transform.SetParent(button.transform);
		gearImage = new GameObject().AddComponent<Image>();
		gearImage.transform.SetParent(button.transform);
		gearImage.sprite = gearButton.gearButtons[0];

		// The car's script gets its public fields filled by name, as the engine fills them from the scene file.
		car = (MonoBehaviour)new GameObject().AddComponent(script == "CarControl" ? typeof(CarControl) : typeof(GamePlay));
		var fields = objects.ToDictionary(pair => pair.Key, pair => (object)pair.Value);
		fields["WinningSlider"] = WinningSlider;
		fields["Collision"] = Collision;
		foreach (var field in car.GetType().GetFields())
			if (fields.ContainsKey(field.Name))
				field.SetValue(car, fields[field.Name]);

		car.gameObject.SendMessage("Start");
		button.SendMessage("Start");
	}

	GameObject Add(string name)
	{
		return objects[name] = new GameObject();
	}

	// Runs one command and the frame after it; gives the scene in play then, or null once the main menu shows.
	public LevelScene Do(string command)
	{
		var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var verb = words.Length > 0 ? words[0] : "";
		var tag = words.Length > 1 ? words[1] : "";
		var other = new GameObject { tag = tag }.AddComponent<Collider>();
		int steps = 1;
		KeyCode key;
		if (verb == "stay" && (words.Length < 3 || int.TryParse(words[2], out steps)))
			for (int i = 0; i < steps; i++)
				Physics("OnTriggerStay", other);
		else if (verb == "leave")
			Physics("OnTriggerExit", other);
		else if (verb == "hit")
			Physics("OnCollisionEnter", new Collision { gameObject = other.gameObject });
		else if (verb == "key" && Enum.TryParse(tag, out key))
			Input.held.Add(key);
		else if (verb == "click" && tag == "Gear")
			gearButton.BreakButton();
		else if (verb == "click" && new[] { "Pause", "Resume", "Menu", "Next", "Restart" }.Contains(tag))
			car.gameObject.SendMessage(tag);
		else
		{
			Console.WriteLine(Commands);
			return this;
		}

		car.gameObject.SendMessage("Update");
		gearButton.gameObject.SendMessage("Update");
		Input.held.Clear();
		return sceneToLoad == null ? this : LoadScene(script);
	}

	// The engine stops physics while time is stopped.
	void Physics(string message, object value)
	{
		if (Time.timeScale != 0)
			car.gameObject.SendMessage(message, value);
	}

	public string State()
	{
		return "shows: " + string.Join(" ", objects.Keys.Where(name => objects[name].activeInHierarchy))
			+ " | slider " + WinningSlider.value + " | text: " + Collision.text + " | timeScale " + Time.timeScale
			+ " | volume " + AudioListener.volume + " | SteeringDraw " + RCCCarControllerV2.SteeringDraw
			+ " | gear " + ButtonController.gear + " " + gearImage.sprite.name + " | count " + PlayerPrefs.GetInt("count")
			+ " | levelno " + MainMenu.levelno + " | loadedLevel " + Application.loadedLevel;
	}
}
