/*
 * Holds the shared static coin count, resets it on Awake and shows it each frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Counter : UnityEngine.MonoBehaviour {
	[System.NonSerialized]
	public static  int counter ;
	public virtual void  Awake () {
		counter = 0;
	}
	public virtual void  Update () {
		 this.guiText.text = " " + counter  ;
	}
	public virtual void  Main () {
	}
}
