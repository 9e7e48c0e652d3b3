/*
 * Static helpers that fetch the EventObject_update on a given GameObject and pass calls through to
 * it: queueing an auto-move, asking whether it is still moving, and setting or clearing Animator
 * bool parameters.
 */
using UnityEngine;
public class EventObject_modules : MonoBehaviour {

    public static void moveEventObjectFromGameObject(GameObject gObj, Vector2 _pos, int _speed = 1) {
        EventObject_update obj = gObj.GetComponent<EventObject_update>();
        // The mover is pointed at the object's own transform; updateAutoMovement then walks off
        // the queued offset step by step.
        obj.eventAutoMoveTf = gObj.GetComponent<Transform>();
        obj.eventAutoMovePos = _pos;
        obj.eventAutoMoveSpeed = _speed;
    }

    public static bool isMovingFromGameObject(GameObject gObj) {
        EventObject_update obj = gObj.GetComponent<EventObject_update>();
        return obj.isMoving();
    }

    public static void setAnimationFromGameObject(GameObject gObj, string _ani) {
        EventObject_update obj = gObj.GetComponent<EventObject_update>();
        obj.setAnimation(_ani);
    }

    public static void resetAnimationFromGameObject(GameObject gObj, string _ani) {
        EventObject_update obj = gObj.GetComponent<EventObject_update>();
        obj.resetAnimation(_ani);
    }



}
