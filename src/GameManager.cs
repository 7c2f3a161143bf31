/*
 * Keeps the running score and kill count that GameUI reads, starting both at zero, and passes game
 * over to the GameUI on the GamePlayManager object.
 */
using UnityEngine;


public class GameManager : MonoBehaviour
{
    public int Score;
    public int Killed;
    GameUI gmOverPanel;

	// Use this for initialization
	void Start () {
        Score = 0;
        Killed = 0;

        gmOverPanel = GameObject.Find("GamePlayManager").GetComponent<GameUI>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void AddScore(int score)
    {
        this.Score = this.Score + score;
        // Each AddScore call counts as one kill, whatever points it adds.
        Killed++;
    }



    void OnGUI()
    {

    }

    public void GameOver()
    {
        gmOverPanel.onGameOver();

    }
}
