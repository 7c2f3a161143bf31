/*
 * Drives the in-game HUD and end-of-level screens from the GameManager, PlayerController and
 * WeaponController it finds at start. Each frame, Update writes kills, score, health, ammo and
 * reload progress into text fields. Each physics step, EndGame checks kills against the
 * LevelLoader target and, once, shows results, marks the level cleared and saves coins in
 * PlayerPrefs. Button handlers cycle weapon icons, pause by setting Time.timeScale, and return to
 * the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class GameUI : MonoBehaviour {

    //panel
    public GameObject EndGamePanel;
    public GameObject GameOverPanel;
    public GameObject PausePanel;
    public GameObject LoadingPanel;


    public GUISkin skin;
    public Texture2D Logo;
    public int Mode = 0;

    //---Text UI
    public Text TotalKill, Scores, Health, AmmoCount, RealoadProgress;
    public GameObject CriticalAlert;

    //end game
    public Text EndScores, EndKilled, EndBonus, EndCoinsEarned;


    //weapon control
    public GameObject[] WeaponIcon;
    private int currentweaponIndex;

    // references
    internal GameManager game;
    internal PlayerController play;
    internal WeaponController weapon;
    internal AIController aicontrol;


    public Transform BlackSmooke;

    /// <summary>
    /// The defaults of 1 are replaced in Start from the LevelLoader, and difficulty becomes part of
    /// the cleared-level PlayerPrefs key.
    /// </summary>
    int targetToKill=1,difficulty=1;


    void Start()
    {
        game = (GameManager)FindObjectOfType(typeof(GameManager));
        play = (PlayerController)FindObjectOfType(typeof(PlayerController));
        weapon = play.GetComponent<WeaponController>();
        targetToKill = GameObject.Find("LevelLoader").GetComponent<LevelLoader>().targetToKill;
        difficulty = GameObject.Find("LevelLoader").GetComponent<LevelLoader>().difflevel;
    }

    void Update()
    {
        TotalKill.text = "Killed : " + game.Killed.ToString() + "/" + targetToKill.ToString();
        Scores.text = "Scores : " + game.Score.ToString();

        int totalHealth = play.GetComponent<DamageManager>().HP;
        Health.text = "HEALTH : " + totalHealth.ToString();
        AmmoCount.text = weapon.WeaponLists[weapon.CurrentWeapon].Ammo.ToString();

        // The reload text shows only while the current weapon has no ammo and ReloadingProcess is
        // above zero, and is hidden otherwise.
        if (weapon.WeaponLists[weapon.CurrentWeapon].Ammo <= 0 && weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess > 0)
        {
            GameObject.Find("RelaodingProgress").GetComponent<Text>().enabled = true;
            // Progress is the complement of ReloadingProcess: a value of 0.25 gives floor(0.75 ×
            // 100), shown as Reloading 75%.
            RealoadProgress.text = "Reloading " + Mathf.Floor((1.0f - weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess) * 100).ToString() + "%";
        }
        else
            GameObject.Find("RelaodingProgress").GetComponent<Text>().enabled = false;
    }

    void FixedUpdate()
    {
        EndGame();
    }

    public void EndGame()
    {
        // The results show once, when kills reach the target. FixedUpdate calls this check
        // on every physics step.
        if (game.Killed >= targetToKill && !EndGamePanel.activeSelf)
        {
            EndGamePanel.SetActive(true);
            // The key joins the name and difficulty, so difficulty 2 writes isLvCleared2.
            PlayerPrefs.SetInt("isLvCleared"+difficulty,1);
            Debug.Log("isLvCleared"+difficulty);
            GameObject.Find("LevelLoader").GetComponent<LevelLoader>().destroyThis();

            EndKilled.text = "Enemy Killed : " + game.Killed.ToString() + "/" + targetToKill.ToString();
            EndScores.text = "Your Coins Earned : " + game.Score;
            EndBonus.text = "Bonus Coins : " + game.Killed.ToString();
            // The bonus is one coin per kill: 120 score with 10 kills gives 130 coins, added to
            // the saved totalCoins, which reads as 0 when unset.
            int totalScore = game.Score+game.Killed;
            EndCoinsEarned.text = "Your Coins Earned : "+totalScore.ToString();
            PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins")+totalScore);

            GameObject.Find("PlayAgain").SetActive(false);
        }

        // This runs every physics step, even after the end. The alert turns on below 40 HP, and
        // nothing here turns it off.
        int totalHealth = play.GetComponent<DamageManager>().HP;
        if (totalHealth < 40)
            CriticalAlert.SetActive(true);
    }

    public void onGameOver()
    {
        GameOverPanel.SetActive(true);
    }

    public void cangeWeapon()
    {
        play.changeWeapon();
        // The index wraps around: with three icons, 2 advances to 3 and resets to 0, and then only
        // that icon stays active.
        currentweaponIndex++;
        if (currentweaponIndex >= WeaponIcon.Count())
            currentweaponIndex = 0;
        WeaponIcon[currentweaponIndex].SetActive(true);

        for (int i = 0; i < WeaponIcon.Count(); i++)
            if (i != currentweaponIndex)
                WeaponIcon[i].SetActive(false);
        
    }

    public void LaunchWeapon()
    {
        play.launchWeapon();
    }

    public void switchCamera()
    {
        play.changeCamera();
    }

    public void pauseButton()
    {
        // Pausing is refused once the results panel is showing.
        if (EndGamePanel.activeSelf == true)
            return;
        PausePanel.SetActive(true);
        // A time scale of 0 also halts FixedUpdate, so EndGame stops checking while paused.
        Time.timeScale = 0;
    }
    public void resumeButton()
    {
        PausePanel.SetActive(false);
        Time.timeScale = 1;
    }
    public void backToMainButton()
    {
        // Time is restored first, so the menu does not load frozen when leaving from the pause
        // panel.
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
        LoadingPanel.SetActive(true);
    }
    public void jet_roll()
    {
        Animator anim = GameObject.Find("F16_Fighter").GetComponent<Animator>();
        anim.Play("Jet_Roll");
    }
    public void OnGUI()
    {
        //gui
        if (skin) GUI.skin = skin ;

        switch (Mode){
        case 0: //ready
            if(Input.GetKeyDown(KeyCode.Escape))
            Mode = 2;

            // In mode 0, the player is marked active on every GUI event or looked up again if it
            // is missing.
            if (play)
                play.Active = true;
            else
            {
                play = (PlayerController)FindObjectOfType(typeof(PlayerController));
                weapon = play.GetComponent<WeaponController>();
            }
            break;
            
        } //mode
        
    } //gui
}
