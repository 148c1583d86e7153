/*
 * A persistent singleton that drives the round flow and global time control. The first instance
 * survives scene loads and later copies destroy themselves; on each load it resets round counters
 * and chooses music. Time.timeScale is eased on every OnGUI call toward wantedTimeScale, which
 * SetTimeScale, the pause keys and the explosion camera all set. DestroyCar either simulates the
 * other players' results when the player dies or ends the round once every AI car is gone.
 * FinishLevel then settles the tournament, shows a win or loss screen and updates reputation.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;

public class GameManager : MonoBehaviour
{
    /* SINGLETON */
    //#############################################################################################

    private CamSmoothFollow camSmoothFollow;
    public static GameManager instance;
    private GUIText globalMensage;
    public bool levelFinished = false;
    private float counter = 0;

    //Material for Transparency
    public Material carTransparencyMaterial;

    //Guardar a resolucao original do jogo
    public Resolution originalGameResolution;
    
    //Pause the game
    public bool paused;

    //If the unlock item screen is active
    public bool unlockItemScreenState;

    public bool crashTestEnabled;


    //On Level Was Loaded
    public void OnLevelWasLoaded(int level)
    {
        // Runs on every load because the object persists. The counters reset here so each round
        // starts with no destroyed cars.
        if (Application.loadedLevelName == "Garage")
        {
            AudioManager.PlayTheme("mainmenu", true);
        }

        if (Application.loadedLevelName == "Game")
        {
            ComplexDestructible.ResetChairsAndPoles();
            AudioManager.PlayTheme("level", true);
        }

        levelFinished = false;
        carsDestroyedByPlayer.Clear();
        detroyedAiCars = 0;
    }

    public void Awake()
    {
        unlockItemScreenState = false;

        SetPauseEnabled(true);

        // Resolution is a struct, so a height of zero means nothing was stored yet; the screen
        // resolution is captured only at first start.
        if (originalGameResolution.height == 0)
        {
            originalGameResolution = Screen.currentResolution;
        }

        // The first GameManager becomes the singleton and survives scene loads. Any later one,
        // such as a copy in a reloaded scene, is destroyed in the else branch.
        bool isSingleton = false;
        //Singleton
        if (instance == null)
        {
            instance = this;
            instance.globalMensage = gameObject.GetComponentInChildren<GUIText>();
            if (globalMensage)
                instance.globalMensage.enabled = false;

            DontDestroyOnLoad(gameObject);

            //Load Language setting from PlayerPrefs. if it doesnt exist. checks system language.
            isSingleton = true;    
            LanguageManager.LangPlayerPrefCheck();
        }

        if (isSingleton)
        {
            if (Application.loadedLevelName == "Garage")
            {
            }

            // When the game starts directly in the Game scene, the radar is marked paused and a
            // tournament round starts at once.
            if (Application.loadedLevelName == "Game")
            {
                MinimapRadar.instance.isPaused = true;
                TournamentManager.instance.StartRound(11);
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    public void Start()
    {
        if (Application.loadedLevelName == "Game")
        {
            camSmoothFollow = CamSmoothFollow.instance;
            if (camSmoothFollow == null)
                Debug.Log("Não foi possível encontrar o script CamSmoothFollow da Câmera \"MainCamera\"");
        }
    }

    #region PauseGames
    /// <summary>
    /// O timescale irá alterar a camera, o script de pause deverá gerenciar a mudança. 
    /// </summary>

    private float wantedTimeScale = 1.0f;
    /// <summary>
    /// Higher damping reaches the target time scale faster. The explosion camera drops it to 0.3
    /// for a slow recovery.
    /// </summary>
    private float timeScaleDamping = 4.0f;
   
	//Controla timeScale, manipulando esse valor, as coisas aceleram ou desaceleram
	public void OnGUI()
	{
		// Moves a fixed fraction toward the target on each call. Example: from 1.0 toward 0.0 with
		// fixedDeltaTime 0.02 and damping 4, each call keeps 92 percent: 1.0, 0.92, 0.846. A lerp
		// never lands exactly, so values within 0.01 of 1 or 0 are snapped. OnGUI can run several
		// times per frame, so the speed depends on GUI events.
		Time.timeScale = Mathf.Lerp(Time.timeScale, wantedTimeScale, Time.fixedDeltaTime * timeScaleDamping);
		if (Time.timeScale > 0.99f && Time.timeScale < 1.0f && wantedTimeScale == 1.0f)
			Time.timeScale = 1.0f;
		else if (Time.timeScale < 0.01f && Time.timeScale > 0.0f && wantedTimeScale == 0.0f)
			Time.timeScale = 0.0f;
		
		if (Application.loadedLevelName == "Game")
		{
            if (keyEnabled == true)
            {
                if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P))
                {
                    keyEnabled = false;

                    // In the tutorial the key first skips a running camera animation. Otherwise it
                    // toggles the pause screen in normal rounds, or the quit confirmation in the
                    // tutorial, with the radar's isPaused flag serving as the shared pause state.
                    if (TournamentManager.instance.isTutorial() && TutorialCameraAnimation.instance.IsRunning())
                    {
                        TutorialCameraAnimation.instance.SkipAnimation();
                    }
                    else if (IsPauseEnabled())
                    {
                        if (!TournamentManager.instance.isTutorial())
                        {
                            if (!MinimapRadar.instance.isPaused)
                            {
                                ScreenManager.instance.ShowScreen("Pause", true, 0);
                                MissionPause.instance.HideMissonCompleteTexture();
                                MissionPause.instance.ShowMissonCompleteTexture();
                                PauseGame();
                            }
                            else
                            {
                                ScreenManager.instance.HideScreen("Pause");
                                UnpauseGame();
                            }
                        }
                        else
                        {
                            if (!MinimapRadar.instance.isPaused)
                            {
                                // Sets the target directly rather than calling PauseGame, so time
                                // eases toward zero while the quit prompt shows instead of the
                                // pause screen.
                                instance.wantedTimeScale = 0.0f;
                                ScreenManager.instance.ShowScreen("Confirmation_Quit", false, 0);
                                MinimapRadar.instance.isPaused = true;
                            }
                            else
                            {
                                instance.wantedTimeScale = 1.0f;
                                ScreenManager.instance.HideScreen("Confirmation_Quit");
                                MinimapRadar.instance.isPaused = false;
                                print("HideScreen Confirmation_Quit");
							}

                        }

                    }
                }
            }
			else
			{
                // After a key press, input stays locked while each OnGUI call adds 0.05. Unlocking
                // therefore takes 30 calls (1.5 / 0.05), not a fixed time.
                counter += increase;
                if (counter >= MAX_ELAPSED_TIME)
                {
					keyEnabled = true;
					counter = 0;
				}
			}

        }
    }
  
    /// <summary>
    /// FinishLevel clears this so the pause key does nothing after a round ends.
    /// </summary>
    private bool pauseEnabled = false;

	private bool keyEnabled = true;
    private float MAX_ELAPSED_TIME = 1.5f;
    private float increase = 0.05f;

    public void SetPauseEnabled(bool enabled)
    {
        pauseEnabled = enabled;
    }

    public bool IsPauseEnabled()
    {
        return (pauseEnabled);
    }
	#endregion

    public bool IsObjectAvailable(EquipmentType type, int equipmentStage)
    {
        int[] obtainedItems = PlayerPrefsManager.instance.GetObtainedEquipmentsByType(type);

        for (int index = 0; index < obtainedItems.Length; ++index)
        {
            if (obtainedItems[index] == equipmentStage)
                return true;
        }

        return false;
    }

    #region DestroyCar
    public List<CarEntity> carsDestroyedByPlayer = new List<CarEntity>();
    public int detroyedAiCars = 0;
    /// <summary>
    /// Stores the round time for the destroyed car's player. An AI loss raises the count; the
    /// player's loss simulates the others' results and starts FinishLevel. If the count also
    /// reaches the AI car total, FinishLevel starts again, and its levelFinished guard stops the
    /// second run.
    /// </summary>
    public void DestroyCar(Player player, bool isAI = true)
    {
        player.SetRoundTime(TournamentManager.instance.GetRoundTime());

        if (isAI)
        {
            detroyedAiCars++;
        }
        //Player destroyed
        else
        {
            SimulateEndRound();

            Debug.Log("EndRound");
			StartCoroutine(FinishLevel());
        }
            
        //IA destroyed
        if(detroyedAiCars == CarMain.instance.aiCars.length)
        {
            //Todos os outros carros foram destruídos.
            Debug.Log(detroyedAiCars + "                                       " + CarMain.instance.aiCars.length);
			Debug.Log("EndRound2");
            StartCoroutine(FinishLevel());

        }
    }

    /// <summary>
    /// Gives each surviving opponent a random time between the player's time and that time plus
    /// 100, and a random cash amount derived from the player's cash.
    /// </summary>
    public void SimulateEndRound()
    {
        float playerTime = PlayersManager.instance.GetPlayer().GetRoundTime();

        float playerMoney = PlayersManager.instance.GetPlayer().GetCurrentSceneCash();

        ArrayList playerList = new ArrayList();
        ArrayList timeList = new ArrayList();

        //Simula a atigiu o objectiveReward ou não.
        foreach (Player p in PlayersManager.instance.GetPlayers())
        {
            if (p != null)
            {
                // Includes players whose big avatar differs from the player's, plus the one with
                // id 0, and skips destroyed cars.
                if (p.GetAvatar().bigAvatar != PlayersManager.instance.GetPlayer().GetAvatar().bigAvatar || p.GetId() == 0)
                {

                    if (p.GetCarEntity() != null && !p.GetCarEntity().isDestroyed())
                    {
                        timeList.Add(UnityEngine.Random.Range(playerTime, playerTime + 100));
                        playerList.Add(p);
                    }
                }
            }
        }

        // Times and players are sorted separately, so the i-th smallest time goes to the i-th
        // player in Player's sort order. ArrayList.Sort needs Player to implement IComparable.
        timeList.Sort();
        playerList.Sort();

        // Example: with 2500 player cash the floor is 25, and the first draw is an int from 25 to
        // 35, say 30, giving 3000. The next floor becomes 30, so amounts never decrease down the
        // list.
        float minValue = playerMoney/100;

        //Sorteia a grana dos jogadores.
        for (var i = 0; i < playerList.Count; i++)
        {
            var randomNumber = (int)UnityEngine.Random.Range(minValue, minValue + 10);
            (playerList[i] as Player).SetRoundTime((float)timeList[i]);

            (playerList[i] as Player).RestartCurrentSceneCash();
            (playerList[i] as Player).AddSceneCash(randomNumber * 100, 0);

            minValue = randomNumber;
        }


    }

    public IEnumerator FinishLevel()
    {

        // The first call sets levelFinished so repeat calls exit. OnLevelWasLoaded clears it for
        // the next round.
        if (levelFinished)
        {
            yield break;
        }
        levelFinished = true;

        SetPauseEnabled(false);

		PlayersManager.instance.GetPlayer().SetRoundTime(TournamentManager.instance.GetRoundTime());

        yield return new WaitForSeconds(0.1f);
        this.globalMensage.enabled = false;
        detroyedAiCars = 0;
        levelFinished = true;
        TournamentManager.instance.DoTournament();


        TournamentManager.instance.FinishRound();

        yield return new WaitForSeconds(0.1f);
        

        // The screens show only while time is not frozen. Each wait is 2 times timeScale in scaled
        // time; at scale 0.5 that is 1 scaled second, about two real seconds.
        if (Time.timeScale > 0)
        {
            if (TournamentManager.instance.PlayerHasWon())
            {
                AudioManager.PlayTheme("level_complete", false);

                PlayersManager.instance.GetPlayer().GetCarEntity().SetInputEnabled(false);
                if (!TournamentManager.instance.isTutorial())
                {
                    ScreenManager.instance.ShowScreen("Win Screen", true);

                    yield return new WaitForSeconds(2 * Time.timeScale);

                    ScreenManager.instance.HideScreen("Win Screen");

                }
            }
            else
            {
                AudioManager.PlayTheme("level_failed", false);

                ScreenManager.instance.ShowScreen("Loose Screen", true, 0);
                yield return new WaitForSeconds(2 * Time.timeScale);
                ScreenManager.instance.HideScreen("Loose Screen");
            }
        }

        StartCoroutine(ReputationManager.EndRoundReputation());

        yield return null;
    }

    #endregion

    #region CarExplosionCamera
    public void SetCarExplosionCamera()
    {
        StartCoroutine(SetCarExplosionCameraCoroutine());
    }

    /// <summary>
    /// Zooms the camera out and drops time toward 0.2 for one scaled second, then lets it recover
    /// slowly for another second. The divisions at the end undo the multiplications, so both halves
    /// must run to restore the camera.
    /// </summary>
    private IEnumerator SetCarExplosionCameraCoroutine()
    {
        if (camSmoothFollow)
        {
            camSmoothFollow.distanceDamping *= 4;
            camSmoothFollow.distance *= 3;
            camSmoothFollow.height *= 3;
            timeScaleDamping = 4;
            wantedTimeScale = 0.2f;
            yield return new WaitForSeconds(1);
            timeScaleDamping = 0.3f;
            wantedTimeScale = 1.0f;
            yield return new WaitForSeconds(1);
            timeScaleDamping = 4;
            camSmoothFollow.distanceDamping /= 4;
            camSmoothFollow.distance /= 3;
            camSmoothFollow.height /= 3;
        }
        else
            yield break;
    }
    #endregion

    //Reinicia a posição do carro que entrar no trigger
    public void OnTriggerEnter(Collider collider)
    {
        CarEntity ce = collider.transform.root.GetComponent<CarEntity>();
        if (ce != null)
        {
            ce.RestartPosition();
        }
    }
    #region Load
    /// <summary>
    /// Static so it works without a GameManager; it borrows GameManager, or else
    /// PresentationManager, to run coroutines. When GameManager exists, the time scale is reset at
    /// once and car input and effects are cleared before loading.
    /// </summary>
    public static IEnumerator LoadScene(string sceneName, Action callAfterLoad = null, bool showLoading = true)
    {
        MonoBehaviour monoScript = null;
        if (instance != null)
        {
            monoScript = instance;
            instance.SetTimeScale(1, true);
            if (PlayersManager.instance)
            {
				PlayersManager.instance.DisableAllCarsInput(false);
				//garantir cars sem emp
				PlayersManager.instance.GetPlayer().GetCarEntity().DeactivateReceivedEMP();
                //garantir esconder nome dos powerups
                PowerUpsOverNitro.instance.HidePowerUpName();
            }
        }
        else if (PresentationManager.instance != null)
        {
            monoScript = PresentationManager.instance;
        }
        else
        {
            Debug.LogError("Não foi encontrado nenhuma instância de script MonoBehaviour para utilizar na mudança de cena. Favor verificar.");
        }
        // Waits only if the loading screen was actually shown, giving it time to appear before the
        // load.
        if (showLoading && ScreenManager.instance != null && ScreenManager.instance.ShowScreen("LoadingSceneScreen", true))
            yield return new WaitForSeconds(0.5f * Time.timeScale);

        if (Application.CanStreamedLevelBeLoaded(sceneName))
        {
            monoScript.StartCoroutine(FinallyLoadLevel(sceneName, callAfterLoad));
        }
        else
        {
            monoScript.StartCoroutine(LoadSceneWhenReady(monoScript, sceneName, callAfterLoad));
        }
    }
    public static IEnumerator LoadSceneWhenReady(MonoBehaviour monoScript, string sceneName, Action callAfterLoad = null)
    {
        // Polls every 0.1 scaled seconds by starting a new copy of itself until the scene has
        // fully streamed, then loads it.
        if (Application.GetStreamProgressForLevel(sceneName) == 1)
        {
            monoScript.StartCoroutine(FinallyLoadLevel(sceneName, callAfterLoad));
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
            monoScript.StartCoroutine(LoadSceneWhenReady(monoScript, sceneName, callAfterLoad));
            yield break;
        }
    }
    private static IEnumerator FinallyLoadLevel(string sceneName, Action callAfterLoad = null)
    {
        // The callback runs half a second after LoadLevel, once the new scene has started.
        Application.LoadLevel(sceneName);
        yield return new WaitForSeconds(0.5f);
        if (callAfterLoad != null)
            callAfterLoad();
    }
    #endregion
    #region timeScale
    /// <summary>
    /// Without instant, this only sets the target that OnGUI eases toward; instant also applies it
    /// to Time.timeScale right away.
    /// </summary>
    public void SetTimeScale(float timeScale, bool instant = false)
    {
        if (instant)
        {
            Time.timeScale = timeScale;
        }
        wantedTimeScale = timeScale;
    }

    //Controle de timeScale por botão de PAUSE, PLAY.
    public void PauseGame()
    {
        SetTimeScale(0.0f);
        // The radar's isPaused flag is what the pause key reads to decide whether to show or hide
        // the pause screen.
        MinimapRadar.instance.isPaused = true;
    }
    public void UnpauseGame()
    {
        SetTimeScale(1.0f);
        MinimapRadar.instance.isPaused = false;
    }
    #endregion

    /// <summary>
    /// Channels are written as 0–255 values divided by 255 to fit Color's 0–1 range.
    /// </summary>
    public Color normalRimColor = new Color(44.0f / 255, 36.0f / 255, 29.0f / 255);
    public Color shieldRimColor = new Color(99.0f / 255, 189.0f / 255, 245.0f / 255);
    public Color nitroRimColor = new Color(244.0f / 255, 60.0f / 255, 54.0f / 255);
    public Color empRimColor = new Color(252.0f / 255, 221.0f / 255, 55.0f / 255);
    public Color doubleDamageRimColor = new Color(198.0f / 255, 61.0f / 255, 216.0f / 255);
    public float restartTimer = 5.0f;
}
