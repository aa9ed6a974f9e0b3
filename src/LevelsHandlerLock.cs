using UnityEngine;
using UnityEngine.UI;

public class LevelsHandlerLock : MonoBehaviour {

    int temp;
    public GameObject[] LockImages;


    // Use this for initialization
    void Start() {
        temp = PlayerPrefs.GetInt("levelNum", 1);
        // levelNum counts unlocked levels (default 1), so the first levelNum lock images are
        // hidden. LockImages needs at least that many entries.
        for (int i = 0; i < temp; i++) {

            if (temp > i) {
                LockImages[i].SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update() {
    }
}
