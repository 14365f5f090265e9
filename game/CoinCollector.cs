/*
 * Adds one to the shared coin count when the object named "Player" enters.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CoinCollector : UnityEngine.MonoBehaviour {
	public virtual void  OnTriggerEnter ( Collider coinTrigger  ) {
		 if (coinTrigger.gameObject.name == "Player")
			Counter .counter ++;
	}
	public virtual void  Main () {
	}
}
