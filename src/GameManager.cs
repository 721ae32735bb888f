/*
 * Runs the session flow and HUD. At start it loads the saved score and level from PlayerPrefs,
 * builds the first level and shows the menu. Gameplay code reports progress through StageCompleted
 * and NextLevel, which update the stage indicators, regenerate the level and save progress. The
 * Score and Level setters push each value to its text and trigger a "Change" animation. The
 * remaining methods switch panels, pause through the time scale and request interstitial ads.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : Singleton<GameManager>
{

    public static GameManager instance;
    public int stagesCompleted;
    /// <summary>
    /// The setter writes the field and the text every time, but triggers the animation only when
    /// the animator is active and enabled, so a hidden HUD still gets the new number.
    /// </summary>
    public int Score
    {
        get
        {
            return score;
        }
        set
        {
            score = value;
            scoreText.text = score.ToString();
            if (scoreAnim.isActiveAndEnabled)
            {
                scoreAnim.SetTrigger("Change");
            }
        }
    }

    /// <summary>
    /// Shows both the current and the following level number: setting 4 displays 4 and 5.
    /// </summary>
    public int Level
    {
        get
        {
            return level;
        }
        set
        {
            level = value;
            currentLevelText.text = level.ToString();
            nextLevelText.text = (level + 1).ToString();
            if (curLvlAnim.isActiveAndEnabled)
            {
                curLvlAnim.SetTrigger("Change");
            }
            if (nextLvlAnim.isActiveAndEnabled)
            {
                nextLvlAnim.SetTrigger("Change");
            }
        }
    }
    /// <summary>
    /// These public backing fields bypass the text and animation refresh if written directly rather
    /// than through Score and Level.
    /// </summary>
    public int level = 1;
    public int score;
    public PropStyleData styleData;
    [Header("UI")]
    public GameObject gameOverPanel;
    public GameObject menuPanel;
    public GameObject gamePanel;
    public GameObject quitPanel;
    public GameObject quitButton;
    public GameObject NotIcon;
    public GameObject pause;
    public GameObject restart;
    [Space]
    public GameObject startButton;
    public TextMeshProUGUI currentLevelText;
    public TextMeshProUGUI nextLevelText;
    public Image[] stageProgress;
    public Color completedColor;
    public TextMeshProUGUI scoreText;
    public GameObject PauseButton;


    [Header("Animators")]
    [SerializeField] private Animator menuAnim;
    [SerializeField] private Animator scoreAnim;
    [SerializeField] private Animator curLvlAnim;
    [SerializeField] private Animator nextLvlAnim;
    [SerializeField] private Animator[] stageAnims;

    private LevelGenerator levelGenerator;
    private Player player;
    [HideInInspector]
    public ScoreCounter lastCounter;

    private LevelTheme levelTheme;

    /// <summary>
    /// Start uses these lookups, and Unity runs Start only after every Awake in the scene.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        instance = this;
        levelGenerator = FindObjectOfType<LevelGenerator>();
        player = FindObjectOfType<Player>();
        levelTheme = FindObjectOfType<LevelTheme>();
    }

    private void Update()
    {
        Input.GetKeyDown(KeyCode.Escape);
    }
    private void Start()
    {
        if (ServicesManager.instance != null)
        {
            ServicesManager.instance.InitializeAdmob();
            ServicesManager.instance.InitializeUnityAds();
        }
        levelGenerator.ResetLevel();
        levelGenerator.GenerateLevel();
        ShopManager.Instance.UpdateMoney();
        // Assigned through the properties so the saved values reach the HUD; with no saved keys,
        // score is 0 and level is 1.
        Score = PlayerPrefs.GetInt("score", 0);
        Level = PlayerPrefs.GetInt("level", 1);
        quitButton.SetActive(true);
        menuPanel.SetActive(true);
        gamePanel.SetActive(false);

    }


    /// <summary>
    /// With stagesCompleted 2, images 0 and 1 get completedColor and image 2 turns white, then
    /// stageAnims[1] fires. stageProgress needs at least three entries, and stageAnims needs an
    /// entry at stagesCompleted - 1.
    /// </summary>
    private void UpdateLevelProgress()
    {
        for (int i = 0; i < 3; i++)
        {
            stageProgress[i].color = i + 1 <= stagesCompleted ? completedColor : Color.white;
        }
        if (stagesCompleted > 0 && stageAnims[stagesCompleted - 1].isActiveAndEnabled)
        {
            stageAnims[stagesCompleted - 1].SetTrigger("Change");
        }
    }
    public void StageCompleted()
    {
        stagesCompleted++;
        SoundManager.Instance.StageComplete();
        UpdateLevelProgress();
    }

    public void NextLevel()
    {
        levelTheme.NewTheme();
        levelGenerator.ResetLevel();
        levelGenerator.GenerateLevel();
        SoundManager.Instance.LevelComplete();
        Level++;
        // Reset before UpdateLevelProgress so all three indicators go white; at zero no stage
        // animation fires.
        stagesCompleted = 0;
        UpdateLevelProgress();
        // Score and level are saved only here, so points earned inside an unfinished level are not
        // persisted.
        PlayerPrefs.SetInt("score", score);
        PlayerPrefs.SetInt("level", level);
    }

    public void StartGame()
    {
        player.Move();
        player.EnterTunnel();
        menuAnim.SetTrigger("Out");
        gamePanel.SetActive(true);
        quitButton.SetActive(false);
        PauseButton.SetActive(true);
        ShopManager.Instance.UpdateMoney();
    }

    public void GameOver()
    {
        AdManagero.instance.InterstitialAd("YOUR_INTERSTITIAL_AD_ID");
        gameOverPanel.SetActive(true);
        SoundManager.Instance.Lost();
        PauseButton.SetActive(false);
    }

    public void WatchAds()
    {
        AdManagero.instance.CallMoneyAds();

    }

    /// <summary>
    /// lastCounter is set elsewhere; when it is present, its gates reopen so play continues from
    /// that point.
    /// </summary>
    public void Revive()
    {
        PauseButton.SetActive(true);
        gameOverPanel.SetActive(false);
        if (lastCounter != null)
        {
            lastCounter.OpenGates();
        }
    }

    public void ShowStartButton()
    {
        startButton.SetActive(true);
    }

    public void Restart()
    {
        // LoadScene finishes on a later frame, so the ad request below still runs in the current
        // scene.
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        AdManagero.instance.InterstitialAd("YOUR_INTERSTITIAL_AD_ID");
    }

    /// <summary>
    /// Time.timeScale 0 means paused: the call either resumes at 1 and swaps the pause and restart
    /// objects, or freezes time and requests an ad.
    /// </summary>
    public void Pause()
    {
        if (Time.timeScale == 0f)
        {
            pause.SetActive(false);
            restart.SetActive(true);
            Time.timeScale = 1f;
        }
        else
        {
            restart.SetActive(false);
            pause.SetActive(true);
            Time.timeScale = 0;
            AdManagero.instance.InterstitialAd("YOUR_INTERSTITIAL_AD_ID");
        }
    }

    public void ShowQuitPanel()
    {
        quitPanel.SetActive(true);
        AdManagero.instance.InterstitialAd("YOUR_INTERSTITIAL_AD_ID");
    }

    public void CloseQuitPanel()
    {
        quitPanel.SetActive(false);
    }

    public void GameQuits()
    {
        Application.Quit();
    }

    public void NotCionClosePanel()
    {
        NotIcon.SetActive(false);
    }

    public void UpdateMoney()
    {
        // The money refresh runs before the scene reload takes effect.
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        ShopManager.Instance.UpdateMoney();
    }
}
