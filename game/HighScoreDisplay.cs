/*
 * Shows the saved "HighScore", or 0 if none, once on Awake.
 */
using System;
using UnityEngine;

[System.Serializable]
public class HighScoreDisplay : UnityEngine.MonoBehaviour {
	public GUIText bScore;
	public virtual void  Awake () {
		 bScore.text = " " + PlayerPrefs.GetInt ("HighScore");
	}
	public virtual void  Main () {
	}
}
