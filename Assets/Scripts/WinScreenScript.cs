/*
 * Draws the win image over the whole screen under a full-screen button with alpha 0, so a click
 * anywhere returns to the title scene.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class WinScreenScript : MonoBehaviour
{
	public Texture winScreen;

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), winScreen);
		GUI.color = new Color(1f, 1f, 1f, 0f);
		if (GUI.Button(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty))
			Application.LoadLevel("TitleScreen");
		GUI.color = new Color(1f, 1f, 1f, 1f);
	}
}
