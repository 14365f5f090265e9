/*
 * Keeps a challenge play count, loaded from PlayerPrefs at start and saved on disable only when it
 * beats the stored best.
 */
using UnityEngine;
public class ChallengeAttempts : MonoBehaviour
{
	public int Challengescore;
	public int ChallengehighScore;
	private string ChallengehighScoreKey = "ChallengeHighScore";
	private string ChallengePlayCountKey = "ChallengePlayCounter";
	public GUIText ChallengeImage;
	public GUIText AttemptsText;
	private void ChallengeTakenResetScores()
	{
		PlayerPrefs.DeleteKey(this.ChallengehighScoreKey);
		PlayerPrefs.DeleteKey(this.ChallengePlayCountKey);
		// Removes every stored preference, not just the two challenge keys.
		PlayerPrefs.DeleteAll();
	}
	private void CountingPlaysChallenge()
	{
		this.Challengescore++;
		// The log depends on the loaded best reaching 6, not on the current count.
		if (this.ChallengehighScore >= 6)
		{
			UnityEngine.Debug.Log("CHALLENEGE COMPLETE ");
		}
	}
	private void Start()
	{
		this.Challengescore++;
		// Missing keys read as 0.
		this.ChallengehighScore = PlayerPrefs.GetInt(this.ChallengehighScoreKey, 0);
		this.Challengescore = PlayerPrefs.GetInt(this.ChallengePlayCountKey, 0);
	}
	private void OnDisable()
	{
		// With a stored best of 3 and a count of 4, both keys become 4.
		if (this.Challengescore > this.ChallengehighScore)
		{
			PlayerPrefs.SetInt(this.ChallengehighScoreKey, this.Challengescore);
			PlayerPrefs.SetInt(this.ChallengePlayCountKey, this.Challengescore);
			PlayerPrefs.Save();
		}
	}
}
