/*
 * Title-screen input: Space loads the next scene in build order, and C quits the application
 * through Application.Quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class tituloScript : MonoBehaviour
{
    private void Update()
    {
        if( Input.GetKeyDown(KeyCode.Space))
        {
            LoadScene();
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            Close();
        }

    }
          public void LoadScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Close()
    {
        Debug.Log("cerro");
        Application.Quit();
    }         
}
