/*
 * Shows a progress bar while loading the scene named under the LoadSence key. The bar advances one
 * percent per frame toward the real progress, and the scene activates only when the bar reaches
 * full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
    public static Loading _instance;
    AsyncOperation async;
    int Progress = 0;
    Slider slider;
    string sceneName;
    void Awake() {
        _instance = this;
        slider = transform.Find("Slider").GetComponent<Slider>();
        sceneName = PlayerPrefs.GetString("LoadSence");
    }
    void Start() {
        StartCoroutine(LoadAsync());
    }
    IEnumerator LoadAsync() {
        async = Application.LoadLevelAsync(sceneName);
        async.allowSceneActivation = false;
        yield return async;
    }
    void Update() {
        if (async == null) return;
        int value;
        // With activation held back, progress stops at 0.9 until allowed, so 0.9 and above are
        // treated as done.
        if (async.progress<0.9f) {
            value = (int)(async.progress * 100);//获取了真实场景的加载进度  
        }else {
            value = 100;
        }
        if (Progress< value) {
            Progress++;
        }
        slider.value = Progress/100f;
        if (Progress==100) {
            async.allowSceneActivation = true;
        }
    }
}
