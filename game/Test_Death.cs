using System;
using UnityEngine;
[System.Serializable]
public class Test_Death : UnityEngine.MonoBehaviour {
	public Texture2D textureToDisplay ;
	private bool hitFloor ;
	public virtual void  OnCollisionEnter( Collision theCollision  )
	{		
		if(theCollision.gameObject.name == "Floor")
		{
			Debug.Log("Hit the floor");
				// GUI.Label only draws inside OnGUI, so the texture is drawn there from now on.
				hitFloor = true;
		}
		else 
		{
			if(theCollision.gameObject.name == "Coin")
				Debug.Log("Hit the Coin");
		}
	}
	public virtual void  OnGUI () {
		if(hitFloor)
				GUI.Label(new Rect(10, 40, textureToDisplay.width, textureToDisplay.height), textureToDisplay);
	}
	public virtual void  Main () {
	}
}
