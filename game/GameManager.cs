/*
 * Drives the game's screens by switching GUIText and GUITexture elements on and off, and keeps
 * scores and challenge counts in PlayerPrefs. Awake hides everything but the start screen,
 * removeStartScreen swaps it for the in-game score, and GameOver compares the shared
 * Counter.counter with the stored "HighScore" to pick the plain or reward death screen. Start
 * loads challenge values into fields, Startthechallenge and CountingChallnegePlaysChallenge raise
 * them in memory, and OnDisable writes the play count back. The other public methods show or hide
 * panels, add to the score, or leave the game for a video or web page.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GameManager : UnityEngine.MonoBehaviour
{
    public GUIText AttemptsText;
    public GameObject bestText;
    public GameObject scoreInGame;
    public GameObject scoreOnDeath;
    public GUITexture DeathScreenTexture;
    public GUITexture RewardDeathScreenTexture;
    public GameObject FBScreenshotButton;
    public GameObject TWScreenshotButton;
    public GUITexture StartScreen;
    public GUITexture DonateInfoPic;
    public GUITexture ChallenegwaitPic;
    public GUITexture ChalllengeCompleteTexture;
    public int Challengescore;
    public int ChallengehighScore;
    /// <summary>
    /// ChallengehighScore is loaded from this key, and GameOver also reads the key directly for the
    /// attempt label.
    /// </summary>
    public string ChallengehighScoreKey = "ChallengeHighScore";
    public string ChallengePlayCountKey = "ChallengePlayCounter";
    public GameObject Challenegestarter;
    public int challnegecount; 
    public int challnegehighScorecount; 
    /// <summary>
    /// Start reads challnegecount from this key and challnegehighScorecount from the next one,
    /// while OnDisable writes challnegecount to both.
    /// </summary>
    public string challnegenumberhighScoreKey = "ChallengecountHighScore";  
    public string challnegenumberPlayCountKey = "ChallengecountPlayCounter";  


    public virtual void Start()
    {
        // Missing keys default to 0, so a first run starts every challenge value at zero.
        this.ChallengehighScore = PlayerPrefs.GetInt(this.ChallengehighScoreKey, 0);
        this.Challengescore = PlayerPrefs.GetInt(this.ChallengePlayCountKey, 0);

        this.challnegecount = PlayerPrefs.GetInt(this.challnegenumberhighScoreKey, 0);
        this.challnegehighScorecount = PlayerPrefs.GetInt(this.challnegenumberPlayCountKey, 0);
    }

    public virtual void Awake()
    {
        print("GAME MANAGER AWAKE!");
        // Awake runs before Start, so every panel is hidden before any stored values are loaded,
        // leaving only the start screen.
        this.bestText.GetComponent<GUIText>().active = false;
        this.scoreOnDeath.GetComponent<GUIText>().active = false;
        this.scoreInGame.GetComponent<GUIText>().active = false;
        this.DeathScreenTexture.GetComponent<GUITexture>().active = false;
        this.RewardDeathScreenTexture.GetComponent<GUITexture>().active = false;
        this.FBScreenshotButton.GetComponent<GUITexture>().active = false;
        this.TWScreenshotButton.GetComponent<GUITexture>().active = false;
        this.StartScreen.GetComponent<GUITexture>().active = true;
        this.AttemptsText.GetComponent<GUIText>().active = false;
        this.ChalllengeCompleteTexture.GetComponent<GUITexture>().active = false;
    }
    public virtual void removeStartScreen()
    {
        this.StartScreen.GetComponent<GUITexture>().active = false;
        this.scoreInGame.GetComponent<GUIText>().active = true;
    }

    public virtual void GameOver()
    {
        print("GAME OVER!");
        this.bestText.GetComponent<GUIText>().active = true;
        this.scoreOnDeath.GetComponent<GUIText>().active = true;
        this.scoreInGame.GetComponent<GUIText>().active = false;
        this.DeathScreenTexture.GetComponent<GUITexture>().active = true;

        // The label reads the stored value, which can differ from the field ChallengehighScore
        // once Startthechallenge has raised it in memory.
        this.AttemptsText.text = "Attempt " + PlayerPrefs.GetInt("ChallengeHighScore");
        // GetInt without a default gives 0 for an absent key, so any first run with a coin sets a
        // record.
        int highScore = PlayerPrefs.GetInt("HighScore");

        // For example, a count of 12 against a stored 9 saves 12 and shows the reward screen;
        // Destroy takes effect at the end of the frame, so later lines of this call can still
        // reach these objects.
        if (Counter.counter > highScore)
        {

            print("You just set a new score of " + Counter.counter + " your old best score was " + highScore);
            PlayerPrefs.SetInt("HighScore", Counter.counter);
            this.RewardDeathScreenTexture.GetComponent<GUITexture>().active = true;
            UnityEngine.Object.Destroy(this.DeathScreenTexture);
            UnityEngine.Object.Destroy(this.bestText);
            this.scoreOnDeath.GetComponent<GUIText>().active = true;
        }
        else
        {
            print(" " + highScore);
            print("Score : " + Counter.counter);
        }

        // This uses the count loaded in Start, so it only runs when an earlier session stored at
        // least one challenge play.
        if (challnegehighScorecount >= 1)
        {
            this.AttemptsText.transform.position = new Vector3(0.15f, 0.325f, 1);
            this.AttemptsText.GetComponent<GUIText>().active = true;

            // Exactly 6 swaps the death screens for the challenge-complete screen, and from 7 on
            // the attempt label and that screen are hidden again.
            if (ChallengehighScore == 6)
            {
                this.AttemptsText.GetComponent<GUIText>().active = false;
                this.bestText.GetComponent<GUIText>().active = true;
                this.ChalllengeCompleteTexture.GetComponent<GUITexture>().active = true;
                this.DeathScreenTexture.GetComponent<GUITexture>().active = false;
                this.RewardDeathScreenTexture.GetComponent<GUITexture>().active = false;
                this.scoreOnDeath.GetComponent<GUIText>().active = false;
                // The condition and the highScore local are unchanged from the first check, so
                // this saves the same value again.
                if (Counter.counter > highScore)
                {
                    PlayerPrefs.SetInt("HighScore", Counter.counter);

                    UnityEngine.Object.Destroy(this.bestText);
                    this.scoreOnDeath.GetComponent<GUIText>().active = true;
                    // GUIText positions are in viewport units from 0 to 1, so x 0.55 sits just
                    // right of centre.
                    this.scoreOnDeath.transform.position = new Vector3(0.55f, 0.39f, 1.1f);
                }
            }

            if (ChallengehighScore >= 7)
            {
                this.AttemptsText.GetComponent<GUIText>().active = false;
                this.ChalllengeCompleteTexture.GetComponent<GUITexture>().active = false;
            }

            if (System.Object.Equals(this.AttemptsText, true))
                this.AttemptsText.GetComponent<GUIText>().active = true;
        }


    }

    public virtual void GameOverFB()
    {
        print("GAME OVER Facebook share!");
        this.FBScreenshotButton.GetComponent<GUITexture>().active = true;
    }

    public virtual void GameOverTW()
    {
        print("GAME OVER! twitter share");
        this.TWScreenshotButton.GetComponent<GUITexture>().active = true;
    }
     
	 /// <summary>
	 /// Hides both share buttons that GameOverFB and GameOverTW turn on.
	 /// </summary>
	 public virtual void NoSharring() {
        print("I have stopped sharring");
        this.FBScreenshotButton.GetComponent<GUITexture>().active = false;
        this.TWScreenshotButton.GetComponent<GUITexture>().active = false;
    }
    
    public virtual void AddFiveShare() {
        int highScore = PlayerPrefs.GetInt("HighScore");
        print("Just shared and i added 5 to my score");
        // For example, 18 with a record of 20 becomes 23 and is saved as the new record.
        Counter.counter = Counter.counter + 5;
        if (Counter.counter > highScore) {
            PlayerPrefs.SetInt("HighScore", Counter.counter);
        }
    }
    
    public virtual void PlayVideo() {
        print("Playing the video");
		// CancelOnInput lets a tap on the screen end the movie early.
		Handheld.PlayFullScreenMovie ("FishyWishyHowtoVideo_With sound.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
    }

    public virtual void LinktoDonate()
    {
        Application.OpenURL("https://cafdonate.cafonline.org/donatesteps.aspx?beneficiarycampaignid=2073");
    }

    public virtual void ShowDonateInfo()
    {
        // HideDonateInfo hides only the picture, so the score texts stay off until another method
        // turns them on.
        this.DonateInfoPic.GetComponent<GUITexture>().active = true;
        this.scoreOnDeath.GetComponent<GUIText>().active = false;
        this.scoreInGame.GetComponent<GUIText>().active = false;
    }

    public virtual void HideDonateInfo()
    {
        this.DonateInfoPic.GetComponent<GUITexture>().active = false;
    }
    public virtual void ShowChallngeWait()
    {
        this.ChallenegwaitPic.GetComponent<GUITexture>().active = true;
        this.scoreOnDeath.GetComponent<GUIText>().active = false;
        this.scoreInGame.GetComponent<GUIText>().active = false;
    }

    public virtual void HideChallngeWait()
    {
        // Like HideDonateInfo, this leaves the score texts hidden.
        this.ChallenegwaitPic.GetComponent<GUITexture>().active = false;
    }
    
    
    public virtual void NotonChallenge()
    {
        // The component is looked up by its type name as a string on the challenge starter object.
        UnityEngine.Object.Destroy(this.Challenegestarter.GetComponent("ChallengeAttempts"));
    }

	public virtual void Startthechallenge()
	{
		// Both fields change only in memory, and nothing in this class saves either of them.
		ChallengehighScore++;
		Challengescore++;
	}

    public virtual void CountingChallnegePlaysChallenge()
    {
        // OnDisable saves this count later; the branches below test the count loaded in Start, so
        // a session that began with zero stored hides the attempt label even after this increment.
        challnegecount++;
        {
             if(challnegehighScorecount <= 0)
             {
                AttemptsText.transform.position = new Vector3(0, 0, 0);
                AttemptsText.GetComponent<GUIText>().active = false;
                Debug.Log("challnge not started ");
             }

             if (challnegehighScorecount >= 1)
             {
                // The record check matches AddFiveShare: it saves only when the current count
                // beats the stored one.
                int highScore = PlayerPrefs.GetInt("HighScore");
                AttemptsText.transform.position = new Vector3(0.15f, 0.325f, 1);
                AttemptsText.GetComponent<GUIText>().active = true;
                Debug.Log("CHALLENEGE PLAYED ONES COMPLETE AND THAT SHOULD BE IT ");

                if(Counter.counter > highScore)
                {
                    PlayerPrefs.SetInt("HighScore", Counter.counter);
                }
             }
        }
    }
    public virtual void removeplayerprefs()
    {
        // This clears every key, including HighScore and the challenge counters, but fields
        // already loaded keep their values and OnDisable can write the count back.
        PlayerPrefs.DeleteAll();
    }

    public virtual void OnDisable()
    {
        // Saving happens only when the session count exceeds the loaded one; for example, a loaded
        // 2 plus two calls gives 4, which goes into both keys, and Save writes it to disk at once.
        if (challnegecount > challnegehighScorecount)
        {
            PlayerPrefs.SetInt(challnegenumberhighScoreKey, challnegecount);
            PlayerPrefs.SetInt(challnegenumberPlayCountKey, challnegecount);

            PlayerPrefs.Save();

        }
    }

    public virtual void Main()
    {
    }
}
