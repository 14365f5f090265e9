/*
 * Increments the shared coin count whenever an object named "Player" enters this trigger.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MyTrigger : UnityEngine.MonoBehaviour {
	public virtual void  OnTriggerEnter ( Collider myTrigger  )
	{
		if (myTrigger.gameObject.name == "Player")
			Counter .counter ++;
	}
	public virtual void  Main () {
	}
}
