/*
 * Keeps its GameObject alive across scene loads, starting from Start.
 */
using UnityEngine;

public class DoNotDistroy : MonoBehaviour {


    void Start() {
        DontDestroyOnLoad(gameObject);
    }

    void Update() {


    }
}
