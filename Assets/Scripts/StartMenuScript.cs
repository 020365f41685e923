/*
 * Draws the title screen with two translucent buttons, one loading LevelOne and one opening a
 * controls screen whose own button returns to the menu.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class StartMenuScript : MonoBehaviour
{
	public Texture startMenu;

	public Texture controlsScreen;

	private bool showingControls;

	public virtual void Start()
	{
		showingControls = false;
		// timeScale is global and stays 0 when the pause menu's title button leaves a paused game.
		Time.timeScale = 1f;
	}

	public virtual void OnGUI()
	{

		int height = Screen.height;
		int width = Screen.width;
		if (!showingControls)
		{
			GUI.DrawTexture(new Rect(0f, 0f, width, height), startMenu);
			GUI.color = new Color(1f, 1f, 1f, 0.25f);
			if (GUI.Button(new Rect((float)width * 0.095f, (float)height * 0.26f, (float)width * 0.095f, (float)height * 0.08f), string.Empty))
				Application.LoadLevel("LevelOne");
			if (GUI.Button(new Rect((float)width * 0.095f, (float)height * 0.35f, (float)width * 0.24f, (float)height * 0.08f), string.Empty))
				showingControls = true;
			GUI.color = new Color(1f, 1f, 1f, 1f);
		}
		// This is a separate if, so a click that sets showingControls shows the controls screen in
		// the same OnGUI pass.
		if (showingControls)
		{
			GUI.DrawTexture(new Rect((float)width * 0.1f, (float)height * 0.1f, (float)width * 0.8f, (float)height * 0.8f), controlsScreen);
			GUI.color = new Color(1f, 1f, 1f, 0.25f);
			if (GUI.Button(new Rect((float)width * 0.7f, (float)height * 0.78f, (float)width * 0.135f, (float)height * 0.065f), string.Empty))
				showingControls = false;
			GUI.color = new Color(1f, 1f, 1f, 1f);
		}
		GUI.color = new Color(1f, 1f, 1f, 1f);
	}
}
