/*
 * Draws the in-game HUD each OnGUI pass from MainGameScript's static time and noise: a full-screen
 * frame, a time bar that shrinks toward the left and a noise bar that grows upward. A translucent
 * corner button toggles Time.timeScale between 1 and 0. While paused, and with time and noise
 * still short of their limits, it shows a pause menu, or the controls screen while showingControls
 * is set.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class GameUIScript : MonoBehaviour
{
	public Texture timeNoiseTexture;

	public Texture timeBar;

	public Texture noiseBar;

	public Texture pauseMenu;

	public Texture controlsScreen;

	private int startingTime;

	private float timeLeft;

	private float maxNoise;

	private float currentNoise;

	private float timePercent;

	private float noisePercent;

	private bool showingControls;

	private int screenHeight;

	private int screenWidth;

	public virtual void Start()
	{
		showingControls = false;
	}

	public virtual void OnGUI()
	{
		// Until the frame texture is assigned nothing is drawn, not even the pause button.
		if (!timeNoiseTexture)
		{
			Debug.LogError("Assign a Texture to healthNoiseTexture in the inspector.");
			return;
		}
		startingTime = MainGameScript.startingTime;
		timeLeft = MainGameScript.timeLeft;
		maxNoise = MainGameScript.maxNoise;
		currentNoise = MainGameScript.currentNoise;
		screenHeight = Screen.height;
		screenWidth = Screen.width;
		GUI.DrawTexture(new Rect(0f, 0f, screenWidth, screenHeight), timeNoiseTexture);
		// With 30 of 60 seconds left this gives 0.5, a bar half of 0.6755 screen widths long.
		if (timeLeft == 0f || !(timeLeft >= 0f))
			timePercent = 0f;
		else
			timePercent = timeLeft / (float)startingTime;
		GUI.DrawTexture(new Rect((float)screenWidth * 0.282f, (float)screenHeight * 0f, (float)screenWidth * 0.6755f * timePercent, (float)screenHeight * 0.035f), timeBar);
		if (currentNoise == 0f || !(currentNoise >= 0f))
			noisePercent = 0f;
		else if (!(currentNoise <= maxNoise))
			noisePercent = 1f;
		else
			noisePercent = currentNoise / maxNoise;
		// The negative height makes the bar grow upward from 84.2% of screen height; noise of 50
		// out of 100 draws it 0.305 screen heights tall.
		GUI.DrawTexture(new Rect((float)screenWidth * 0f, (float)screenHeight * 0.842f, (float)screenWidth * 0.025f, (float)screenHeight * -0.61f * noisePercent), noiseBar);
		GUI.color = new Color(1f, 1f, 1f, 0.25f);
		// Any timeScale other than 1 counts as paused and is set back to 1.
		if (GUI.Button(new Rect((float)screenWidth * 0.915f, (float)screenHeight * 0.87f, (float)screenWidth * 0.085f, (float)screenHeight * 0.13f), string.Empty))
			if (Time.timeScale == 1f)
				Time.timeScale = 0f;
			else
				Time.timeScale = 1f;
		GUI.color = new Color(1f, 1f, 1f, 1f);
		if (!(Time.timeScale == 0f) || timeLeft <= 0f || currentNoise >= maxNoise)
			return;

		if (!showingControls)
		{
			GUI.DrawTexture(new Rect((float)screenWidth * 0.1f, (float)screenHeight * 0.1f, (float)screenWidth * 0.8f, (float)screenHeight * 0.8f), pauseMenu);
			GUI.color = new Color(1f, 1f, 1f, 1f);
			if (GUI.Button(new Rect((float)screenWidth * 0.17f, (float)screenHeight * 0.265f, (float)screenWidth * 0.285f, (float)screenHeight * 0.06f), string.Empty))
			{
				Application.LoadLevel("LevelOne");
				// timeScale is global, so without this the reloaded level would stay paused.
				Time.timeScale = 1f;
			}
			if (GUI.Button(new Rect((float)screenWidth * 0.17f, (float)screenHeight * 0.355f, (float)screenWidth * 0.26f, (float)screenHeight * 0.06f), string.Empty))
				showingControls = true;
			if (GUI.Button(new Rect((float)screenWidth * 0.17f, (float)screenHeight * 0.445f, (float)screenWidth * 0.225f, (float)screenHeight * 0.06f), string.Empty))
				Application.LoadLevel("TitleScreen");
			if (GUI.Button(new Rect((float)screenWidth * 0.575f, (float)screenHeight * 0.725f, (float)screenWidth * 0.285f, (float)screenHeight * 0.12f), string.Empty))
				Time.timeScale = 1f;
			GUI.color = new Color(1f, 1f, 1f, 1f);
		}
		if (showingControls)
		{
			GUI.DrawTexture(new Rect((float)screenWidth * 0.1f, (float)screenHeight * 0.1f, (float)screenWidth * 0.8f, (float)screenHeight * 0.8f), controlsScreen);
			if (GUI.Button(new Rect((float)screenWidth * 0.7f, (float)screenHeight * 0.75f, (float)screenWidth * 0.2f, (float)screenHeight * 0.1f), string.Empty))
				showingControls = false;
		}
	}
}
