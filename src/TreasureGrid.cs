/*
 * Fills a grid of treasure slots: unlocked treasures are packed into the first slots in list
 * order, and every slot after them shows the locked image. An editor menu action rebuilds the
 * treasure list and re-finds the slot sprites by child name.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureGrid : MonoBehaviour {
    public GameObject prefab;

    public List<TreasureItem> treasures;
    public List<UISprite> treasureImages;

    void OnEnable() {
        int showTop = 0;
        for (int i = 0; i < treasures.Count; ++i) {
            if (treasures[i].Unlocked == 1) {
                // Slots fill in order with no gaps, e.g. if only the second and fifth treasures
                // are unlocked they show in slots 0 and 1.
                treasureImages[showTop].spriteName = treasures[i].imageName;
                treasureImages[showTop].MakePixelPerfect();
                showTop++;
            }
        }

        for (int i = showTop; i < treasureImages.Count; ++i) {
            treasureImages[i].spriteName = "treasures_no";
            treasureImages[i].MakePixelPerfect();
        }
    }

    [ContextMenu("update data")]
    void UpdateData() {
        treasures = new List<TreasureItem>();
        // Builds 30 entries with ids 40001 to 40030 and image names treasures01 to treasures30,
        // the D2 format padding to two digits.
        for (int i = 1; i <= 30; ++i) {
            TreasureItem item = new TreasureItem();
            item.id = (40000 + i).ToString();

            item.imageName = "treasures" + string.Format("{0:D2}", i);

            treasures.Add(item);
        }

        for (int i = 0; i < treasureImages.Count; ++i) {
            // Slot i is looked up as child itemNN, with NN = i + 1 in two digits, then its
            // treasure child; the list keeps its existing length.
            treasureImages[i] = transform.FindChild("item" + string.Format("{0:D2}", i + 1)).FindChild("treasure").GetComponent<UISprite>();
        }
    }
}
