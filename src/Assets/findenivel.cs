/*
 * When an object with a johnmove component enters this trigger, the scene after the current one in
 * build order is loaded. Other colliders are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class findenivel : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        var character = collision.GetComponent<johnmove>();
        if (character != null)
        {
            LoadScene();
        }


    }
    public void LoadScene()
    {
       
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        


    }
}
