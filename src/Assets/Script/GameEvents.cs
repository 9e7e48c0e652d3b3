/*
 * Scene-scripted reactions that are triggered by object names. They light magic circles after a
 * button press, start short scripted walks when fire reaches certain objects, and hand a warping
 * character over between circle effects. Every step finds its objects by name through
 * Module_ThisGame, so each method depends on scene objects whose names carry fixed suffixes such
 * as "_Effect", "_After" and "_AfterEffect". Lighting a circle sets isContactEnable to 1 on its
 * EventObject_update, and that is what lets EventObjectForBunapi_update.calcNextMove react to it
 * once.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameEvents : MonoBehaviour
{

    static Dictionary<string, int> q;

    #region ボタン対応

    /// <summary>
    /// Receives the name of the object the character's probe line hit. The first 18 characters are
    /// dropped and the rest is used as the circle's name, so a 30-character name yields its last 12
    /// characters. A name shorter than 18 characters makes Substring throw.
    /// </summary>
    public static void doButtons(string _objectName) {
        string _switchTargetName = _objectName.Substring(18, _objectName.Length - 18);

        doExecuteMagicCircleButton(_switchTargetName);

    }


    /// <summary>
    /// Lights a circle together with its paired "_After" object: the circle becomes contactable,
    /// both objects get the same lit sprite, and both effect objects are activated.
    /// </summary>
    public static void doExecuteMagicCircleButton(string _circleObject) {

        GameObject gObj = Module_ThisGame.getGameObjectFromName(_circleObject);
        EventObject_update eventUpScript = gObj.GetComponent<EventObject_update>();
        // Marks the circle as usable. calcNextMove sets this back to 0 on the first touch, so a
        // lit circle fires only once.
        eventUpScript.isContactEnable = 1;
        SpriteRenderer sp;
        sp = gObj.GetComponent<SpriteRenderer>();
        sp.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Stage/魔方陣on");

        GameObject obj = Module_ThisGame.getGameObjectFromName(_circleObject + "_Effect");
        obj.SetActive(true);

        gObj = Module_ThisGame.getGameObjectFromName(_circleObject + "_After");
        eventUpScript = gObj.GetComponent<EventObject_update>();
        sp = gObj.GetComponent<SpriteRenderer>();
        sp.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Stage/魔方陣on");


        obj = Module_ThisGame.getGameObjectFromName(_circleObject + "_AfterEffect");
        obj.SetActive(true);



    }

    /// <summary>
    /// Same lighting steps as doExecuteMagicCircleButton, but for one fixed circle and with no
    /// "_After" pair.
    /// </summary>
    public static void doExecuteStage001B_001() {

        GameObject gObj = Module_ThisGame.getGameObjectFromName("MagicCircle001_B");
        EventObject_update eventUpScript = gObj.GetComponent<EventObject_update>();
        eventUpScript.isContactEnable = 1;
        SpriteRenderer sp;
        sp = gObj.GetComponent<SpriteRenderer>();
        sp.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Stage/魔方陣on");

        GameObject obj = Module_ThisGame.getGameObjectFromName("MagicCircle001_B_Effect");
        obj.SetActive(true);

    }

    /// <summary>
    /// Puts the named object into its sitting animation, then lights a fixed circle.
    /// </summary>
    public static void doExecuteStage003B_001(string _objectName) {

        GameObject gObj = Module_ThisGame.getGameObjectFromName(_objectName);
        EventObject_update eventUpScript = gObj.GetComponent<EventObject_update>();
        eventUpScript.setAnimation("isSit");

        gObj = Module_ThisGame.getGameObjectFromName("MagicCircle003_B1");
        eventUpScript = gObj.GetComponent<EventObject_update>();
        eventUpScript.isContactEnable = 1;

        SpriteRenderer sp;
        sp = gObj.GetComponent<SpriteRenderer>();
        sp.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Stage/魔方陣on");

        GameObject obj = Module_ThisGame.getGameObjectFromName("MagicCircle003_B1_Effect");
        obj.SetActive(true);
    }

    public static void doExecuteStage003_C1() {

        GameObject gObj = Module_ThisGame.getGameObjectFromName("MagicCircle003_C");
        EventObject_update eventUpScript = gObj.GetComponent<EventObject_update>();
        eventUpScript.isContactEnable = 1;

        SpriteRenderer sp;
        sp = gObj.GetComponent<SpriteRenderer>();
        sp.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Stage/魔方陣on");

        GameObject obj = Module_ThisGame.getGameObjectFromName("MagicCircle003_C_Effect");
        obj.SetActive(true);
    }


    public static void doExecuteStage002_C1() {

        GameObject gObj = Module_ThisGame.getGameObjectFromName("MagicCircle002C_C");
        EventObject_update eventUpScript = gObj.GetComponent<EventObject_update>();
        eventUpScript.isContactEnable = 1;

        SpriteRenderer sp;
        sp = gObj.GetComponent<SpriteRenderer>();
        sp.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Stage/魔方陣on");

        GameObject obj = Module_ThisGame.getGameObjectFromName("MagicCircle002_C_Effect");
        obj.SetActive(true);
    }



    /// <summary>
    /// The three stage-005 methods differ only in the circle name; each one lights its circle and
    /// shows that circle's "_Effect" object.
    /// </summary>
    public static void doExecuteStage005_A1() {

        GameObject gObj = Module_ThisGame.getGameObjectFromName("MagicCircle005_A");
        EventObject_update eventUpScript = gObj.GetComponent<EventObject_update>();
        eventUpScript.isContactEnable = 1;
        SpriteRenderer sp;
        sp = gObj.GetComponent<SpriteRenderer>();
        sp.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Stage/魔方陣on");

        GameObject obj = Module_ThisGame.getGameObjectFromName("MagicCircle005_A_Effect");
        obj.SetActive(true);
    }
    public static void doExecuteStage005_B1() {

        GameObject gObj = Module_ThisGame.getGameObjectFromName("MagicCircle005_B");
        EventObject_update eventUpScript = gObj.GetComponent<EventObject_update>();
        eventUpScript.isContactEnable = 1;
        SpriteRenderer sp;
        sp = gObj.GetComponent<SpriteRenderer>();
        sp.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Stage/魔方陣on");

        GameObject obj = Module_ThisGame.getGameObjectFromName("MagicCircle005_B_Effect");
        obj.SetActive(true);
    }
    public static void doExecuteStage005_C1() {

        GameObject gObj = Module_ThisGame.getGameObjectFromName("MagicCircle005_C");
        EventObject_update eventUpScript = gObj.GetComponent<EventObject_update>();
        eventUpScript.isContactEnable = 1;


        SpriteRenderer sp;
        sp = gObj.GetComponent<SpriteRenderer>();
        sp.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Stage/魔方陣on");

        GameObject obj = Module_ThisGame.getGameObjectFromName("MagicCircle005_C_Effect");
        obj.SetActive(true);
    }

    /// <summary>
    /// Like doExecuteStage003B_001: the named object sits and a fixed circle is lit.
    /// </summary>
    public static void doExecuteStage005C_001(string _objectName) {

        GameObject gObj = Module_ThisGame.getGameObjectFromName(_objectName);
        EventObject_update eventUpScript = gObj.GetComponent<EventObject_update>();
        eventUpScript.setAnimation("isSit");

        gObj = Module_ThisGame.getGameObjectFromName("MagicCircle005_C3");
        eventUpScript = gObj.GetComponent<EventObject_update>();
        eventUpScript.isContactEnable = 1;

        SpriteRenderer sp;
        sp = gObj.GetComponent<SpriteRenderer>();
        sp.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Stage/魔方陣on");

        GameObject obj = Module_ThisGame.getGameObjectFromName("MagicCircle005_C3_Effect");
        obj.SetActive(true);
    }

    /// <summary>
    /// Lights the same circle as doExecuteStage005C_001 but leaves the named object's animation
    /// alone.
    /// </summary>
    public static void doExecuteStage005C_002(string _objectName) {
        GameObject gObj = Module_ThisGame.getGameObjectFromName("MagicCircle005_C3");
        EventObject_update eventUpScript = gObj.GetComponent<EventObject_update>();
        eventUpScript.isContactEnable = 1;

        SpriteRenderer sp;
        sp = gObj.GetComponent<SpriteRenderer>();
        sp.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Stage/魔方陣on");

        GameObject obj = Module_ThisGame.getGameObjectFromName("MagicCircle005_C3_Effect");
        obj.SetActive(true);
    }




    #endregion

    #region 火をつけられた時
    /// <summary>
    /// Moves the burnt object to the fixed point (10, -10). Assigning a Vector2 to position sets z
    /// to 0.
    /// </summary>
    public static void doFireToBox(string _objectName) {

        GameObject gObj = Module_ThisGame.getGameObjectFromName(_objectName);
        Transform tf = gObj.GetComponent<Transform>();
        tf.position = new Vector2(10, -10);

    }


    /// <summary>
    /// Dispatches on the exact object name; any other name matches no case and does nothing.
    /// </summary>
    public static void doFireToMaki(string _objectName) {
        switch (_objectName) {
            case "Stage_Maki_Stage3_B001":
                doExecuteFireToMaki_Stage003B_001();
                break;

            case "Stage_Maki_Stage5_C001":
                doExecuteFireToMaki_Stage005C_001();
                break;
        }
    }

    /// <summary>
    /// Starts the walk animation and queues a 0.55-unit move toward negative x. updateAutoMovement
    /// covers it in 0.02 steps on every second physics step and stops once 0.03 or less remains,
    /// which takes about 26 steps, roughly 0.52 units.
    /// </summary>
    public static void doExecuteFireToMaki_Stage003B_001() {
        GameObject gObj = Module_ThisGame.getGameObjectFromName("Stage_Bunapi003B1");
        EventObject_update eventUpScript = gObj.GetComponent<EventObject_update>();
        eventUpScript.setAnimation("isWalk");
        eventUpScript.moveEventObject(new Vector2(-0.55f, 0));
    }

    /// <summary>
    /// Same as the stage-3 case, but with a 1.1-unit move, which takes about 54 steps and covers
    /// roughly 1.08 units.
    /// </summary>
    public static void doExecuteFireToMaki_Stage005C_001() {
        GameObject gObj = Module_ThisGame.getGameObjectFromName("Stage_Bunapi005C1");
        EventObject_update eventUpScript = gObj.GetComponent<EventObject_update>();
        eventUpScript.setAnimation("isWalk");
        eventUpScript.moveEventObject(new Vector2(-1.1f, 0));
    }

    /// <summary>
    /// Called from EventObjectForBunapi_update.actionCircleIn with the full circle object name and
    /// the warping character's transform.
    /// </summary>
    public static void doCircles(string _objectName, Transform _tf) {
        doExecuteCircle(_objectName, _tf);
    }

    /// <summary>
    /// Teleports the character to where the circle's "_AfterEffect" object stands, then hides the
    /// circle's "_Effect" object. The position passes through a Vector2, so the character's z
    /// becomes 0. Unlike doButtons, this method strips no prefix from the name.
    /// </summary>
    public static void doExecuteCircle(string _objectName, Transform _tf) {

        string _effectName = _objectName + "_AfterEffect";
        GameObject gObj = Module_ThisGame.getGameObjectFromName(_effectName);
        Transform tf = gObj.GetComponent<Transform>();
        Vector2 tmp = tf.position;
        _tf.position = tmp;

        _effectName = _objectName + "_Effect";
        gObj = Module_ThisGame.getGameObjectFromName(_effectName);
        gObj.SetActive(false);
    }
    #endregion
}
