/*
 * Grid cell that counts itself in ThisGameGlobal.gridCount on each physics step while an object is
 * selected. When ThisGameGlobal.collid2d belongs to this cell, it snaps the selected object onto
 * the cell's cached position at z -5.
 */
using UnityEngine;

public class GameItemGrid : MonoBehaviour {

    GameObject gObj;
    SpriteRenderer spr;
    Transform tf;
    Vector3 pos;

    void Start() {
        gObj = this.gameObject;
        spr = this.GetComponent<SpriteRenderer>();
        tf = this.GetComponent<Transform>();
        pos = tf.position;

        pos.z = -5f;

    }

    //----------------------  通常処理
    void FixedUpdate() {

        if (ThisGameGlobal.isSelectionObject == null) {
            return;
        }

        ThisGameGlobal.gridCount++;

        if (ThisGameGlobal.collid2d) {
            if (ThisGameGlobal.collid2d.gameObject == gObj) {
                ThisGameGlobal.isSelectionObjectTransform.position = pos;
                ThisGameGlobal.gridCount += 10000;
            }
        }

    }
}
