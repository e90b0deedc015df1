/*
 * Checks the main menu, save file, store, story and tips scenes through the GameTest helpers. The
 * save file's path comes from the helper's data path, and tests read it directly to check what was
 * written. The store test shows a bought pack lives only in memory after a restart until Load
 * reads it back from the file.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 26 to 31: the menus, the save file and the store.</summary>
public class MenuTests : GameTest {
	/// <summary>
	/// The file name is used as it stands; every save, load and delete test goes through this path.
	/// </summary>
	string SaveFile { get { return Path.Combine (dataPath, "Garbage.prt"); } }

	[Fact]
	public void MainMenuCameraTurnsZoomsAndSwitchesOptimizations () {
		Transform cam = Obj ("Main Camera").transform;
		GameObject optimizations = Obj ("OptimTrigger").transform.Find ("Optimizations").gameObject;
		float yaw = cam.eulerAngles.y;
		Assert.False (optimizations.activeSelf);
		Hold ("MainMenuRotateLeft", 60);
		// DeltaAngle handles the wrap at 360; one second of holding is expected to turn the camera
		// 20 degrees left.
		Assert.InRange (Mathf.DeltaAngle (yaw, cam.eulerAngles.y), -20.5f, -19.5f);
		Run ("touch", "frames 1");
		Assert.True (optimizations.activeSelf);
		Hold ("MainMenuRotateRight", 60);
		Assert.InRange (Mathf.DeltaAngle (yaw, cam.eulerAngles.y), -0.5f, 0.5f);
		Hold ("MainMenuZoomIn", 60);
		Assert.InRange (Camera.main.fieldOfView, 49.5f, 50.5f);
		// The long holds stop at a field of view of 10 and of 60, so those act as the zoom limits.
		Hold ("MainMenuZoomIn", 600);
		Assert.InRange (Camera.main.fieldOfView, 9.5f, 10.5f);
		Hold ("MainMenuZoomOut", 600);
		Assert.InRange (Camera.main.fieldOfView, 59.5f, 60.5f);
	}

	[Fact]
	public void EscapeShowsTheExitTextAndTwiceQuits () {
		Text exit = Get<Text> ("Exit_Txt");
		Assert.False (exit.enabled);
		Run ("key Escape", "frames 2");
		Assert.True (exit.enabled);
		// The exit text hides again after about two seconds.
		Run ("frames 125");
		Assert.False (exit.enabled);
		Assert.Contains ("the game quit", Run ("key Escape", "key Escape", "frames 4"));
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void MenuDecorationsShakeSwitchColourAndHide () {
		Text video = Get<Text> ("WatchVideoColor");
		// The colour is built from byte values, 225 of 255 in green and blue.
		Assert.True (video.color == new Color (0, 225f / 255, 225f / 255));
		Assert.False (Get<Image> ("Image_Blink").enabled);
		Run ("frames 31");
		Assert.True (video.color == Color.white);
		Run ("frames 18");
		Assert.InRange (Obj ("MainMenuRedArrow").transform.position.x, 274.5f, 275.5f);
		Run ("frames 51");
		Assert.InRange (Obj ("MainMenuRedArrow").transform.position.x, 299.5f, 300.5f);
	}

	[Fact]
	public void SaveWritesTheFileTheNextStartSeesAndDeleteRemovesIt () {
		Assert.Equal ("NO SAVEFILE", TextOf ("hasSave_Txt"));
		Run ("click SaveLoad Save");
		// ReadBoolean reads the first byte; it is false because no pack has been bought.
		Assert.False (new BinaryReader (new MemoryStream (File.ReadAllBytes (SaveFile))).ReadBoolean ());
		Restart ();
		Assert.Equal ("HAS SAVEFILE", TextOf ("hasSave_Txt"));
		Run ("click SaveLoad DeleteSaveFile");
		Assert.False (File.Exists (SaveFile));
		Assert.Equal ("NO SAVEFILE", TextOf ("hasSave_Txt"));
	}

	[Fact]
	public void StoreRefusesUnpaidAndAPaidPackIsSavedAndLoaded () {
		Run ("load Store", "frames 1", "click StoreManager Purchase_Weapons_And_UnlockLevels");
		Assert.False (Get<GameGod_Script> ("GameGod").Pack_Weapons_Bought);
		Assert.False (File.Exists (SaveFile));
		BuyPack ();
		Assert.True (Get<GameGod_Script> ("GameGod").Pack_Weapons_Bought);
		Assert.Contains ("scene MainMenu loaded", Run ("click StoreManager GoTo_MainMenu"));
		Restart ();
		// After a restart the flag is false again until Load restores it from the file.
		Assert.False (Get<GameGod_Script> ("GameGod").Pack_Weapons_Bought);
		Run ("click SaveLoad Load");
		Assert.True (Get<GameGod_Script> ("GameGod").Pack_Weapons_Bought);
	}

	[Fact]
	public void LoadWithNoSaveFileChangesNothing () {
		Run ("click SaveLoad Load");
		Assert.False (Get<GameGod_Script> ("GameGod").Pack_Weapons_Bought);
		Assert.Equal ("NO SAVEFILE", TextOf ("hasSave_Txt"));
	}

	[Fact]
	public void StoryPlaysLevel1AndTheMenusGoBack () {
		Run ("load Story");
		GameObject bar = Obj ("LoadingBar");
		Run ("frames 1");
		Assert.False (bar.activeSelf);
		Assert.Contains ("scene Level1 loaded", Run ("click StoryManager PlayGame"));
		Assert.True (bar.activeSelf);
		Run ("load Story", "frames 1");
		Assert.Contains ("scene MainMenu loaded", Run ("click StoryManager GoToMainMenu"));
		Run ("load Tips", "frames 1");
		Assert.Contains ("scene MainMenu loaded", Run ("click TipsManager BackToMainMenu"));
	}
}
