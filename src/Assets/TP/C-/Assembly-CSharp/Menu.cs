using UnityEngine;
using UnityEngine.SceneManagement;

/* los dos metodos son reservados para el menu de la escena */
public class Menu : MonoBehaviour
{
    public void CargarNivel()
    {
       // This loads the scene at build index 0 in the background; the returned operation is not
       // kept.
       SceneManager.LoadSceneAsync(0);
    }
    public void Salir()
    {
        Application.Quit();
    }

}
