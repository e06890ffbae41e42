using UnityEngine;

public class EntityManager : MonoBehaviour {
    // Use this for initialization
    public EntityManager() {
    }
    void Start() {
    }


    // Update is called once per frame
    void Update() {
    }

}
