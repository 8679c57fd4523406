// Plays the Unity player's part: the ad network's settings, the first scene, two seconds of frames.
using UnityEngine;
using com.games.apps.main;

public static class Program
{
	public static void Main()
	{
		MainPanelActivity.interval = 3;
		MainPanelActivity.stickyShow = 1;
		BuildFirstScene();
		for (int frame = 0; frame < 20; frame++)
			Player.Frame();
	}

	// The first scene as the Unity scene holds it, with blank placeholder clips and textures.
	// Gives the AudioSource that the sound plays through.
	public static AudioSource BuildFirstScene()
	{
		Application.loadedLevelName = "Splash";
		GameObject main = new GameObject("Main");
		AudioSource source = main.AddComponent<AudioSource>();
		gamelogic_engine ads = main.AddComponent<gamelogic_engine>();
		ads.txt_bg = ads.txt_back = ads.txt_exit = ads._txt_rateus = ads.txt_exit_text = ads.txt_icon = new Texture();
		SoundHandler sound = main.AddComponent<SoundHandler>();
		sound.Bg = new AudioClip { name = "Bg" };
		sound.ButtonClip = new AudioClip { name = "ButtonClip" };
		sound.ButtonClick = new AudioClip { name = "ButtonClick" };
		sound.Coin = new AudioClip { name = "Coin" };
		sound.PlayerDeath = new AudioClip { name = "PlayerDeath" };
		new GameObject("Temp").AddComponent<temp>();
		new GameObject("Test").AddComponent<test>();
		return source;
	}
}
