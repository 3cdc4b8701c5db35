/*
 * Persistent HUD controller that mirrors GameManager's state. Each frame it compares the current
 * state with the last one it handled, and on a change it hides every panel, shows the one for the
 * new state and sets cursor lock and visibility to match. During Play it turns the clock hand from
 * the timer and picks one of four cursors from what the player holds or aims at; during Tutorial,
 * Space steps through the images. Its public methods are UI button handlers that mostly request
 * state changes from GameManager and leave the panel work to the next state check.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Enums.StateMachines;
using Assets.Scripts.Save;
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;

public class HudManager : MonoBehaviour {
    GameManager manager;
    PlayerController owningPlayer;

    public GameObject MainMenuHud;
    public GameObject creditsPanel;
    public GameObject HighScorePanel;
    public List<ScoreMenu> ScoresPanelChilds;

    public GameObject GameOverMenu;
    public GameObject GameOverPlayerName;
    public GameObject GameOverErrorText;
    [SerializeField]
    Text GameOverScoreText;

    public GameObject playHud;
    public GameObject pauseHud;
    public GameObject SettingsHud;

    //cursors
    public GameObject normalCursor;
    public GameObject foundObjectCursor;
    public GameObject dropObjectCursor;
    public GameObject cantDropObjectCursor;


    //tutorial
    public List<GameObject> TutorialImages;
    public int activeImage = 0;

    private GameStates oldState;
    public Transform clockPointer;

    /// <summary>
    /// The singleton guard mirrors GameManager's: the first instance persists across scene loads
    /// and duplicates destroy themselves.
    /// </summary>
    private static HudManager instance;
    void Awake() {
        if(instance == null) {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            DisableAllCursors();
        } else {
            Destroy(this.gameObject);
        }
    }
    void Start() {
        // Relies on GameManager.Awake having already set instance.
        manager = GameManager.instance;
        owningPlayer = manager.player;
        OnStateSwitch();
    }

    void DisableAllCursors() {
        normalCursor.SetActive(false);
        foundObjectCursor.SetActive(false);
        dropObjectCursor.SetActive(false);
        cantDropObjectCursor.SetActive(false);
    }
    void DisbleAllHuds() {
        playHud.SetActive(false);
        pauseHud.SetActive(false);
        SettingsHud.SetActive(false);
        GameOverMenu.SetActive(false);
        MainMenuHud.SetActive(false);
        creditsPanel.SetActive(false);
        GameOverErrorText.SetActive(false);
        DisableAllTutorial();
    }
    void Update() {
        print(Cursor.visible +" : " + Cursor.lockState);
        if(manager == null) {
            manager = GameManager.instance;
        }
        // Until a player is registered the method returns here, so state changes and cursors are
        // not handled before then.
        if(owningPlayer == null) {
            owningPlayer = manager.player;
            if(owningPlayer == null) {
                return;
            }
        }
        if(manager.CurrentState != oldState) {
            OnStateSwitch();
        }


        //switch state update
        switch(manager.CurrentState) {
            case GameStates.Play:
                // The hand turns six degrees per second of timer: 60 seconds points it at -360
                // degrees, a full turn, and 15 seconds at -90.
                clockPointer.localRotation = Quaternion.Euler(0, 0, -(manager.timer * 6));
                CursorUpdate();
                break;
                case GameStates.Tutorial:
                if(Input.GetKeyDown(KeyCode.Space)) {
                    NextTutorialPage();
                }
                break;
        }
    }
    //tutorial
    public void StartTutorial() {
        GameManager.SwitchState(GameStates.Tutorial);
    }
    public void DisableAllTutorial() {
        foreach(GameObject item in TutorialImages) {
            item.SetActive(false);
        }
    }

    public void SubmitHighScore() {
        string post = GameOverPlayerName.GetComponent<InputField>().text;
        // An empty name shows the error text and keeps the game over screen open; otherwise the
        // name is saved and the menu reopens.
        if(post == string.Empty) {
            GameOverErrorText.SetActive(true);
            GameOverErrorText.GetComponent<Text>().text = "Name is not allowed to be empty";
            print("error : " + post);
            return;
        }
        PlayerHighScoreSaver.SaveScore(post);
        print("should be working");
        ReturnToMenu();
    }

    void NextTutorialPage() {
        // Past the last image the tutorial ends in the lobby; with three images, the third Space
        // press switches the state.
        TutorialImages[activeImage].SetActive(false);
        activeImage++;
        if(TutorialImages.Count <= activeImage) {
            GameManager.SwitchState(GameStates.lobby);
            return;
        }
        TutorialImages[activeImage].SetActive(true);
    }
    void CursorUpdate() {
        DisableAllCursors();

        // A held object decides the cursor first, then an aimed-at interactable, and otherwise the
        // normal cursor shows.
        if(owningPlayer.holdingObject != null) {
            // A held object at a local depth of 0.15 or less shows the can't-drop cursor, and
            // anything farther out shows the drop cursor.
            if((owningPlayer.holdingObject as MonoBehaviour).transform.localPosition.z <= GameManager.minItemDistnance) {
                cantDropObjectCursor.SetActive(true);
            } else {
                dropObjectCursor.SetActive(true);
            }
            return;
        }
        if(owningPlayer.hitObjectInterface != null) {
            foundObjectCursor.SetActive(true);
            return;
        }

        normalCursor.SetActive(true);
        return;
    }
    void OnStateSwitch() {
        switch(manager.CurrentState) {
            case GameStates.Play:
                DisbleAllHuds();
                UpdateCursonState(CursorLockMode.Locked, false);
                playHud.SetActive(true);
                break;
            case GameStates.pause:
                UpdateCursonState(CursorLockMode.None, true);
                // All panels are hidden first, so TogglePauseMenu finds the pause panel inactive
                // and opens it.
                DisbleAllHuds();
                TogglePauseMenu();
                break;
            case GameStates.gameOver:
                DisbleAllHuds();
                GameOverMenu.SetActive(true);
                GameOverPlayerName.GetComponent<InputField>().text = string.Empty;
                GameOverScoreText.text = "You got " + manager.score.ToString() + " points in 1 minute!";
                UpdateCursonState(CursorLockMode.None, true);
                break;
            case GameStates.lobby:
                DisbleAllHuds();
                UpdateCursonState(CursorLockMode.None, true);
                MainMenuHud.SetActive(true);
                GenerateHighscore();
                break;
            case GameStates.miniGame:
                DisbleAllHuds();
                UpdateCursonState(CursorLockMode.None, true);
                break;
            case GameStates.Tutorial:
                DisbleAllHuds();
                UpdateCursonState(CursorLockMode.None, false);
                DisableAllTutorial();
                // Restarting the tutorial always begins at the first image, which must exist.
                activeImage = 0;
                TutorialImages[activeImage].SetActive(true);
                break;
        }
        // Recording the handled state stops Update from running this again until GameManager's
        // state changes.
        oldState = manager.CurrentState;
    }

    void UpdateCursonState(CursorLockMode newMode, bool visible) {
        Cursor.lockState = newMode;
        Cursor.visible = visible;
    }


    /// <summary>
    /// Fills highscore rows in list order: with three saved scores and five rows, rows zero to two
    /// show a name and score and rows three and four are hidden. The panel is hidden when no save
    /// exists or the save has no scores.
    /// </summary>
    void GenerateHighscore() {
        List<PlayerScore> _allscores = new List<PlayerScore>();
        //check if there  is data on hight scores
        if(PlayerHighScoreSaver.LoadScore() != null) {
            _allscores = PlayerHighScoreSaver.LoadScore().allScore;
        }
        //no scores
        if(_allscores == null || _allscores.Count <= 0) {
            HighScorePanel.SetActive(false);
            return;
        }
        //scores
        HighScorePanel.SetActive(true);


        //loop over highscore claisses
        for(int i = 0; i < ScoresPanelChilds.Count; i++) {
            //checks of there is data for this highscore
            if(_allscores.Count <= i) {
                //no dat for this score
                ScoresPanelChilds[i].SetActive(false);
            } else {
                //data for this score > set data
                ScoresPanelChilds[i].SetActive(true);
                ScoresPanelChilds[i].PlayerNameUI.GetComponent<Text>().text = _allscores[i].playerName;
                ScoresPanelChilds[i].PlayerScoreUI.GetComponent<Text>().text = _allscores[i].score.ToString();
            }
        }
    }


    //main menu buttons

    public void PlayGame() {
        GameManager.StartGame();
    }
    public void Credits() {
        SettingsHud.SetActive(false);
        // Opening credits closes settings, and TogglePauseSettingsMenu does the reverse, so these
        // buttons leave at most one of the two panels open.
        creditsPanel.SetActive(!creditsPanel.activeSelf);
    }

    //pause menu buttons
    public void TogglePauseMenu() {
        if(pauseHud.activeSelf) {
            // Closing goes through GameManager; the pause panel is hidden by OnStateSwitch when
            // Update picks up Play.
            GameManager.SwitchState(GameStates.Play);
        } else {
            DisbleAllHuds();
            pauseHud.SetActive(!pauseHud.activeSelf);
        }
    }
    public void TogglePauseSettingsMenu() {
        creditsPanel.SetActive(false);
        SettingsHud.SetActive(!SettingsHud.activeSelf);
    }
    public void Quit(bool exitApplication) {
        // True quits the application; false returns to the lobby.
        if(exitApplication) {
            Application.Quit();
        } else {
            GameManager.SwitchState(GameStates.lobby);
        }
    }
    public void Continue() {
        GameManager.SwitchState(GameStates.Play);
    }

    public void ReturnToMenu() {
        GameManager.SwitchState(GameStates.lobby);
    }
}
