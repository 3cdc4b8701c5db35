/*
 * Cookbook page view: it shows one cookbook recipe at a time, with its name and first two
 * ingredient types, and pages through GameManager's cookbook list without leaving its bounds.
 * Closing destroys the view and returns the game to Play.
 */
using Assets.Scripts.Enums.StateMachines;
using Assets.Scripts.Recipies.Recipie;
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class KookBoek : MonoBehaviour {

    public Text Name1;
    public Text Name2;
    public Text Name3;

    private int bladzijde;

    void Start() {
        UpdatePage();
    }

    public void Nextpage() {

        // Stops at the last index; with four recipes, the pages run from 0 to 3.
        if(GameManager.instance.kookBoekRecipies.Count - 1 > bladzijde) {
            bladzijde++;
            UpdatePage();
        }
    }
    public void Previouspage() {
        if(bladzijde != 0) {
            bladzijde--;
            UpdatePage();
        }
    }
    public void Close() {
        Destroy(this.gameObject);
        GameManager.SwitchState(GameStates.Play);
    }
    void UpdatePage() {
        Recipie recipie = GameManager.instance.kookBoekRecipies[bladzijde];
        Name1.text = recipie.receptNaam;
        // Each cookbook recipe needs at least two ingredients here.
        Name2.text = recipie.benodigdeIngredienten[0].ToString();
        Name3.text = recipie.benodigdeIngredienten[1].ToString();
    }
}
