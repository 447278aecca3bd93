// Stand-in for the Unity engine, which cannot run here: not Unity's code. It holds only the members that the
// scripts call, and the least of the engine's own part (Escena: the scene, its frames and touches) that lets them run.
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static class Mathf
    {
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
        public static float Abs(float f) => MathF.Abs(f);
    }

    public enum KeyCode { E, L, O, Q, W }

    public static class Input
    {
        // nombres de teclas, botones y ejes tenidos en este cuadro y en el anterior
        public static HashSet<string> teclas = new(), anteriores = new();
        /// <summary>
        /// Gives 1 for a held name and 0 otherwise, never -1 as Unity's axes can.
        /// </summary>
        public static float GetAxisRaw(string eje) => teclas.Contains(eje) ? 1 : 0;
        public static bool GetKey(KeyCode tecla) => teclas.Contains(tecla.ToString());
        public static bool GetKeyDown(KeyCode tecla) => GetKeyDown(tecla.ToString());
        public static bool GetKeyDown(string nombre) => teclas.Contains(nombre) && !anteriores.Contains(nombre);
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static bool terminado;
        public static void Quit() => terminado = true;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one over targetFrameRate, or 1/60 when unset, unlike Unity, which measures the
        /// last frame's real time.
        /// </summary>
        public static float deltaTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
    }

    public class GameObject
    {
        public string name, tag;
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> componentes = new();
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Escena.objetos.Add(this);
        }
        public T AddComponent<T>() where T : Component, new()
        {
            var componente = new T { gameObject = this };
            componentes.Add(componente);
            return componente;
        }
        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
        public void SetActive(bool valor) => activeSelf = valor;
        public bool CompareTag(string valor) => tag == valor;
        public static GameObject Find(string nombre) => Escena.objetos.Find(o => o.activeSelf && o.name == nombre);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// Removes the object at once, unlike Unity's Destroy, which waits until the current frame
        /// ends.
        /// </summary>
        public static void Destroy(GameObject objeto) => Escena.objetos.Remove(objeto);
    }

    public class MonoBehaviour : Component
    {
        internal bool despierto, iniciado;
    }

    public class Transform : Component
    {
        /// <summary>
        /// Angles add up without wrapping and can go negative, unlike Unity, which reports
        /// eulerAngles within 0 to 360.
        /// </summary>
        public Vector3 localPosition, eulerAngles;
        public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
        public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
    }

    public class Camera : Component { public float aspect; }
    public class Canvas : Component { }
    public class Collider2D : Component { }
    public class Collision2D { }
    public class AudioClip { public string name; }

    public class AudioSource : Component
    {
        public bool mute, isPlaying;
        public AudioClip clip;
        public void Play() => isPlaying = true;
    }

    // la parte del motor: la lista de escenas (build settings), la escena cargada y sus cuadros
    public static class Escena
    {
        public static Action[] escenas = [];
        public static List<GameObject> objetos = new();

        public static void Cargar(int indice)
        {
            objetos.Clear();
            escenas[indice]();
        }

        // Awake y Start una vez, en el primer cuadro de cada script activo; la fisica va entre FixedUpdate y Update
        public static void Cuadro(Action fisica)
        {
            Llamar("Awake", s => !s.despierto && (s.despierto = true));
            Llamar("Start", s => !s.iniciado && (s.iniciado = true));
            Llamar("FixedUpdate", s => true);
            fisica();
            Llamar("Update", s => true);
            Input.anteriores = Input.teclas;
        }

        public static void Tocar(GameObject quien, Collider2D otro)
        {
            foreach (var script in quien.componentes.OfType<MonoBehaviour>())
                Invocar(script, "OnTriggerEnter2D", otro);
        }

        public static void Invocar(Component script, string metodo, params object[] argumentos) =>
            script.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, argumentos);

        static void Llamar(string metodo, Func<MonoBehaviour, bool> cuando)
        {
            foreach (var script in objetos.Where(o => o.activeSelf).SelectMany(o => o.componentes).OfType<MonoBehaviour>().ToArray())
                if (cuando(script))
                    Invocar(script, metodo);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads at once before returning, unlike Unity, which loads in the background and returns
        /// an AsyncOperation.
        /// </summary>
        public static void LoadSceneAsync(int indice) => Escena.Cargar(indice);
    }
}
