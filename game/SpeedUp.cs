/*
 * Speeds up the whole game as the shared Counter.counter rises, by setting Time.timeScale, which
 * scales physics and time-based motion.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SpeedUp : UnityEngine.MonoBehaviour {
	public virtual void  Awake () {
		print ("SPEED UP AWAKE AWAKE!");
	}
	public virtual void  Update () {
	
		// Each check matches one exact value, so the scale changes when the counter lands on a
		// multiple of 10 and then holds until the next one; for example, 37 keeps 1.3. A counter
		// that jumps past a multiple keeps the old scale.
		if (Counter .counter  == 10)
			Time .timeScale  = 1.1f;
		if (Counter .counter == 20)
			Time .timeScale  = 1.2f;
		if (Counter .counter == 30)
			Time .timeScale = 1.3f;
		if (Counter.counter == 40)
            Time .timeScale = 1.4f;
		else
		{
            if(Counter.counter == 50)
                Time .timeScale = 1.5f;
			else {
				if (Counter .counter == 60) 
					Time .timeScale = 1.6f;
					else {
					if(Counter .counter == 70)
                        Time .timeScale = 1.7f;
					else {
                        if(Counter .counter == 80)
                            Time .timeScale = 1.8f;
						else {
							if(Counter .counter == 90)
                                Time .timeScale = 1.9f;
							else
							{
                                if(Counter .counter == 100)
                                     Time .timeScale = 2f;	
								if(Counter .counter == 110)
                                     Time .timeScale = 2.1f;
								if(Counter .counter == 120)
                                     Time .timeScale = 2.2f;
								if(Counter .counter == 130)
                                     Time .timeScale = 2.3f;
								if(Counter .counter == 140)
									 Time .timeScale = 2.4f;
								else
								{
                                    // From 150 upward the scale stays at 2.5 and is set again
                                    // every frame.
                                    if (Counter.counter >= 150)
                                        Time .timeScale = 2.5f;
								}
							}
						}
					}
				}
			}
		}
	}
	public virtual void  TemperatureTest () {
	}
	public virtual void  Main () {
	}
}
