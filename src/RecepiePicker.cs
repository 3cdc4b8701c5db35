/*
 * Picks a random menu recipe from GameManager on start or whenever Search is called, shows its
 * name and stores it as the current order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RecepiePicker : MonoBehaviour {

	public Text RecipieSheet;

    private GameManager manager;

    private void Start()
    {
        manager = GameManager.instance;
		Search();
    }

	public void Search()
	{
		int randomChoice = Random.Range(0, manager.menuRecipies.Count);
		var picked = manager.menuRecipies[randomChoice];
		RecipieSheet.text = "Current Order \n" + picked.menuRecipieName;
		GameManager.instance.currentOrder = picked;
	}
	
}
