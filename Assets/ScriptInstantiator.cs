/*
 * Creates MonoBehaviour instances for tests and keeps their game objects so CleanUp can destroy
 * them all. InstantiateScript instantiates a prefab from Resources named after the type if one
 * exists, otherwise it creates an empty object. It adds the script when it is missing and can call
 * the script's non-public Awake and Start by reflection. Every created object stays in the list
 * until CleanUp runs, so CleanUp is needed between tests.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

public class ScriptInstantiator
{
    private List<GameObject> GameObjects { get; set; }

    public ScriptInstantiator ()
    {
        GameObjects = new List<GameObject>();
    }

    /// <summary>
    /// Instantiates a script.
    /// </summary>
    /// <param name="runInitCode">If set to <c>true</c>, run the Awake and Start methods of the script. Note that these methods will be run regardless of whether the prefab exists.</param>
    /// <typeparam name="T">The type of the script to instantiate.</typeparam>
    public T InstantiateScript<T>(bool runInitCode = true) where T : MonoBehaviour
    {
        // Create a new gameobject based on the scripts prefab
        string scriptName = typeof(T).Name;        
        GameObject gameObject;
        object prefab = Resources.Load(scriptName);
        if (prefab == null)
        {
            gameObject = new GameObject();
        }
        else
        {
            gameObject = Object.Instantiate(Resources.Load(scriptName)) as GameObject;
        }

        gameObject.name = typeof(T).Name + " (Test)";

        // Attach the script to the prefab
        T scriptInstance = gameObject.GetComponent<T>();
        // A loaded prefab may already carry the script, in which case it is reused and no second
        // copy is added.
        if (scriptInstance == null)
        {
            scriptInstance = gameObject.AddComponent<T>();
        }   

        if (runInitCode)
        {
            // Tells the instance to run the Awake and Start methods       
            var awakeMethodInfo = typeof(T).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance);

            if (awakeMethodInfo != null)
            {
                awakeMethodInfo.Invoke(scriptInstance, null);
            }

            var startMethodInfo = typeof(T).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance);

            if (startMethodInfo != null)
            {
                startMethodInfo.Invoke(scriptInstance, null);
            }
        }
            
        // Add the instantiated gameobject to list of test objects. We need to cleanup
        // objects we have created between tests.
        GameObjects.Add(gameObject);
        
        return scriptInstance;
    }

    public void CleanUp()
    {
        foreach(GameObject go in GameObjects)
        {
            // DestroyImmediate removes the objects at once instead of after the frame, so the next
            // test starts without them.
            Object.DestroyImmediate(go);
        }

        // Drops references to the destroyed objects so a later CleanUp does not visit them again.
        GameObjects.Clear();
    }
}
