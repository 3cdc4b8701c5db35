/*
 * Persistent game controller: the first instance becomes the global singleton and survives scene
 * loads, and later copies destroy themselves. It owns the recipe lists, the score, the countdown
 * timer and the current game state. Other scripts read these through the static instance and
 * change the state through SwitchState. Each frame the timer runs down during Play and miniGame
 * and forces gameOver at zero, and StartGame resets a run by reloading the active scene.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Interfaces;
using Assets.Scripts.UI;
using Assets.Scripts.Save;
using Assets.Scripts.Enums.StateMachines;
using Assets.Scripts.Recipies.MenuRecipie;
using Assets.Scripts.Recipies.Recipie;
using Assets.Scripts.Recipies.HeatableRecipie;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
    [HideInInspector]
    public PlayerController player;
    [HideInInspector]
    public MenuRecipie currentRecipie;
    [HideInInspector]
    public MenuRecipie currentOrder;
    /// <summary>
    /// First child of this object; it is shown in lobby and hidden in Play.
    /// </summary>
    GameObject MainMenuAnimation;

    [SerializeField]
    GameStates currentState;

    public List<MenuRecipie> menuRecipies = new List<MenuRecipie>();
    public List<Recipie> kookBoekRecipies = new List<Recipie>();
    public List<Recipie> hiddenRecipies = new List<Recipie>();
    [HideInInspector]
    public List<Recipie> allRecipies = new List<Recipie>();
    public List<HeatableRecipie> heatingRecipies = new List<HeatableRecipie>();

    public float timer = 60;
    public float sensitivity = 5.0f;
    public float fieldOfView = 90f;

    public int score;

    public const float maxItemDistnance = 1;
    public const float minItemDistnance = 0.15f;

    public static GameManager instance;
    public GameStates CurrentState { get => currentState; protected set => currentState = value; }

    void Awake() {
        if(instance == null) {
            instance = this;
            DontDestroyOnLoad(this);
            AddRecipiesToAllRecipies(kookBoekRecipies);
            AddRecipiesToAllRecipies(hiddenRecipies);
            // Requires at least one child, since GetChild throws otherwise.
            MainMenuAnimation = transform.GetChild(0).gameObject;
            MainMenuAnimation.SetActive(false);
            // Applies the state set in the inspector, so its side effects, such as the menu
            // animation, run at startup.
            SwitchState(currentState);
        } else {
            Destroy(this.gameObject);
        }

        
    }
    void Update() {

        if(instance == null) {
            instance = this;
        }
        StateUpdate();
    }
    void StateUpdate() {
        switch(CurrentState) {
            case GameStates.Play:
                UpdateTimer();
                break;
            case GameStates.miniGame:
                UpdateTimer();
                break;
        }
    }
    public void UpdateTimer() {
        timer -= Time.deltaTime;
        if(timer <= 0) {
            // Outside Play and miniGame the timer is not updated, so this fires once per run:
            // about 60 seconds of play brings it to zero and switches to gameOver.
            SwitchState(GameStates.gameOver);
        }
    }
    public static void StartGame() {
        instance.timer = 60;
        instance.score = 0;
        // This object survives the reload through DontDestroyOnLoad, so the reset timer and score
        // carry into the new scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        SwitchState(GameStates.Play);
    }
    public static void SwitchState(GameStates newState) {
        if(instance != null) {
            instance.CurrentState = newState;
            switch(newState) {
                case GameStates.lobby:
                    instance.MainMenuAnimation.SetActive(true);
                    break;
                case GameStates.Play:
                    instance.MainMenuAnimation.SetActive(false);
                    break;
                case GameStates.miniGame:
                    break;
                case GameStates.pause:
                    break;
                case GameStates.gameOver:
                    break;
            }
        }

    }

    private void AddRecipiesToAllRecipies(List<Recipie> _ToAdd) {
        foreach(Recipie recipie in _ToAdd) {
            // Recipie does not override Equals, so Contains compares references and a recipe
            // object placed in both lists is added once.
            if(!allRecipies.Contains(recipie)) {
                allRecipies.Add(recipie);
            }
        }
    }
}
