/*
 * Exit with false quits the application; the other branch and ResumeGame run no code.
 */
using UnityEngine;

public class PauseGameController : MonoBehaviour
{


    public void ResumeGame()
	{
		
	}
	
	public void Exit(bool ExitToMenu)
	{
        if (ExitToMenu)
        {

        }
        else
        {
            Application.Quit();
        }
	}
}
