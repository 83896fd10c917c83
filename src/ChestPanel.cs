/*
 * Runs a treasure-chest screen. While the open button is shown, the objects in objs are previewed
 * one at a time in random order. Opening plays the chest animation, picks one reward by weight
 * from contents and grants it. objs and contents are paired by index, so the weight at contents[i]
 * selects objs[i]. The chest animation is held on its first frame by speed 0 and released by speed
 * 1; OpenChest hands off to a coroutine that restores the button when done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChestPanel : MonoBehaviour {
    public GameObject button;
    public GameObject glowObj;
    public List<GameObject> objs;
    public List<ChestItem> contents;
    public string aniName;

    private AudioSource openChestSound;

    /// <summary>
    /// Index into objs of the preview currently shown; Update and OpenChest both hide
    /// objs[showIdx].
    /// </summary>
    private int showIdx = 0;
    private float showTime = 0f;

    void Awake() {
        openChestSound = GameObject.Find("Music/UI_box_open").GetComponent<AudioSource>();
    }

    void OnEnable() {
        // Playing at speed 0 parks the clip on its first frame until ExecuteOpenChest sets its
        // speed to 1.
        animation[aniName].speed = 0f;
        animation.Play(aniName);

        glowObj.SetActiveRecursively(false);

        for (int i = 0; i < objs.Count; ++i) {
            objs[i].SetActiveRecursively(false);
        }
    }

	void Update () {
        // Hiding the button pauses the preview cycle, which stops it during the open sequence.
        if (!button.active) {
            return;
        }

        showTime -= Time.deltaTime;

        if (showTime < 0f) {
            objs[showIdx].SetActiveRecursively(false);

            // Random.Range with int arguments excludes the upper bound, so this gives 0 to
            // Count-1; the same object may be picked twice in a row.
            showIdx = Random.Range(0, objs.Count);
            objs[showIdx].transform.localPosition = Vector3.zero;
            objs[showIdx].SetActiveRecursively(true);

            showTime = 1f;
        }
	}

    public void OpenChest() {
        button.SetActiveRecursively(false);
        objs[showIdx].SetActiveRecursively(false);

        StartCoroutine(ExecuteOpenChest());
    }

    IEnumerator ExecuteOpenChest() {
        animation[aniName].speed = 1f;
        yield return new WaitForSeconds(0.5f);
        glowObj.SetActiveRecursively(true);
        openChestSound.Play();

        int totalProbabilities = 0;
        for (int i = 0; i < contents.Count; ++i) {
            totalProbabilities += contents[i].probability;
        }

        // Weighted pick: with weights 50, 30, 20 the total is 100; a roll of 65 is not under 50,
        // drops to 15, which is under 30, so index 1 wins. If no entry matches, including when
        // every weight is 0, rewardIdx stays 0.
        float probability = Random.Range(0f, totalProbabilities);

        int rewardIdx = 0;
        for (int i = 0; i < contents.Count; ++i) {
            if (probability < contents[i].probability) {
                rewardIdx = i;
                break;
            }
            
            probability -= contents[i].probability;
        }

        // Placed one unit along negative z from the panel's position.
        objs[rewardIdx].transform.position = transform.position - Vector3.forward;
        objs[rewardIdx].SetActiveRecursively(true);
        // The scale is saved so it can be restored after the threefold tween, ready for the next
        // opening.
        Vector3 scale = objs[rewardIdx].transform.localScale;
        TweenScale.Begin(objs[rewardIdx], 1f, scale * 3f).method = UITweener.Method.EaseInOut;
        yield return new WaitForSeconds(1.5f);

        objs[rewardIdx].GetComponent<ChestContent>().Reward();
        objs[rewardIdx].SetActiveRecursively(false);

        objs[rewardIdx].transform.localScale = scale;

        // Stopping and replaying at speed 0 rewinds the chest to its first frame.
        animation.Stop(aniName);
        animation[aniName].speed = 0f;
        animation.Play(aniName);

        button.SetActiveRecursively(true);
        glowObj.SetActiveRecursively(false);
    }

    /// <summary>
    /// Editor menu action that bubble-sorts objs by name with string.CompareTo, so list order
    /// follows object names.
    /// </summary>
    [ContextMenu("sort")]
    void sort() {
        if (objs == null || objs.Count <= 0) {
            return;
        }

        for (int i = 0; i < objs.Count; ++i) {
            for (int j = 0; j < objs.Count - 1; ++j) {
                if (objs[j].name.CompareTo(objs[j + 1].name) > 0) {
                    GameObject tmp = objs[j];
                    objs[j] = objs[j + 1];
                    objs[j + 1] = tmp;
                }
            }
        }
    }
}
