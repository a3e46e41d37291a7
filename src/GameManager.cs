/*
 * Keeps one persistent manager that drives a state machine of screen objects. GetAllNguiPanels
 * must run before states are used: it collects tagged panels under the UI root, hiding each,
 * resets to INITIAL and builds one GameState per enum value. Update and FixedUpdate forward to the
 * active state's object, while ChangeState calls Exit on the old state and Init on the new. A
 * purchase result is passed on to the game play controller, and on Start a full-screen promo image
 * is shown when online and a landscape path is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

public class GameManager : MonoBehaviour
{
    public enum State
    {
        INITIAL = 0,
        MAIN_MENU = 1,
        GAME_PLAY = 2,
        GAME_OVER = 3,
        CHARACTER_SELECTION = 4,
        HELP = 5,
        SETTING = 6,
        STORE = 7,
        COIN_STORE = 8,
        LOADING = 9,
        BONUS = 10,
        GAME_OBJECTIVE = 11,
        LEVEL_SELECTION = 12,

    };
    State activeState, previousState;
    /// <summary>
    /// Static flag shared by every GameManager; once set, any later copy destroys its own object in
    /// Init.
    /// </summary>
    private static bool instanceFound = false;

    public bool IsGamePause { get; set; }

    public static GameManager Instance { get; private set; }

    /// <summary>
    /// Indexed by (int)State; the INITIAL slot stays null because MakeGameStates fills every other
    /// slot.
    /// </summary>
    public GameState[] gameState;
    /// <summary>
    /// Maps panel object name to panel GameObject; Hashtable.Add throws on a duplicate key, so
    /// tagged panels under the root need distinct names.
    /// </summary>
    public Hashtable UIPanels;
  
    public GameObject UiRoot;
    public List<GameObject> UIPanelList = new List<GameObject>();

     //for gamePlay

    public GameObject GamePlayControllerGO;
    private GamePlayController gamePlayController;

    //for character Selection
    public CharacterSelectionController characterSelectionController;
   

    public int GetTotalGameState
    {
        // Counts the enum names, 13 here, which matches the array size only while the State values
        // run 0 to 12 without gaps.
        get { return Enum.GetNames(typeof(State)).Length; }
    }

    public GameObject NGUIRootPanel { get; set; }

    public State GetCurrentActiveState
    {
        get { return activeState; }
    }

    void Awake()
    {
        Init();
    }


    void Start()
    {
        DisplayCrossPromo();
    }

    void Update()
    {
        // Dispatches each frame to the active state's object, so the array must already be built
        // by GetAllNguiPanels.
        gameState[(int)activeState].Update();
    }

    void FixedUpdate()
    {
        gameState[(int)activeState].FixedUpdate();
    }

    /// <summary>
    /// The first manager keeps itself and survives scene loads; DontDestroyOnLoad on the component
    /// applies to its whole game object.
    /// </summary>
    void Init()
    {
        if (instanceFound == true)
        {
            Destroy(gameObject);                       
            return;
        }
        else
        {
            instanceFound = true;
        }
        if (Instance == null)
            Instance = this;
        DontDestroyOnLoad(this);
    }

    public void GetAllNguiPanels()
    {
        UIPanels = new Hashtable();
        // Clearing the list lets a repeated call collect the panels afresh instead of adding them
        // twice.
        UIPanelList.Clear();
        UIPanels.Clear();
        GetAllComponents();
        // Starting at INITIAL makes the next ChangeState skip Exit, since that slot holds no state
        // object.
        activeState = State.INITIAL;
        gameState = new GameState[GetTotalGameState];
        MakeGameStates();
    }

    public void GetAllComponents()
    {
        // GameObject.Find only returns an active object; if none is named UGUI Root, no panels are
        // collected and both collections stay empty.
        UiRoot = GameObject.Find("UGUI Root");
        if (UiRoot != null)
        {

            // Only direct children are visited, and each one tagged MenuSystem is recorded and
            // then deactivated.
            foreach (Transform eachChild in UiRoot.transform)
            {
                if (eachChild.gameObject.tag.Equals("MenuSystem"))
                {
                    UIPanels.Add(eachChild.gameObject.name, eachChild.gameObject);
                    UIPanelList.Add(eachChild.gameObject);
                    eachChild.gameObject.SetActive(false);
                }
            }
        }
    }

    void MakeGameStates()
    {
        gameState[(int)State.MAIN_MENU] = new MainMenu();
        gameState[(int)State.GAME_PLAY] = new GamePlay();
        gameState[(int)State.GAME_OVER] = new GameOver();
        gameState[(int)State.CHARACTER_SELECTION] = new CharacterSelection();
        gameState[(int)State.HELP] = new Help();
        gameState[(int)State.SETTING] = new Setting();
        gameState[(int)State.COIN_STORE] = new CoinStore();
        gameState[(int)State.STORE] = new Store();
        gameState[(int)State.LOADING] = new Loading();
        gameState[(int)State.BONUS] = new Bonus();
        gameState[(int)State.GAME_OBJECTIVE] = new GameObjective();
        gameState[(int)State.LEVEL_SELECTION] = new LevelSelection();
    }

    /// <summary>
    /// Example: from MAIN_MENU to GAME_PLAY, MainMenu.Exit runs, previousState becomes MAIN_MENU,
    /// then GamePlay.Init runs.
    /// </summary>
    public void ChangeState(State nextState)
    {
        if (activeState != State.INITIAL)
        {
            gameState[(int)activeState].Exit();
        }
        previousState = activeState;
        activeState = nextState;
        gameState[(int)activeState].Init();
    }

    public void PurchaseSucessFromGamePlay()
    {
        Debug.Log(" PurchaseSucessFromGamePlay mothed started ");
        
        // The component is looked up on each call, so GamePlayControllerGO must be assigned; a
        // missing component just skips the notification.
        gamePlayController = GamePlayControllerGO.GetComponent<GamePlayController>();
        if (gamePlayController != null)
        {
            Debug.Log(" gamePlayController  is not null  ");
            gamePlayController.PurchaseSucess();
        }
    }

  
    #region CrossPromotion
    public Sprite crossPromoTexture;
    public Image crossPromoImage;
    public GameObject panelCrossPromo;
    public void DisplayCrossPromo()
    {
        if (VedioRewardManager.InternetStatus() == true && CrossPromotionManager.Instance.crossPromotionInfo.LandscapeImagePath != null)
        {
            // The sprite spans the whole texture, and Vector2.zero puts its pivot at the
            // lower-left corner.
            crossPromoTexture = Sprite.Create(CrossPromotionManager.Instance.FullScreenLandscapeTexture, new Rect(0, 0, CrossPromotionManager.Instance.FullScreenLandscapeTexture.width, CrossPromotionManager.Instance.FullScreenLandscapeTexture.height), Vector2.zero);
            panelCrossPromo.SetActive(true);
            crossPromoImage.sprite = crossPromoTexture;
        }
    }
    #endregion
}
