// The app's scenes as the editor would save them: objects, their scripts and inspector fields.
// Sprites are blank placeholders; materials are made anew with each scene, as a scene's assets are.
using System;
using System.Collections.Generic;
using System.Linq;
using EasyAR;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds each scene by creating GameObjects, which join Engine.objects as they are made, and by
/// filling script fields as the inspector would, so each script holds direct references to what it
/// drives.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Read together by hero index: row i of scores holds science, technology, engineering and
	/// mathematics for heroes[i], in the order Character reads them.
	/// </summary>
	static readonly string[] heroes = { "Curie", "Tesla" };
	static readonly string[] descriptions = { "Discovered polonium and radium.", "Built the alternating current motor." };
	static readonly int[,] scores = { { 10, 6, 5, 8 }, { 7, 10, 9, 8 } };

	/// <summary>
	/// Program's load command checks these keys; Build with any other name throws after LoadScene
	/// has already cleared the objects.
	/// </summary>
	public static readonly Dictionary<string, Action> all = new Dictionary<string, Action>
	{
		{ "Default_scene", Library },
		{ "Scan_scene", Scan },
		{ "Character_scene", Character },
		{ "EV3_scene", EV3 },
		{ "Transformer_scene", Transformer },
	};

	public static void Build(string sceneName)
	{
		all[sceneName]();
	}

	/// <summary>
	/// The parent is set before SetActive so that the parent's state counts; behaviours added
	/// afterwards are woken by the next frame.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
		{
			made.transform.SetParent(parent.transform);
		}
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// Each call makes a new object named name that holds just T beside its Transform.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}

	/// <summary>
	/// Four new materials on each call, in the order Curie_body, Curie_cape, Tesla_body,
	/// Tesla_cape, so the library and the podium never share these objects.
	/// </summary>
	static Material[] Materials()
	{
		return heroes.SelectMany(hero => new[] { new Material { name = hero + "_body" }, new Material { name = hero + "_cape" } }).ToArray();
	}

	static void BackButton()
	{
		Add<go_back_to_scene>("BackButton");
	}

	// The library: a picture for each hero, the scroll view and the buttons.
	static void Library()
	{
		Add<EventSystem>("EventSystem").gameObject.AddComponent<DragThresholdUtil>();
		// Both start hidden, and the openers and scene buttons hold them in order to show them;
		// ProgressImage sits under LoadingImage, so it hides with it, and its fill starts empty.
		GameObject background = Make("BlackBackground", null, false);
		GameObject loading = Make("LoadingImage", null, false);
		Image progress = Add<Image>("ProgressImage", loading);
		progress.fillAmount = 0f;
		Material[] materials = Materials();
		foreach (string hero in heroes)
		{
			// Named after the hero, so "click Curie" reaches this picture; all pictures share one
			// progress bar, one background and one material list.
			Image picture = Add<Image>(hero);
			picture.sprite = Art(hero + "_grey");
			picture.gameObject.AddComponent<grey_to_blue>().color_image = Art(hero + "_colour");
			Go_To_Character_Scene open = picture.gameObject.AddComponent<Go_To_Character_Scene>();
			open.progressImage = progress;
			open.loading_img = loading;
			open.black_background = background;
			open.SceneName = "Character_scene";
			picture.gameObject.AddComponent<paint_model_from_library>().material_list = materials;
		}
		ScrollBarController scrollStop = Add<ScrollBarController>("ScrollView");
		// The controller and the ScrollRect it drives share the ScrollView object; 1 is the end
		// that the ScrollStopsAtItsEnd test drags past.
		scrollStop.myScrollRect = scrollStop.gameObject.AddComponent<ScrollRect>();
		scrollStop.EndPosition = 1f;
		foreach (string scene in new[] { "Scan", "EV3", "Transformer" })
		{
			go_to_scene button = Add<go_to_scene>(scene + "Button");
			button.progressImage = progress;
			button.background = background;
			button.progressImageGO = loading;
			button.SceneName = scene + "_scene";
		}
		Add<Quit_script>("QuitButton");
	}

	// A marker for each hero with its animated model, the tracking hint, photo and pause.
	static void Scan()
	{
		GameObject aimSign = Make("AimSign");
		GameObject camera = Make("ARCamera");
		foreach (string hero in heroes)
		{
			// Markers start unseen, each with the hero's Animator on a child named after the hero.
			GameObject marker = Make("Marker_" + hero, null, false);
			Add<Animator>(hero, marker);
			// One tracker per hero, all on ARCamera and all sharing AimSign, so GetComponent on
			// ARCamera returns only Curie's.
			target_searching_display_control tracking = camera.AddComponent<target_searching_display_control>();
			tracking.model = marker.AddComponent<ImageTargetBaseBehaviour>();
			tracking.Aim_sign = aimSign;
		}
		Canvas canvas = Add<Canvas>("Canvas");
		Take_ScreenShot photo = canvas.gameObject.AddComponent<Take_ScreenShot>();
		// What the photo hides is the canvas component itself; Flash starts hidden.
		photo.hide_aim = canvas;
		photo.flash = Make("Flash", null, false);
		pause_animation pause = canvas.gameObject.AddComponent<pause_animation>();
		pause.play_image = Art("Play");
		pause.pause_image = Art("Pause");
		pause.play_button = Add<Button>("PlayButton");
		pause.play_button.image = pause.play_button.gameObject.AddComponent<Image>();
		pause.play_button.image.sprite = pause.pause_image;
		BackButton();
	}

	// The podium with every hero on it, asleep until picked, the hero card, the turning scroll and the paints.
	static void Character()
	{
		GameObject podium = Make("Podium");
		GameObject card = Make("CardPanel");
		// Indices 0 to 5 and 0 to 3 follow these lists; every hero gets the same labels and bars,
		// so whichever hero is shown fills the one card.
		Text[] labels = new[] { "CharName", "Description", "Science", "Technology", "Engineering", "Mathematics" }.Select(n => Add<Text>(n, card)).ToArray();
		Image[] bars = new[] { "ScienceBar", "TechnologyBar", "EngineeringBar", "MathematicsBar" }.Select(n => Add<Image>(n, card)).ToArray();
		for (int i = 0; i < heroes.Length; i++)
		{
			// Each model starts asleep under the active podium; FindGameObjectWithTag skips
			// inactive objects, so the tag finds only a shown model.
			GameObject model = Make(heroes[i], podium, false);
			model.tag = "painted_model";
			model.AddComponent<Animator>();
			character_parametrs hero = model.AddComponent<character_parametrs>();
			hero.char_name = heroes[i];
			hero.description = descriptions[i];
			hero.science = scores[i, 0];
			hero.technology = scores[i, 1];
			hero.engineering = scores[i, 2];
			hero.mathematics = scores[i, 3];
			hero.max_param_value = 10;
			hero.char_name_text = labels[0];
			hero.description_text = labels[1];
			hero.science_text = labels[2];
			hero.technology_text = labels[3];
			hero.engineering_text = labels[4];
			hero.mathematics_text = labels[5];
			hero.science_image = bars[0];
			hero.technology_image = bars[1];
			hero.engineering_image = bars[2];
			hero.mathematics_image = bars[3];
		}
		Add<Display_selected_character>("Selector").Parent_Podium = podium;
		GameObject scroll = Make("Scroll");
		// Replaces the plain Transform so that Program's drag can set anchoredPosition; the
		// replaced Transform's children are not carried over.
		scroll.AddComponent<RectTransform>();
		Model_rotation turning = scroll.AddComponent<Model_rotation>();
		turning.podium = podium;
		turning.scroll = scroll.AddComponent<Image>();
		turning.scroll_alpha = 0f;
		paint_model_in_podium_Scene painter = Add<paint_model_in_podium_Scene>("Painter");
		painter.material_list = Materials();
		painter.new_color = new Color(1f, 0f, 0f, 1f);
		painter.Parent_Podium = podium;
		toogle_palette_color palette = Add<toogle_palette_color>("Palette");
		// ColourButtons and ColourPanel start hidden while PaintButton and the card start shown;
		// the palette swaps each pair.
		palette.show_object = Make("ColourButtons", null, false);
		palette.hide_object = Make("PaintButton");
		palette.show_object1 = Make("ColourPanel", null, false);
		palette.hide_object1 = card;
		BackButton();
	}

	// The loader stands on its parent under the marker, which is unseen at first.
	static void EV3()
	{
		GameObject marker = Make("EV3_target", null, false);
		// Two levels under the hidden marker, the loader is active only once the marker is found;
		// the 0.2 scale is the base that the sliders are expected to multiply.
		GameObject parent = Make("LoaderParent", marker);
		parent.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		EV3_loader_control loader = Add<Animator>("EV3_loader", parent).gameObject.AddComponent<EV3_loader_control>();
		loader.EV3_target = marker.AddComponent<ImageTargetBaseBehaviour>();
		loader.Aim_text = Make("Aim_text");
		loader.velocity = 1f;
		loader.rot_velocity = 45f;
		BackButton();
	}

	// One transformer on a marker that is placed in view, another driven by the key.
	static void Transformer()
	{
		// Unlike the other markers, this one starts active, as if already in view.
		GameObject marker = Make("ImageTarget");
		Transform_without_moving onMarker = Add<Animator>("Transformer", marker).gameObject.AddComponent<Transform_without_moving>();
		onMarker.transform.localPosition = new Vector3(0f, 0f, 0.5f);
		onMarker.transformer_target = marker.AddComponent<ImageTargetBaseBehaviour>();
		onMarker.Aim_text = Make("Aim_text");
		Make("text_for_camera");
		Add<Text_script>("ARCamera");
		// It has no marker: the key command drives this transformer.
		Add<Animator>("Transformer2").gameObject.AddComponent<Transform_control>();
		BackButton();
	}
}
