/*
 * These xUnit tests drive the splash and menu levels through Player.Step in 0.25 s frames and read
 * the results back from Player.scene. They check the splash fade and its skip, the menu intro and
 * browsing, the launch of a game script, and quitting.
 */
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// One class, as the engine's state is static. Run presses the keys in its first 0.25 s frame.
public class JobsTest {

	/// <summary>
	/// Step clears the keys after its first frame, so the keys count only there. The loop takes
	/// seconds / 0.25 frames, so Run(5.75f) makes 23 frames. Because 0.25 is exact in binary, the
	/// count does not drift.
	/// </summary>
	static void Run(float seconds, params KeyCode[] keys) {
		Player.keys.UnionWith(keys);
		for (float time = 0; time < seconds; time += 0.25f) Player.Step(0.25f);
	}

	/// <summary>
	/// Gives the first T in scene order, or null when none exists.
	/// </summary>
	static T Find<T>() where T : Component => Player.scene.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

	/// <summary>
	/// The levels are registered again before each load, since the engine's state is static and
	/// shared across tests.
	/// </summary>
	static menuLogic Load(string level) {
		Program.Levels(new[] { "Pong=pong.sh", "Tetris=tetris.sh" });
		Application.LoadLevel(level);
		return Find<menuLogic>();
	}

	[Fact]
	public void SplashFadesInAndOutThenLoadsTheMenu() {
		Load("splash");
		GUITexture image = Find<GUITexture>();
		Run(4);
		Assert.Equal(0, image.color.a);
		Run(10);
		Assert.Equal(0.5f, image.color.a, 3);
		Run(5.75f);
		Assert.Equal(0, image.color.a);
		Assert.Null(Find<menuLogic>());
		Run(0.25f);
		Assert.NotNull(Find<menuLogic>());
	}

	[Fact]
	public void SpaceSkipsTheSplashOnce() {
		Load("splash");
		Run(1, KeyCode.Space);
		menuLogic menu = Find<menuLogic>();
		Run(20);
		// The menu is the same object after 20 more seconds, so the splash did not load it a
		// second time.
		Assert.Same(menu, Find<menuLogic>());
	}

	[Fact]
	public void MenuIntroBuildsThePlanesThenHandsOverControl() {
		menuLogic menu = Load("menu");
		Run(4.75f, KeyCode.DownArrow);
		Assert.Equal((805f, 605f), (menu.guiBlack.pixelInset.width, menu.guiBlack.pixelInset.height));
		Assert.Equal("games by Jane Doe\nmenu music by John Roe", menu.guiCredit.text);
		var planes = Player.scene.Where(o => o.transform.parent == menu.menuHolder.transform);
		Assert.Equal(menu.imageSet, planes.Select(plane => plane.renderer.material.mainTexture));
		Assert.DoesNotContain(menu.startPlane, Player.scene);
		Assert.Equal("Pong", menu.guiGameName.text);
		Run(5.25f);
		Assert.Equal(2, menu.guiTitle.transform.position.X);
		Assert.Equal(0, menu.guiBlack.color.a);
	}

	[Fact]
	public void ArrowsBrowseWithinTheList() {
		menuLogic menu = Load("menu");
		Run(5.25f);
		Run(0.25f, KeyCode.UpArrow);
		Run(0.25f, KeyCode.DownArrow);
		Run(1, KeyCode.DownArrow);
		Assert.Equal(("Tetris", 1.2f), (menu.guiGameName.text, menu.menuHolder.transform.position.Y));
		Run(1, KeyCode.UpArrow);
		Assert.Equal(("Pong", 0f), (menu.guiGameName.text, menu.menuHolder.transform.position.Y));
	}

	[Fact]
	public void SpaceStartsTheChosenGame() {
		// A fresh temporary dataPath holds a Games folder with a script that, when run, creates
		// the file "<script>.ran".
		Application.dataPath = Directory.CreateTempSubdirectory().FullName;
		string game = Directory.CreateDirectory(Application.dataPath + "/Games").FullName + "/tetris.sh";
		File.WriteAllText(game, "#!/bin/sh\ntouch $0.ran");
		File.SetUnixFileMode(game, UnixFileMode.UserRead | UnixFileMode.UserExecute);
		Load("menu");
		Run(5.25f);
		// DownArrow selects the second entry, whose command is tetris.sh.
		Run(0.25f, KeyCode.DownArrow);
		Run(0.25f, KeyCode.Space);
		// The test polls for up to 5000 ms for the marker file.
		Assert.True(SpinWait.SpinUntil(() => File.Exists(game + ".ran"), 5000));
	}

	[Fact]
	public void EscapeQuitsEvenDuringTheIntro() {
		Load("menu");
		Run(0.25f, KeyCode.Escape);
		Assert.False(Player.running);
	}
}
