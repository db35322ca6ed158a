/*
 * Tests drive the menu only through Example.Setup and Example.Step. They check three things: the
 * lines the stubs print to a captured console, what the last OnGUI pass recorded in GUI.drawn, and
 * the static state in AudioListener, PlayerPrefs and Application.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each job of the menu, run through the example's own setup and frame step.
public class MainMenuTests : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly MainMenuScript menu;

	public MainMenuTests()
	{
		// A new empty temp file is set before Setup, so any prefs the menu reads start empty and
		// no saved choice leaks in from elsewhere.
		PlayerPrefs.path = Path.GetTempFileName();
		// Redirected before Setup so that lines printed while the menu starts are counted too.
		Console.SetOut(output);
		menu = Example.Setup();
	}

	public void Dispose() { File.Delete(PlayerPrefs.path); }

	/// <summary>
	/// Splitting on '\n' and trimming also matches lines ending in "\r\n".
	/// </summary>
	int Printed(string line) { return output.ToString().Split('\n').Count(l => l.Trim() == line); }

	bool Drawn(string name) { return GUI.drawn.Any(d => d.name == name); }

	void Click(string button)
	{
		// Setup names each style's background after its inspector field, so a button is found by
		// that name. GUI.drawn holds only the last pass, so the button must have been drawn in the
		// previous frame. A rect of (100, 200, 50, 30) is clicked at 125 215.
		var r = GUI.drawn.First(d => d.kind == "button" && d.name == button).rect;
		Example.Step(menu, $"click {(int)(r.x + r.width / 2)} {(int)(r.y + r.height / 2)}");
	}

	[Fact]
	public void StartShowsTheInterstitialOncePerRunAndRestoresASavedMute()
	{
		// Only the two Setups below are counted; with the static flag set, they print the
		// interstitial once between them.
		output.GetStringBuilder().Clear();
		MainMenuScript.showadsonce = true;
		PlayerPrefs.SetInt("SoundOff", 1);
		var muted = Example.Setup();
		Example.Setup();
		Assert.Equal(1, Printed("ad: interstitial shown"));
		Assert.False(muted.BgMusic.audio.isPlaying);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Drawn("Sound-Off"));
	}

	[Fact]
	public void PlayHidesTheBannerAndLoadsBikeSelectionBehindAFillingBar()
	{
		bikeSelection.bikeCount = 0;
		Click("play");
		Assert.Equal(1, Printed("ad: banner hidden"));
		Assert.Equal(1, bikeSelection.bikeCount);
		// Half of the one-second stub load gives half of the full 320-wide bar.
		Example.Step(menu, "wait 0.5");
		Assert.DoesNotContain(GUI.drawn, d => d.kind == "button");
		Assert.Equal(160, GUI.drawn.Single(d => d.name == "fullProgressBar").rect.width, 3);
		Assert.Null(Application.loadedLevelName);
		Example.Step(menu, "wait 0.5");
		Assert.Equal(320, GUI.drawn.Single(d => d.name == "fullProgressBar").rect.width, 3);
		Assert.Equal("bikeSelectLevel 2", Application.loadedLevelName);
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheirStorePages()
	{
		Click("rateUs");
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=", output.ToString());
		Click("moreGames");
		Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=", output.ToString());
	}

	[Fact]
	public void HelpShowsWithoutTheBannerAndClosesOnEscapeOrATouch()
	{
		Click("help");
		// A further frame draws the screen the click chose.
		Example.Step(menu, "wait 0");
		Assert.True(Drawn("helpTexture"));
		Assert.Equal(1, Printed("ad: banner hidden"));
		Example.Step(menu, "escape");
		Assert.False(Drawn("helpTexture"));
		Assert.False(Drawn("QuitMenuTexture"));
		Assert.Equal(1, Printed("ad: banner shown"));
		Click("help");
		// Step turns y 100 from the top into 620 from the bottom.
		Example.Step(menu, "touch 640 100");
		Assert.False(Drawn("helpTexture"));
		Assert.Equal(2, Printed("ad: banner shown"));
	}

	[Fact]
	public void SoundMutesAndUnmutesAndSavesTheChoice()
	{
		Click("Sound-On");
		Assert.Equal(0, AudioListener.volume);
		Assert.False(menu.BgMusic.audio.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOff"));
		// Redraws so the button in its new, muted state can be found.
		Example.Step(menu, "wait 0");
		Click("Sound-Off");
		Assert.Equal(1, AudioListener.volume);
		Assert.True(menu.BgMusic.audio.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOff"));
	}

	[Fact]
	public void ShareSendsTheTitleAndTheStorePage()
	{
		Click("share");
		Assert.Matches(@"share: \S.* https://play\.google\.com/store/apps/details\?id=\S+", output.ToString());
	}

	[Fact]
	public void EscapeTogglesTheQuitMenuWhoseNoClosesItAndYesQuits()
	{
		Example.Step(menu, "escape");
		Assert.True(Drawn("QuitMenuTexture"));
		Assert.Equal(0, AudioListener.volume);
		Example.Step(menu, "escape");
		Assert.False(Drawn("QuitMenuTexture"));
		Assert.Equal(1, AudioListener.volume);
		Example.Step(menu, "escape");
		Click("NoBtn");
		Assert.Equal(1, AudioListener.volume);
		Example.Step(menu, "wait 0");
		Click("Sound-On");
		Example.Step(menu, "escape");
		Click("NoBtn");
		// Closing the quit menu keeps a mute chosen before it opened.
		Assert.Equal(0, AudioListener.volume);
		Example.Step(menu, "wait 0");
		Assert.False(Drawn("QuitMenuTexture"));
		Example.Step(menu, "escape");
		Click("YesBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("KnockOutLevel"));
		Assert.True(Application.quitted);
	}
}
