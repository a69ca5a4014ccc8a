/*
 * Keeps this object and its parent across scene loads, then loads the main scene.
 */
using UnityEngine;
using iBattleships.Versioning;

[AddComponentMenu("iBattleships/Tests/TestRunner")]
public class TestRunner : MonoBehaviour 
{	
    private void Start()
    {
        DontDestroyOnLoad(transform.parent.gameObject);
        DontDestroyOnLoad(this);
        Application.LoadLevel("MainScene");
    }
}
