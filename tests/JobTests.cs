/*
 * Drives the scripts through Program.Run with the same one-line commands a session would type,
 * then reads objects, components and PlayerPrefs through Program.Get to check the results. Each
 * test starts from the constructor's fresh library: saved prefs are cleared, the thread culture is
 * German, and Start reloads Default_scene with its first frame. Open chains a scan, the back
 * button, a tap and the loading frames to reach the podium with a found hero. Every Run command
 * also runs a frame, so tick counts in the tests add to the frame each command already costs.
 */
using System;
using System.Globalization;
using System.IO;
using EasyAR;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	public JobTests()
	{
		// Prefs live in a static dictionary, so without this step a hero found by an earlier test
		// would already count as found.
		PlayerPrefs.saved.Clear();
		// A phone set to a language that writes decimals with a comma.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Program.Start();
	}

	static void Play(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Run(line);
		}
	}

	static GameObject Get(string name) => Program.Get(name);
	static T Get<T>(string name) => Get(name).GetComponent<T>();
	static Animator Anim(string name) => Get<Animator>(name);
	/// <summary>
	/// Degrees run from -180 to 180, so a turn the other way reads as negative.
	/// </summary>
	static Vector3 Euler(string name) => Get(name).transform.rotation.eulerAngles;

	// Scans the hero, goes back to the library and opens it on the podium.
	static void Open(string hero)
	{
		// If the tap starts the load, its frame and the three ticks are the four Steps an
		// AsyncOperation takes: 0.3, 0.6, 0.9, then the build.
		Play("load Scan_scene", "found Marker_" + hero, "call BackButton Switch_Scene", "click " + hero, "tick 3");
	}

	static string[] Colours(Material[] materials, string hero)
	{
		// Gives body then cape for the hero, in the order Scenes made them; Color.ToString is
		// invariant, so the strings match the constants below under de-DE.
		return Array.ConvertAll(Array.FindAll(materials, m => m.name.StartsWith(hero)), m => m.color.ToString());
	}

	static Material[] Podium() => Get<paint_model_in_podium_Scene>("Painter").material_list;

	const string White = "RGBA(1.000, 1.000, 1.000, 1.000)", Red = "RGBA(1.000, 0.000, 0.000, 1.000)";

	[Fact]
	public void ScanHeroes()
	{
		Play("load Scan_scene", "found Marker_Curie");
		Assert.False(Get("AimSign").activeSelf);
		Assert.Equal("Curie", PlayerPrefs.GetString("Name"));
		Play("found Marker_Tesla", "lost Marker_Curie", "lost Marker_Tesla");
		Assert.True(Get("AimSign").activeSelf);
		Assert.Equal("CurieTesla", PlayerPrefs.GetString("Name"));
	}

	[Fact]
	public void CameraPrompt()
	{
		Play("load Transformer_scene", "tick");
		Assert.False(Get("text_for_camera").activeSelf);
		Play("lost ImageTarget", "tick 3");
		Assert.True(Get("text_for_camera").activeSelf);
		Assert.Equal(2, Get<Text_script>("ARCamera").finded);
	}

	[Fact]
	public void LibraryColoursFoundHeroes()
	{
		Play("load Scan_scene", "found Marker_Tesla", "call BackButton Switch_Scene");
		Assert.Equal("Tesla_colour", Get<Image>("Tesla").sprite.name);
		Assert.Equal("Curie_grey", Get<Image>("Curie").sprite.name);
	}

	[Fact]
	public void OpenHero()
	{
		Play("load Scan_scene", "found Marker_Curie", "call BackButton Switch_Scene", "click Curie", "tick");
		Assert.Equal("Curie", PlayerPrefs.GetString("Hero_activator"));
		Assert.True(Get("BlackBackground").activeSelf && Get("LoadingImage").activeSelf);
		// After the tap's frame and one tick, two Steps have raised progress to 0.6, which is two
		// thirds of the 0.9 where loading ends, and the bar is expected to show that.
		Assert.Equal(0.667f, Get<Image>("ProgressImage").fillAmount, 3);
		Play("tick 2");
		Assert.NotNull(Get("Podium"));
	}

	[Fact]
	public void PodiumShowsPickedHero()
	{
		Open("Tesla");
		Assert.True(Get("Tesla").activeSelf);
		Assert.False(Get("Curie").activeSelf);
	}

	[Fact]
	public void HeroCard()
	{
		Open("Tesla");
		Assert.Equal("Tesla", Get<Text>("CharName").text);
		Assert.Equal("Built the alternating current motor.", Get<Text>("Description").text);
		Assert.Equal(new[] { "SCIENCE 7", "TECHNOLOGY 10", "ENGINEERING 9", "MATHEMATICS 8" },
			Array.ConvertAll(new[] { "Science", "Technology", "Engineering", "Mathematics" }, n => Get<Text>(n).text));
		Assert.Equal(new[] { 0.7f, 1f, 0.9f, 0.8f },
			Array.ConvertAll(new[] { "ScienceBar", "TechnologyBar", "EngineeringBar", "MathematicsBar" }, n => Get<Image>(n).fillAmount));
	}

	[Fact]
	public void TurnPodium()
	{
		Open("Curie");
		Assert.Equal(0f, Get<Image>("Scroll").color.a);
		Play("drag Scroll 67", "call Scroll Rotate_podium");
		Assert.Equal(-10f, Euler("Podium").y, 3);
	}

	[Fact]
	public void ScrollStopsAtItsEnd()
	{
		// Going from 0 to 0.5 in one 0.02 step gives the view a velocity of 25; 1.2 lies past the
		// EndPosition of 1, where the velocity is expected to stop.
		Play("drag ScrollView 0.5");
		Assert.NotEqual(0f, Get<ScrollRect>("ScrollView").velocity.x);
		Play("drag ScrollView 1.2");
		Assert.Equal(0f, Get<ScrollRect>("ScrollView").velocity.x);
	}

	[Fact]
	public void PaintAndRestore()
	{
		Open("Curie");
		Play("call Palette Show_hide_Buttons", "call Palette Show_hide_panels");
		Assert.True(Get("ColourButtons").activeSelf && Get("ColourPanel").activeSelf);
		Assert.False(Get("PaintButton").activeSelf || Get("CardPanel").activeSelf);
		Play("call Painter paint_model");
		Assert.Equal(new[] { Red, Red }, Colours(Podium(), "Curie"));
		Assert.Equal(new[] { White, White }, Colours(Podium(), "Tesla"));
		Assert.Equal(Red, PlayerPrefs.GetString("Curienew_color"));
		Play("call Painter restore_color");
		Assert.Equal(new[] { White, White }, Colours(Podium(), "Curie"));
		Assert.Equal(White, PlayerPrefs.GetString("Curienew_color"));
	}

	[Fact]
	public void LibraryKeepsPaint()
	{
		Open("Curie");
		Play("call Painter paint_model", "call BackButton Switch_Scene");
		// The library builds a new material list, so this red has to be applied again after the
		// load rather than carried over on the podium's materials.
		Assert.Equal(new[] { Red, Red }, Colours(Get<paint_model_from_library>("Curie").material_list, "Curie"));
		Assert.Equal(new[] { White, White }, Colours(Get<paint_model_from_library>("Curie").material_list, "Tesla"));
	}

	[Fact]
	public void PauseAndPlay()
	{
		Play("load Scan_scene", "found Marker_Curie", "call Canvas Stop_all_animations");
		Assert.Equal(0f, Anim("Curie").speed);
		Assert.Equal("Play", Get<Button>("PlayButton").image.sprite.name);
		Play("call Canvas Stop_all_animations");
		Assert.Equal(1f, Anim("Curie").speed);
		Assert.Equal("Pause", Get<Button>("PlayButton").image.sprite.name);
	}

	[Fact]
	public void Photo()
	{
		// A new random folder each run, so files left by other runs cannot push the numbering past
		// 1; the NativeGallery stub reads the variable on each save.
		string gallery = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Environment.SetEnvironmentVariable("GALLERY_FOLDER", gallery);
		Play("load Scan_scene", "call Canvas Take_Screenshot");
		Assert.False(Get<Canvas>("Canvas").enabled);
		Play("tick");
		Assert.True(Get<Canvas>("Canvas").enabled);
		Assert.True(File.Exists(Path.Combine(gallery, "Hero_photo", "My_hero 1.png")));
		Assert.True(Get("Flash").activeSelf);
		Play("tick 10");
		Assert.False(Get("Flash").activeSelf);
		// The stub takes the first free number, so the second shot becomes My_hero 2.png.
		Play("call Canvas Take_Screenshot", "tick");
		Assert.True(File.Exists(Path.Combine(gallery, "Hero_photo", "My_hero 2.png")));
		Directory.Delete(gallery, true);
	}

	[Fact]
	public void SceneButtons()
	{
		Play("call EV3Button Switch_Scene");
		Assert.True(Get("BlackBackground").activeSelf && Get("LoadingImage").activeSelf);
		// The button's frame and the three ticks give the load its four Steps.
		Play("tick 3");
		Assert.NotNull(Get("EV3_loader"));
		Play("call BackButton Switch_Scene");
		Assert.NotNull(Get("EV3Button"));
	}

	[Fact]
	public void Quit()
	{
		Play("call QuitButton quitGame");
		// Only the quitting handler in Program sets this, so the button must have raised
		// Application.quitting; the next test's Start clears it.
		Assert.True(Program.quit);
	}

	[Fact]
	public void DragThreshold()
	{
		// 30 is expected at Start's 1080 by 1920 screen at 480 dpi, and 10, which is also the
		// stub's default, at 720 by 1280 and 120 dpi. The load makes a new EventSystem and
		// DragThresholdUtil, which then see the new screen.
		Assert.Equal(30, EventSystem.current.pixelDragThreshold);
		Play("screen 720 1280 120", "load Default_scene");
		Assert.Equal(10, EventSystem.current.pixelDragThreshold);
	}

	[Fact]
	public void LoaderTrackingHint()
	{
		Play("load EV3_scene", "found EV3_target", "tick");
		Assert.False(Get("Aim_text").activeSelf);
		Play("lost EV3_target");
		Assert.True(Get("Aim_text").activeSelf);
	}

	[Fact]
	public void LoaderSliders()
	{
		Play("load EV3_scene", "found EV3_target", "call EV3_loader Lift_control 0.5", "call EV3_loader Catch_control 0.25", "call EV3_loader Rotation_control 30");
		Animator anim = Anim("EV3_loader");
		Assert.Equal(0f, anim.speed);
		Assert.Equal(0.5f, anim.played["Lifting_animation"]);
		Assert.Equal(0.25f, anim.played["Catching_animation"]);
		Assert.Equal(30f, Euler("LoaderParent").y, 3);
		Assert.Equal(0.333f, anim.played["Left_wheel_animation"], 3);
		Assert.Equal(0.667f, anim.played["Right_wheel_animation"], 3);
	}

	[Fact]
	public void LoaderDriveButtons()
	{
		Play("load EV3_scene", "found EV3_target", "call EV3_loader Motion_start");
		Animator anim = Anim("EV3_loader");
		Assert.Equal(1f, anim.speed);
		Assert.Equal(0f, anim.played["Left_wheel_animation1"]);
		// Each command runs a frame: Motion_start's frame and the tick move the loader twice, 2 ×
		// 0.02 = 0.04, and stop takes effect before its own frame.
		Play("tick", "call EV3_loader Motion_stop", "tick");
		Assert.Equal(0f, anim.speed);
		Assert.Equal(-0.04f, Get("LoaderParent").transform.localPosition.z, 4);
		// Start followed by stop leaves one moving frame, which brings z back by 0.02.
		Play("call EV3_loader Backward_motion_start", "call EV3_loader Backward_motion_stop");
		Assert.Equal(-0.02f, Get("LoaderParent").transform.localPosition.z, 4);
		// Two right frames and one left frame leave one net frame of 45 × 0.02 = 0.9 degrees.
		Play("call EV3_loader Right_rotation_start", "tick", "call EV3_loader Right_rotation_stop", "call EV3_loader Left_rotation_start", "call EV3_loader Left_rotation_stop");
		Assert.Equal(-0.9f, Euler("LoaderParent").y, 3);
	}

	[Fact]
	public void TransformerOnKey()
	{
		Play("load Transformer_scene");
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is swapped only around the key press, so the script's printed message can
		// be searched; it is then restored for later output.
		Console.SetOut(output);
		Play("key 1");
		Console.SetOut(console);
		Assert.Contains("1 pressed", output.ToString());
		Assert.Equal(0f, Anim("Transformer2").played["Transformer_moves"]);
		Play("call Transformer2 AnimationTime 0.3");
		Assert.Equal(0.3f, Anim("Transformer2").played["Transformer_moves"]);
		Assert.Equal(0f, Anim("Transformer2").speed);
	}

	[Fact]
	public void TransformerOnMarker()
	{
		Play("load Transformer_scene", "lost ImageTarget");
		Assert.True(Get("Aim_text").activeSelf);
		Play("found ImageTarget");
		Assert.False(Get("Aim_text").activeSelf);
		Play("call Transformer AnimationTime 0.4", "call Transformer MoveControl 0.2");
		Animator anim = Anim("Transformer");
		Assert.Equal(0.4f, anim.played["Half_transform"]);
		Assert.Equal(1f, anim.played["Wheel_rotation1"], 4);
		Assert.Equal(0.3f, Get("Transformer").transform.localPosition.z, 4);
	}

	[Fact]
	public void HeroIsSavedOnceAndOnlyFoundHeroesOpen()
	{
		Play("load Scan_scene", "found Marker_Curie", "tick 3", "lost Marker_Curie", "found Marker_Curie", "call BackButton Switch_Scene");
		Assert.Equal("Curie", PlayerPrefs.GetString("Name"));
		// Four frames would be enough for a load, so still being in the library shows that tapping
		// Tesla, who was never found, opened nothing.
		Play("click Tesla", "tick 4");
		Assert.False(PlayerPrefs.HasKey("Hero_activator"));
		Assert.False(Get("BlackBackground").activeSelf);
		Assert.NotNull(Get("QuitButton"));
	}

	[Fact]
	public void RestoreGivesTheFirstColourAndNothingBeforePaint()
	{
		Open("Curie");
		Play("call Painter restore_color");
		Assert.Equal(new[] { White, White }, Colours(Podium(), "Curie"));
		Assert.False(PlayerPrefs.HasKey("Curienew_color"));
		Play("call Painter paint_model");
		// Set directly on the component between two paints, so restore has to go back past both
		// paints to the white from before any paint.
		Get<paint_model_in_podium_Scene>("Painter").new_color = new Color(0f, 0f, 1f, 1f);
		Play("call Painter paint_model", "call Painter restore_color");
		Assert.Equal(new[] { White, White }, Colours(Podium(), "Curie"));
	}

	[Fact]
	public void ScaleSlidersNeverCompound()
	{
		Play("load EV3_scene", "found EV3_target", "call EV3_loader ScaleControl 2", "call EV3_loader ScaleControl 0.5");
		// 0.1 is LoaderParent's starting 0.2 times the last slider value of 0.5; compounding would
		// give 0.2 × 2 × 0.5 = 0.2.
		Assert.Equal(0.1f, Get("LoaderParent").transform.localScale.x, 4);
		Play("load Transformer_scene", "call Transformer ScaleControl 2", "call Transformer ScaleControl 0.5", "call Transformer2 ScaleControl 2", "call Transformer2 ScaleControl 0.5");
		// The transformers start at scale 1, so the last value, 0.5, is the whole scale.
		Assert.Equal(0.5f, Get("Transformer").transform.localScale.z);
		Assert.Equal(0.5f, Get("Transformer2").transform.localScale.z);
	}

	[Fact]
	public void WheelPhaseAtAndJustUnderAWholeStep()
	{
		Play("load EV3_scene", "found EV3_target", "call EV3_loader Rotation_control 180");
		Assert.Equal(0f, Anim("EV3_loader").played["Left_wheel_animation"]);
		Assert.Equal(1f, Anim("EV3_loader").played["Right_wheel_animation"]);
		Play("call EV3_loader Rotation_control 89.9");
		Assert.Equal(0.999f, Anim("EV3_loader").played["Left_wheel_animation"], 3);
		Assert.Equal(0.001f, Anim("EV3_loader").played["Right_wheel_animation"], 3);
	}
}
