using UnityEngine;
using UnityEngine.UI;

public class LevelsHandlerLock : MonoBehaviour {

    int unlockedLevels;
    public GameObject[] LockImages;


    // Use this for initialization
    void Start() {
        unlockedLevels = PlayerPrefs.GetInt("levelNum", 1);
        // levelNum counts unlocked levels (default 1), so the first levelNum lock images are
        // hidden. LockImages needs at least that many entries.
        for (int i = 0; i < unlockedLevels; i++) {

            if (unlockedLevels > i) {
                LockImages[i].SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update() {
    }
}
